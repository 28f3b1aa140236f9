/*
 * Gathers the column's parts (aperture mechanisms, optics, stage, beam stopper and source)
 * together with its mode, scan rotation and full-scan field of view. ColumnModeChanged carries an
 * IColumnMode. The Mode property instead takes a ColumnMode, and SetMode takes an Optics settings
 * object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using Rendario.Imaging;
using Rendario.Types;
using Rendario.SharedObjects;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Interface
{
    public interface IColumn
    {
        event EventHandler<EventArgs<IColumnMode>> ColumnModeChanged;
        IList<IApertureMechanism> ApertureMechanisms { get; }
        /// <summary>
        /// The full-scan field of view is settable both as this SizeF and, further down, as a
        /// Vector.
        /// </summary>
        SizeF FullScanFieldOfView { get; set; }
        FieldOfViewRange GetFullScanFieldOfViewRangeForCurrentMode();
        FieldOfViewRange GetFullScanFieldOfViewRange(SharedObjects.Optics opticsSettings);
        IOptics Optics { get; }
        double ScanRotation { get; set; }
        ColumnMode Mode { get; set; }
        bool ShutterOverrideOn { get; set; }
        bool IsMicroProbeAvailable { get; }
        bool IsFringeFreeIlluminationModeAvailable { get; }
        bool IsXLModeAvailable { get; }
        IStage Stage { get; }
        IBeamStopper BeamStopper { get; }
        Vector FullScanFieldOfViewAsVector { get; set; }
        void SetMode(Rendario.SharedObjects.Optics optics);
        ISource Source { get; }
    }
}
