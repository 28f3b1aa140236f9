/*
 * Acquisition parameters for offline Ceta cameras that add a summed-frame count and noise
 * reduction to the generic camera parameters. Both values start from the configuration section and
 * can be overwritten from the camera-specific dictionary of a shared acquisition. They are written
 * back under the same two keys when converting to a shared acquisition, so the key strings in
 * FromSharedAcquisition and ToSharedAcquisition must stay identical.
 */
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;
using AcquisitionConfigurationSection = Rendario.Applications.Common.Omp.Interface.AcquisitionConfigurationSection;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class OfflineCetaAcqParams : OfflineCameraAcqParams<ICetaCameraDetector>, ICetaAcqParams
    {
        /// <summary>
        /// A maximum binning of 8 gives supported binnings 1, 2, 4 and 8, with the default 4096
        /// maximum readout.
        /// </summary>
        public OfflineCetaAcqParams(ICetaCameraDetector cameraDetector)
            : base(cameraDetector, 8)
        {
            FramesSummed = AcquisitionConfigurationSection.FramesSummed;
            NoiseReduction = AcquisitionConfigurationSection.NoiseReduction;
        }

        public ICetaCameraDetector CetaCameraDetector { get { return ConcreteCameraDetector; } }

        public int FramesSummed { get; set; }

        public bool NoiseReduction { get; set; }

        public int MaxFramesSummed
        {
            get { return 100; }
        }

        public int MinFramesSummed
        {
            get { return 1; }
        }

        public ReadoutMode ReadoutMode { get; set; }

        public bool RollingShutter { get; set; }

        public override void FromSharedAcquisition(Rendario.SharedObjects.Acquisition acqusitionSettings)
        {
            base.FromSharedAcquisition(acqusitionSettings);
            
            var cameraSpecificInput = acqusitionSettings.Camera.CameraSpecificInput;
            // This runs after the base mapping, and a null dictionary or a missing key keeps the
            // current values.
            if (cameraSpecificInput != null)
            {
                if (cameraSpecificInput.TryGetValue("CetaFramesSummed", out object framesSummed))
                {
                    try
                    {
                        // Only InvalidCastException is wrapped, so a FormatException from a
                        // non-numeric string or an OverflowException passes through unchanged. The
                        // converted count is not checked against MinFramesSummed and
                        // MaxFramesSummed.
                        FramesSummed = System.Convert.ToInt32(framesSummed);
                    }
                    catch (System.InvalidCastException e)
                    {
                        throw new System.InvalidOperationException("Invalid data in camera specific input (CetaFramesSummed)", e);
                    }
                }

                if (cameraSpecificInput.TryGetValue("CetaNoiseReductionEnabled", out object noiseReduction))
                {
                    try
                    {
                        NoiseReduction = System.Convert.ToBoolean(noiseReduction);
                    }
                    catch (System.InvalidCastException e)
                    {
                        throw new System.InvalidOperationException("Invalid data in camera specific input (CetaNoiseReductionEnabled)", e);
                    }
                }
            }
        }

        public override Rendario.SharedObjects.Acquisition ToSharedAcquisition()
        {
            var acqData = base.ToSharedAcquisition();
            // Writes into the dictionary on the Camera object built by the base method, which is
            // the reverse of the key reading in FromSharedAcquisition.
            var cameraSpecificInput = acqData.Camera.CameraSpecificInput;
            // Values come from the FramesSummed and NoiseReduction properties, which start from the
            // configuration section defaults.
            cameraSpecificInput["CetaFramesSummed"] = FramesSummed;
            cameraSpecificInput["CetaNoiseReductionEnabled"] = NoiseReduction;

            return acqData;
        }
    }
}
