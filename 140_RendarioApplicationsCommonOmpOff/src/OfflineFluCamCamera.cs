/*
 * Offline SmartCam-model FluCam camera that hands out default acquisition parameters but throws
 * NotSupportedException for continuous acquisition, insert, retract and the sensitivity table.
 * Exposure and gain are settable values, and their minimum and maximum are reported as fixed
 * constants.
 */
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Imaging;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class OfflineFluCamCamera : OfflineCameraBase, IFluCamCameraDetector
    {
        public OfflineFluCamCamera() : base("Flucam", Detector.FluCam, "SmartCam")
        {
        }

        public RawImage StartContinuousAcquisition(ICameraAcqParams acqParams, long integrationCount)
        {
            throw new System.NotSupportedException();
        }

        public void StopContinuousAcquisition()
        {
            throw new System.NotSupportedException();
        }

        public double ExposureTime { get; set; }

        public double ExposureTimeMin => 0.0001;

        public double ExposureTimeMax => 1.0;

        public double Gain { get; set; }

        public double GainMin => 0.7;

        public double GainMax => 2.8;

        public IFluCamSettings[] SensitivityTable { get { throw new System.NotSupportedException(); } }

        public FluCamModelType FluCamType { get { return FluCamModelType.SMARTCAM; } }
        public IFlucamAcqParams GetDefaultFluCamAcqParams()
        {
            return new OfflineFluCamAcqParams(this);
        }

        /// <summary>
        /// Routes through GetDefaultFluCamAcqParams, so both entry points return an
        /// OfflineFluCamAcqParams bound to this camera.
        /// </summary>
        public override ICameraAcqParams GetDefaultAcqParams()
        {
            return GetDefaultFluCamAcqParams();
        }

        /// <summary>
        /// Builds a new properties object on every access. It reports the camera as not insertable,
        /// matching Insert and Retract throwing.
        /// </summary>
        public override ICameraProperties Properties => new OfflineFluCamCameraProperties();

        public override void Insert()
        {
            throw new System.NotSupportedException();
        }

        public override void Retract()
        {
            throw new System.NotSupportedException();
        }

    }
}
