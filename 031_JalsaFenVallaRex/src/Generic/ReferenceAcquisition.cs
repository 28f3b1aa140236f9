/*
 * Acquires a camera gain reference in two passes through one snapshot image pipeline. The public
 * acquire call finds the gain data set whose description matches the requested type. It sets
 * exposure time and averaging count to the camera defaults, then runs an intensity-measurement
 * pass that checks dose rate, total dose or mean intensity against the data set's input range.
 * Only then does it run the real acquisition, store the reference and return the captured image.
 * While a control runs it is held in a field so Stop and Abort can reach it, and a timer polls its
 * progress to raise a progress event.
 */
using Rendario;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Converters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using JalsaFen.Core.Utilities.Dispose;
using JalsaFen.Core.Utilities.Interfaces;
using JalsaFen.Core.Utilities.Models;
using JalsaFen.VallaRex.Conversions.Metadata.Converters;
using JalsaFen.VallaRex.Extensions;
using JalsaFen.VallaRex.Generic.Camera;
using JalsaFen.VallaRex.Interfaces;
using JalsaFen.VallaRex.Interfaces.CameraCapabilities;
using JalsaFen.VallaRex.IOM4;

namespace JalsaFen.VallaRex.Generic
{
    /// <summary>
    /// The supported-type query is wrapped in CacheProperty inherited from CacheableModel; all
    /// other members query the detector on each call.
    /// </summary>
    public class ReferenceAcquisition : CacheableModel, IReferenceAcquisition
    {
        private static readonly ILogMessage _log = new LogMessage(Constants.LogOriginator, typeof(ReferenceAcquisition));

        private readonly IInstrument _instrument;
        private readonly IInternalCameraDetector _cameraDetector;
        private readonly ICapReferenceDataSets _capReferenceDataSets;
        /// <summary>
        /// Used as both the due time and the period of the progress timer, so the first poll comes
        /// one interval after the acquisition starts.
        /// </summary>
        private readonly TimeSpan _progressPollInterval = Constants.ReferenceAcquisitionProgressPollInterval;

        /// <summary>
        /// Set after Start and cleared once Wait returns normally; while it is null, Stop and Abort
        /// do nothing.
        /// </summary>
        private ICapReferenceAcquisitionControl _currentAcquisition;
        /// <summary>
        /// Last progress value sent in the event, compared against each new value before raising
        /// again.
        /// </summary>
        private double _progress;

        public event System.EventHandler<Rendario.EventArgs<double>> AcquisitionProgressChanged;

        public ReferenceAcquisition(IInstrument instrument, IInternalCameraDetector cameraDetector)
        {
            _instrument = instrument ?? throw new System.ArgumentNullException(nameof(instrument));
            _cameraDetector = cameraDetector ?? throw new System.ArgumentNullException(nameof(cameraDetector));
            // The data set collection is read once here and shared by every later lookup.
            _capReferenceDataSets = _cameraDetector.IomCameraDetector.CapReferenceDataSets;
        }

        public IReadOnlyCollection<GainReferenceType> GetSupportedGainReferenceTypes()
        {
            // Each gain data set's description is converted to a GainReferenceType, so the result
            // follows the order of the detector's data sets.
            return CacheProperty(() => _capReferenceDataSets.ReferenceDataSets(ReferenceDataType.Gain)
                                                            .Select(x => x.ReferenceInformation.Description.ToGainReferenceType())
                                                            .ToArray());
        }

