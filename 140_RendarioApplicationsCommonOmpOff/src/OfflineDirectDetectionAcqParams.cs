/*
 * Generic acquisition parameters for direct-detection cameras that add electron counting,
 * integrated-image alignment, a stored super-resolution factor and fractionation settings to the
 * base parameters. FromSharedAcquisition and ToSharedAcquisition move these four values through
 * the string-keyed CameraSpecificInput dictionary of a shared Acquisition, using the same four
 * keys in both directions, after the base class has handled its own fields. NumberOfFrames is
 * derived from the exposure time rather than stored.
 */
using System;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class OfflineDirectDetectionAcqParams<TCameraDetector> : OfflineCameraAcqParams<TCameraDetector>,
        ICountingParams, IFractionatingParams
        where TCameraDetector : class, ICameraDetector
    {
        public OfflineDirectDetectionAcqParams(TCameraDetector cameraDetector)
            : base(cameraDetector, 4, 4096)
        {
        }

        public bool ElectronCounting { get; set; }

        public bool AlignIntegratedImage { get; set; }

        public IFractionationType FractionationType { get; set; }

        public int StoredSuperResolutionFactor { get; set; }

        public IImageStorageParameters FractionStorageParameters { get; set; }

        public IImageStorageParameters IntegratedImageStorageParameters { get; set; }

        /// <summary>
        /// Truncating division by a 0.04 s frame: 1 s gives 25, 0.1 s gives 2 (2.5 truncated), and
        /// any exposure below 0.04 s gives 0.
        /// </summary>
        public int NumberOfFrames => (int)(Exposure.ExposureTime / 0.040000); // 0.04 seconds = 40 ms

        public int GetNumberOfFrames()
        {
            return NumberOfFrames;
        }

        public override void FromSharedAcquisition(Rendario.SharedObjects.Acquisition acqusitionSettings)
        {
            // Base fields are read first, so the camera-specific values below are applied on top
            // of them.
            base.FromSharedAcquisition(acqusitionSettings);

            var cameraSpecificInput = acqusitionSettings.Camera.CameraSpecificInput;

            // A null dictionary leaves all four properties as they were; each key is also
            // optional, and an absent key keeps the current value.
            if (cameraSpecificInput != null)
            {
                if (cameraSpecificInput.TryGetValue("ElectronCountingEnabled", out var knobValue))
                {
                    try
                    {
                        // Convert.ToBoolean maps a null value to false; only InvalidCastException
                        // is rewrapped with the key name, while other conversion exceptions, such
                        // as FormatException from an unparsable string, pass through unchanged.
                        ElectronCounting = Convert.ToBoolean(knobValue);
                    }
                    catch (InvalidCastException ex)
                    {
                        throw new InvalidOperationException(string.Format("Invalid data in camera specific input ({0})",
                                                                          "ElectronCountingEnabled"), ex);
                    }
                }

                if (cameraSpecificInput.TryGetValue("AlignIntegratedImageEnabled", out var knobValueAlignIntegratedImage))
                {
                    try
                    {
                        AlignIntegratedImage = Convert.ToBoolean(knobValueAlignIntegratedImage);
                    }
                    catch (InvalidCastException ex)
                    {
                        throw new InvalidOperationException(string.Format("Invalid data in camera specific input ({0})",
                                                                          "AlignIntegratedImageEnabled"), ex);
                    }
                }

                if (cameraSpecificInput.TryGetValue("SuperResolutionFactor", out var knobValueSuperResolutionFactor))
                {
                    try
                    {
                        // Convert.ToInt32 accepts strings and numeric types, and a null value
                        // becomes 0.
                        StoredSuperResolutionFactor = Convert.ToInt32(knobValueSuperResolutionFactor);
                    }
                    catch (InvalidCastException ex)
                    {
                        throw new InvalidOperationException(string.Format("Invalid data in camera specific input ({0})",
                                                                          "SuperResolutionFactor"), ex);
                    }
                }

                if (cameraSpecificInput.TryGetValue("FractionationSettings", out var knobValueFractionationSettings))
                {
                    try
                    {
                        // A direct cast, so the stored object must already implement
                        // IFractionationType; a null value is accepted and clears the property.
                        FractionationType = (IFractionationType)knobValueFractionationSettings;
                    }
                    catch (InvalidCastException ex)
                    {
                        throw new InvalidOperationException(string.Format("Invalid data in camera specific input ({0})",
                                                                          "FractionationSettings"), ex);
                    }
                }
            }
        }

        public override Rendario.SharedObjects.Acquisition ToSharedAcquisition()
        {
            // Unlike FromSharedAcquisition, this relies on the base result carrying a non-null
            // CameraSpecificInput dictionary.
            var result = base.ToSharedAcquisition();
            var cameraSpecificInput = result.Camera.CameraSpecificInput;

            // Keys are added only when missing, so anything the base already wrote wins; the first
            // three defaults come from AcquisitionConfigurationSection, not from this object's
            // ElectronCounting, AlignIntegratedImage or StoredSuperResolutionFactor properties.
            if (!cameraSpecificInput.ContainsKey("ElectronCountingEnabled"))
            {
                var electronCountingEnabled = AcquisitionConfigurationSection.ElectronCountingEnabled;
                cameraSpecificInput["ElectronCountingEnabled"] = electronCountingEnabled;
            }

            if (!cameraSpecificInput.ContainsKey("AlignIntegratedImageEnabled"))
            {
                var alignIntegratedImageEnabled = AcquisitionConfigurationSection.AlignIntegratedImageEnabled;
                cameraSpecificInput["AlignIntegratedImageEnabled"] = alignIntegratedImageEnabled;
            }

            if (!cameraSpecificInput.ContainsKey("SuperResolutionFactor"))
            {
                var superResolutionFactor = AcquisitionConfigurationSection.SuperResolutionFactor;
                cameraSpecificInput["SuperResolutionFactor"] = superResolutionFactor;
            }

            if (!cameraSpecificInput.ContainsKey("FractionationSettings"))
            {
                // Fractionation is the only value written from this object's own state, and it may
                // be null.
                cameraSpecificInput["FractionationSettings"] = FractionationType;
            }

            return result;
        }
    }
}
