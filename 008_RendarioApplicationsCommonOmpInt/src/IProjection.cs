/*
 * Declares the projection side of the optics: camera length and magnification, each chosen by
 * index or read as a value, lookups of available camera lengths and Tem magnifications per probe
 * or objective lens mode, several focus and defocus pairs, stigmators, image and diffraction
 * shifts, and the projection and optical modes. Two events report changes of the magnification and
 * of the full scan field of view.
 */
using Rendario.Applications.Common.Omp.Interface.Interface;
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
    public interface IProjection
    {
        int CameraLengthIndex { get; set; }
        event EventHandler<EventArgs> FullScanFieldOfViewChanged;
        double CameraLength { get; }
        IList<double> CameraLengths { get; }
        IList<ICameraLength> CameraLengthsFull { get; }
        /// <summary>
        /// Each lookup comes both as plain doubles and as full ICameraLength entries; the
        /// probe-mode overloads take a nullable ProbeMode, so null is an accepted argument.
        /// </summary>
        IList<double> GetCameraLengths(ProbeMode? probeMode);
        IList<double> GetCameraLengths(ObjectiveLensMode objectiveLensMode);
        IList<ICameraLength> GetCameraLengthsFull(ProbeMode? probeMode);
        IList<ICameraLength> GetCameraLengthsFull(ObjectiveLensMode objectiveLensMode);
        double Magnification { get; set; }
        IProjectionAlignments Alignments { get; }
        /// <summary>
        /// Keyed by uint magnification index, the same type as MagnificationIndex below.
        /// </summary>
        IReadOnlyDictionary<uint, double> GetTemMagnifications(ObjectiveLensMode objectiveLensMode);
        IReadOnlyDictionary<uint, IMagnification> GetTemMagnificationsFull(ObjectiveLensMode objectiveLensMode);
        void ChangeStemFocus(double defocusChange);
        double Defocus { get; set; }
        double Focus { get; set; }
        SizeF DiffractionStigmator { get; set; }
        SizeF ImageBeamShift { get; set; }
        SizeF ImageShift { get; set; }
        uint MagnificationIndex { get; set; }
        
        MagnificationSeries MagnificationSeries { get; set; }
        bool XLModeOn { get; set; }
        ProjectionMode Mode { get; set; }
        double ObjectiveExcitation { get; }
        SizeF ObjectiveStigmator { get; set; }
        SizeF XStigmator { get; set; }
        OpticalMode OpticalMode { get; set; }
        OpticalSubMode OpticalSubMode { get; set; }
        double StemFocus { get; set; }
        SizeF DiffractionShift { get; set; }
        /// <summary>
        /// Objective and Tem focus each have a defocus and a reset call, but only the objective
        /// pair has availability flags.
        /// </summary>
        bool IsObjectiveFocusAvailable { get; }
        double ObjectiveFocus { get; set; }
        bool IsObjectiveDefocusAvailable { get; }
        double ObjectiveDefocus { get; set; }
        void ResetObjectiveDefocus();
        double TemFocus { get; set; }
        double TemDefocus { get; set; }
        void ResetTemDefocus();
        event EventHandler<EventArgs> MagnificationChanged;
    }
}
