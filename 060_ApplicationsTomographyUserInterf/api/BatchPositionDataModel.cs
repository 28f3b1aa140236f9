// Added: a batch position as the screens show and edit it, written from its callers (batch positions data access, data grids, annotations, directory helper extensions).
using System;
using System.Collections.Generic;
using System.Linq;
using Applications.SciencesAppsShared.Types.AtlasAlignment;
using Applications.Tomography.Datamodel;
using Applications.Tomography.UserInterfaceWpf.Models.PositionDefinition;
using Prism.Mvvm;
using Rendario.SharedObjects;

namespace Applications.Tomography.UserInterfaceWpf.Models.BatchPositions
{
    /// <summary>
    /// A batch position with a fixed id and name and bindable state. Defocus and comment live on
    /// its primary exposure area when one exists, and otherwise in private fields.
    /// </summary>
    public class BatchPositionDataModel : BindableBase, IBatchPositionDataModel
    {
        private bool _isSelected;
        private BatchPositionStatus _status;
        /// <summary>
        /// Starts as an empty list, so TemplateAreas and the exposure-area queries built on it
        /// never see null.
        /// </summary>
        private IReadOnlyList<IPositionTemplateAreaModel> _templateAreas = Array.Empty<IPositionTemplateAreaModel>();
        private IPositionTemplateAreaModel _selectedExposureArea;
        /// <summary>
        /// Fallback for PrimaryDefocus when the position has no exposure area; it is still updated
        /// on every set.
        /// </summary>
        private double _defocus;
        private string _comment;

        public BatchPositionDataModel(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public event EventHandler SelectedExposureAreaChanged;

        public int Id { get; }

        public string Name { get; }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public BatchPositionStatus Status
        {
            get => _status;
            set => SetProperty(ref _status, value);
        }

        /// <summary>
        /// Kept on the first exposure area where the position has one.
        /// </summary>
        public double PrimaryDefocus
        {
            // With exposure areas [A, B], this reads A.Defocus; with none, it reads the last value
            // written here, or 0 initially.
            get => PrimaryExposureArea?.Defocus ?? _defocus;
            set
            {
                // Writing both the fallback and the primary area keeps the value if the template
                // areas later hold no exposure area.
                _defocus = value;
                if (PrimaryExposureArea != null)
                {
                    PrimaryExposureArea.Defocus = value;
                }
                // Raised on every set, even when the value is unchanged.
                RaisePropertyChanged();
            }
        }

        public string PrimaryComment
        {
            get => PrimaryExposureArea != null ? PrimaryExposureArea.Comment : _comment;
            set
            {
                _comment = value;
                if (PrimaryExposureArea != null)
                {
                    PrimaryExposureArea.Comment = value;
                }
                RaisePropertyChanged();
            }
        }

        public IReadOnlyList<IPositionTemplateAreaModel> TemplateAreas
        {
            get => _templateAreas;
            set
            {
                // Null is stored as an empty list. Only a real change notifies IsMultiShotPosition
                // and resets the selection to the first exposure area, which may be null.
                if (SetProperty(ref _templateAreas, value ?? Array.Empty<IPositionTemplateAreaModel>()))
                {
                    RaisePropertyChanged(nameof(IsMultiShotPosition));
                    SelectedExposureArea = PrimaryExposureArea;
                }
            }
        }

        public IPositionTemplateAreaModel SelectedExposureArea
        {
            get => _selectedExposureArea;
            set
            {
                // SelectedExposureAreaChanged fires only when the reference differs, after
                // SetProperty has raised PropertyChanged.
                if (SetProperty(ref _selectedExposureArea, value))
                {
                    SelectedExposureAreaChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// True with at least two exposure areas; Skip(1).Any() stops at the second instead of
        /// counting them all.
        /// </summary>
        public bool IsMultiShotPosition => this.GetExposureTemplateAreas().Skip(1).Any();

        public StagePosition StagePosition { get; set; }

        public double StartAngle { get; set; }

        public double TiltAxisAngleInDegrees { get; set; }

        public bool UsePhasePlate { get; set; }

        public string OverviewImageName { get; set; }

        public IAlignmentTransformation BackwardStageAlignmentTransformation { get; set; }

        public string TileSetName { get; set; }

        public StagePosition TileSetStagePosition { get; set; }

        /// <summary>
        /// Computed on each access by filtering TemplateAreas, so it follows the current list
        /// without caching.
        /// </summary>
        private IPositionTemplateAreaModel PrimaryExposureArea => this.GetExposureTemplateAreas().FirstOrDefault();
    }
}