        /// <summary>
        /// The defaults must be set before the check, because the total-dose check reads
        /// ExposureTime and NumberOfAcquisitionsToAverage.
        /// </summary>
        public RawImageResult AcquireGainReference(GainReferenceType gainReferenceType)
        {
            var gainReferenceDataSet = GetGainReferenceDataSet(gainReferenceType);

            // Null means either the detector does not require gain reference data or no data set
            // matches the requested type.
            if (gainReferenceDataSet == null)
            {
                throw new ReferenceAcquisitionException("Gain reference acquisition failed, reference data set is not available.");
            }

            // Both the check pass and the acquisition use this pipeline, and it is disposed after
            // the second one.
            using (var imagePipeline = GetImagePipeline(gainReferenceDataSet.AcquisitionOutput.Output))
            {
                SetDefaultReferenceAcquisitionParameters(gainReferenceDataSet);
                CheckIntensityAndDose(gainReferenceDataSet, imagePipeline);
                return AcquireReference(gainReferenceDataSet, imagePipeline);
            }
        }

        /// <summary>
        /// Runs only the measurement pass and does not reset parameters to the defaults, so total
        /// dose uses whatever exposure time and count are currently set.
        /// </summary>
        public void CheckPreconditionForGainReferenceAcquisition(GainReferenceType gainReferenceType)
        {
            var gainReferenceDataSet = GetGainReferenceDataSet(gainReferenceType);

            if (gainReferenceDataSet == null)
            {
                throw new ReferenceAcquisitionException("Gain reference acquisition failed, reference data set is not available.");
            }

            using (var imagePipeline = GetImagePipeline(gainReferenceDataSet.AcquisitionOutput.Output))
            {
                CheckIntensityAndDose(gainReferenceDataSet, imagePipeline);
            }
        }

        public void Stop()
        {
            _currentAcquisition?.Stop();
        }

        public void Abort()
        {
            _currentAcquisition?.Abort();
        }

        /// <summary>
        /// The snapshot filter is keyed on the detector's name and wrapped so callers can dispose
        /// it with using.
        /// </summary>
        private IDisposable<IImagePipeline> GetImagePipeline(Rendario.Imaging.gen.Pipeline.IPipelineSource pipeline) => new ImagePipelineForSnapshotFilter(_cameraDetector.IomCameraDetector.Name, pipeline).ToDisposable();

        private ICapReferenceDataSet GetGainReferenceDataSet(GainReferenceType gainReferenceType)
        {
            // Returns null rather than throwing, and both public callers turn null into a
            // ReferenceAcquisitionException.
            if (!_capReferenceDataSets.RequiresReferenceData(ReferenceDataType.Gain))
            {
                return null;
            }

            var gainReferenceDataSetForSize = _capReferenceDataSets.ReferenceDataSets(ReferenceDataType.Gain);

            // Compares the stored description with the type's description string; if several
            // match, the first one is used.
            var gainReferenceDataSet = gainReferenceDataSetForSize.FirstOrDefault(x => x.ReferenceInformation.Description.Equals(gainReferenceType.ToDescription()));
            return gainReferenceDataSet;
        }

