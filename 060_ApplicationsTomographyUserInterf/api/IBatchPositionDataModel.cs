// Added: a batch position as the screens show and edit it, written from its callers (batch positions data access, data grids, annotations, directory helper extensions).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Applications.SciencesAppsShared.Types.AtlasAlignment;
using Applications.Tomography.Datamodel;
using Applications.Tomography.UserInterfaceWpf.Models.PositionDefinition;
using Rendario.SharedObjects;

namespace Applications.Tomography.UserInterfaceWpf.Models.BatchPositions
{
    public interface IBatchPositionDataModel : INotifyPropertyChanged
    {
        int Id { get; }

        string Name { get; }

        bool IsSelected { get; set; }

        BatchPositionStatus Status { get; }

        /// <summary>
        /// The defocus and comment of the position's first exposure area.
        /// </summary>
        double PrimaryDefocus { get; }

        string PrimaryComment { get; }

        IReadOnlyList<IPositionTemplateAreaModel> TemplateAreas { get; }

        IPositionTemplateAreaModel SelectedExposureArea { get; set; }

        event EventHandler SelectedExposureAreaChanged;

        bool IsMultiShotPosition { get; }

        StagePosition StagePosition { get; }

        double StartAngle { get; }

        double TiltAxisAngleInDegrees { get; }

        bool UsePhasePlate { get; }

        string OverviewImageName { get; }

        IAlignmentTransformation BackwardStageAlignmentTransformation { get; }

        /// <summary>
        /// The tile set that the position was defined on; empty for a position defined without one.
        /// </summary>
        string TileSetName { get; }

        StagePosition TileSetStagePosition { get; }
    }
}
