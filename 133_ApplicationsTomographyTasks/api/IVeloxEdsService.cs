// Added: the program's control of EDS acquisition in Velox, as the tomography activities call it: connect, and the error
// that Velox reports (null when there is none); the start of an acquisition with its quantification, folder, file name,
// tilt axis angle and the image-beam and beam shifts, its progress, end and abort, and the clean-up after an error. Its implementation, which talks to Velox, is in no part; the host hands it in.
namespace Applications.SciencesAppsShared.VeloxEdsControl
{
    public interface IVeloxEdsService
    {
        void Connect();

        string GetVeloxErrorMessage();

        event System.EventHandler<AcquisitionCompletedEventArgs> AcquisitionCompleted;

        event System.EventHandler<AcquisitionAbortedEventArgs> AcquisitionAborted;

        event System.EventHandler<AcquisitionProgressUpdatedEventArgs> AcquisitionProgressUpdated;

        void Start(QuantificationMode quantificationMode, string directory, string fileName, double tiltAxisAngle, System.Drawing.SizeF imageBeamShift, System.Drawing.SizeF beamShift);

        void Abort();

        void CleanUpAfterError();
    }
}