        private void CheckIntensityAndDose(ICapReferenceDataSet gainReferenceDataSet, IDisposable<IImagePipeline> imagingPipeline)
        {
            // Turns intensity measurement on for this pass only, and the finally block turns it
            // off again even when acquisition fails.
            gainReferenceDataSet.ReferenceAcquisitionCameraParameters.IntensityMeasurement = true;

            Rendario.Imaging.RawImage image;
            Rendario.Common.gen.Metadata.IMetadata metadata;
            try
            {
                // The pipeline's future image is requested before the control starts and awaited
                // only after Wait returns.
                var resultTask = imagingPipeline.Object.GetFutureImageResultAsync();

                gainReferenceDataSet.ReferenceAcquisitionControl.Start();
                _currentAcquisition = gainReferenceDataSet.ReferenceAcquisitionControl;
                gainReferenceDataSet.ReferenceAcquisitionControl.Wait();
                _currentAcquisition = null;

                (image, metadata) = _cameraDetector.WaitForImageResult(resultTask, default);
            }
            catch (Exception ex)
            {
                // The dose-protector check runs first and may throw its own exception; otherwise
                // the exception goes through OverrideCOMException with a gain-reference message
                // and is thrown.
                _cameraDetector.ThrowWhenDoseProtectorActive(ex);
                throw ex.OverrideCOMException<ReferenceAcquisitionException>(message: "Error while acquiring Gain reference.");
            }
            finally
            {
                gainReferenceDataSet.ReferenceAcquisitionCameraParameters.IntensityMeasurement = false;
            }

            // Becomes true once any dose check has run and passed, which skips the intensity check
            // below.
            var doseRangeSupported = false;

            var exposureTime = gainReferenceDataSet.ReferenceAcquisitionCameraParameters.ExposureTime;
            var numberOfAcquisitions = gainReferenceDataSet.ReferenceAcquisitionCameraParameters.NumberOfAcquisitionsToAverage;

            // A null dose rate means the dose could not be derived from the metadata, so only the
            // intensity check applies.
            var doseRate = _cameraDetector.GetDoseRateFromMetadata(metadata, _cameraDetector.IomCameraDetector.Name, isBioQuantum: _cameraDetector.IomCameraDetector is IIomBioQuantumCameraDetector);

            if (doseRate != null)
            {
                if (gainReferenceDataSet.ReferenceAcquisitionCameraParameters.CameraInputRange.SupportsDoseRate)
                {
                    var minDoseRate = gainReferenceDataSet.ReferenceAcquisitionCameraParameters.CameraInputRange.MinimumDoseRate;
                    var maxDoseRate = gainReferenceDataSet.ReferenceAcquisitionCameraParameters.CameraInputRange.MaximumDoseRate;
                    _log.Developer2.Information($"Measured dose rate: {doseRate} e/p/s, dose rate range: {minDoseRate} - {maxDoseRate} e/p/s.");

                    // Both bounds are inclusive: a rate exactly equal to the minimum or maximum
                    // passes.
                    if (doseRate < minDoseRate)
                    {
                        throw new ReferenceAcquisitionException("Gain reference acquisition failed, dose rate is too low.");
                    }

                    if (doseRate > maxDoseRate)
                    {
                        throw new ReferenceAcquisitionException("Gain reference acquisition failed, dose rate is too high.");
                    }

                    doseRangeSupported = true;
                }

                if (gainReferenceDataSet.ReferenceAcquisitionCameraParameters.CameraInputRange.SupportsTotalDose)
                {
                    // Example: a rate of 2 e/p/s over a 0.5 s exposure averaged 4 times gives 2 ×
                    // 0.5 × 4 = 4 e/p, taking exposure in seconds as the logged units imply.
                    var totalDose = doseRate * exposureTime * numberOfAcquisitions;
                    var minTotalDose = gainReferenceDataSet.ReferenceAcquisitionCameraParameters.CameraInputRange.MinimumTotalDose;
                    var maxTotalDose = gainReferenceDataSet.ReferenceAcquisitionCameraParameters.CameraInputRange.MaximumTotalDose;
                    _log.Developer2.Information($"Measured total dose: {totalDose} e/p, total dose range: {minTotalDose} - {maxTotalDose} e/p.");

                    if (totalDose < minTotalDose)
                    {
                        throw new ReferenceAcquisitionException("Gain reference acquisition failed, total dose is too low.");
                    }

                    // As with the rate, a total exactly at either limit passes.
                    if (totalDose > gainReferenceDataSet.ReferenceAcquisitionCameraParameters.CameraInputRange.MaximumTotalDose)
                    {
                        throw new ReferenceAcquisitionException("Gain reference acquisition failed, total dose is too high.");
                    }

                    doseRangeSupported = true;
                }
            }
            else
            {
                _log.Developer2.Error("Dose calculation failed.");
            }

            // Reached when the dose rate was null or the input range supports neither dose check.
            if (!doseRangeSupported)
            {
                using (var ripl = new Rendario.Imaging.RIPL())
                {
                    // The mean pixel value of the measurement image is compared against the range,
                    // again with inclusive bounds.
                    var meanIntensity = ripl.Statistics.Mean(image);
                    var minIntensity = gainReferenceDataSet.ReferenceAcquisitionCameraParameters.CameraInputRange.MinimumIntensity;
                    var maxIntensity = gainReferenceDataSet.ReferenceAcquisitionCameraParameters.CameraInputRange.MaximumIntensity;
                    _log.Developer2.Information($"Measured intensity: {meanIntensity}, intensity range: {minIntensity} - {maxIntensity}.");

                    if (meanIntensity < minIntensity)
                    {
                        throw new ReferenceAcquisitionException("Gain reference acquisition failed, intensity is too low.");
                    }

                    if (meanIntensity > maxIntensity)
                    {
                        throw new ReferenceAcquisitionException("Gain reference acquisition failed, intensity is too high.");
                    }
                }
            }
        }

