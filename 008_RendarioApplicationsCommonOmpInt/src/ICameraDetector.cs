/*
 * Describes a microscope camera as an IDetector with three change events, each matching a state
 * property of the same type. Optional features come as a bool Supports flag beside a feature
 * object: counting, preview, fractionation, offloading, async and continuous acquisition.
 * Compression has only the flag. An acquisition works through ICameraAcqParams.
 * GetDefaultAcqParams yields a set, and ReviseParameters and VerifySetup each take one.
 * AcquireImage takes one and returns a RawImageResult.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Rendario.Imaging;
using Rendario.Types;
using Rendario.SharedObjects;
using Rendario.Applications.Common.Types;
using Rendario.Common.Metadata.Interfaces;

namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// A camera of the microscope.
    /// </summary>
    public interface ICameraDetector : IDetector
    {
        event EventHandler<EventArgs<CameraState>> StateChanged;
        event EventHandler<EventArgs<CameraAcquisitionState>> AcquisitionStateChanged;
        event EventHandler<EventArgs<DetectorInsertionState>> InsertionStateChanged;
        IContinuousAcquisition ContinuousAcquisition { get; }
        bool SupportsCounting { get; }
        ICounting Counting { get; }
        bool SupportsPreview { get; }
        IPreview Preview { get; }
        bool SupportsFractionation { get; }
        IFractionating Fractionating { get; }
        bool SupportsOffloading { get; }
        IOffloading Offloading { get; }
        bool SupportsAsyncAcquisition { get; }
        IAsyncAcquisition AsyncAcquisition { get; }
        bool SupportsCompression { get; }
        CameraState State { get; }
        string NotOperationalReason { get; }
        CameraAcquisitionState AcquisitionState { get; }
        DetectorInsertionState InsertionState { get; }
        /// <summary>
        /// Returns nothing, so any revision can only show up in the passed parameter object.
        /// </summary>
        void ReviseParameters(ICameraAcqParams acqParameters);
        RawImageResult AcquireImage(ICameraAcqParams acqParams);
        RawImage Image { get; }
        IMetadata Metadata { get; }
        ICameraAcqParams GetDefaultAcqParams();
        double InsertionDelay { get; }
        void Insert();
        void Retract();
        CameraLocation Location { get; }
        ICameraProperties Properties { get; }
        SetupVerResult VerifySetup(ICameraAcqParams acqParams);
        bool IsAlignIntegratedImageSupported { get; }
        bool SupportsContinuousAcquisition { get; }
    }
}