        private RawImageResult AcquireReference(ICapReferenceDataSet referenceDataSet, IDisposable<IImagePipeline> imagingPipeline)
        {
            try
            {
                // A fresh future image is requested for the real acquisition, separate from the
                // one used by the measurement pass.
                var resultTask = imagingPipeline.Object.GetFutureImageResultAsync();

                // Instrument metadata is collected before the acquisition starts and passed into
                // the result alongside the camera's own metadata.
                var metadata = new Rendario.Common.Metadata.MetadataQuantified();
                _instrument.MetadataConverterHelper.AddMissingParameters(metadata);

                referenceDataSet.ReferenceAcquisitionControl.Start();
                _currentAcquisition = referenceDataSet.ReferenceAcquisitionControl;
                // Setting -1 makes the report of 0 that follows differ from the stored value, so
                // listeners always get a starting event.
                _progress = -1;
                UpdateAcquisitionProgress(0);
                // The timer polls the control's progress on a thread-pool thread until Wait
                // returns; disposing it then stops further polls.
                using (new Timer(_ => UpdateAcquisitionProgress(referenceDataSet), null, _progressPollInterval, _progressPollInterval))
                {
                    referenceDataSet.ReferenceAcquisitionControl.Wait();
                }

                _currentAcquisition = null;
                // The closing 100 is sent only if it differs from the last polled value.
                UpdateAcquisitionProgress(100);
                // The reference is stored once the control finishes, before the snapshot image is
                // awaited.
                referenceDataSet.ReferenceAcquisitionControl.StoreReference();

                // Wait for the result of the Snapshot
                var (image, camMetadata) = _cameraDetector.WaitForImageResult(resultTask, default);
                // The result carries the camera image with both metadata sets.
                return new RawImageResult(image, null, camMetadata, _instrument.MetadataConverterHelper, metadata);
            }
            catch (Exception ex)
            {
                _cameraDetector.ThrowWhenDoseProtectorActive(ex);
                throw ex.OverrideCOMException<ReferenceAcquisitionException>(message: "Error while acquiring Gain reference.");
            }
        }

        private static void SetDefaultReferenceAcquisitionParameters(ICapReferenceDataSet dataSet)
        {
            var parameters = dataSet.ReferenceAcquisitionCameraParameters;

            // These two values feed the total-dose calculation in the measurement pass.
            parameters.ExposureTime = parameters.CameraDefaults.DefaultExposureTime;
            parameters.NumberOfAcquisitionsToAverage = parameters.CameraDefaults.NumberOfAcquisitions;
        }

        private void UpdateAcquisitionProgress(double progress)
        {
            // The event is raised only when CompareTo with 0.1 reports a difference from the last
            // value sent; repeated equal values raise nothing.
            if (progress.CompareTo(_progress, 0.1) != 0)
            {
                AcquisitionProgressChanged?.Invoke(this, new Rendario.EventArgs<double>(progress));
                _progress = progress;
            }
        }

        private void UpdateAcquisitionProgress(ICapReferenceDataSet dataSet)
        {
            // Runs on the timer's thread and reads the control's progress directly.
            var progress = dataSet.ReferenceAcquisitionControl.Progress;
            UpdateAcquisitionProgress(progress);
        }
    }
}
