/*
 * Defines how two microscope settings objects are compared for equality. The settings comparer
 * nests an acquisition comparer and an optics comparer. The acquisition comparer compares the
 * scanning detector's name, gain and offset. The optics comparer compares spot index, beam
 * convergence, camera length and illumination probe submode. Beam convergence counts only when the
 * instrument's condenser mode equals the enum default; otherwise every object yields the same
 * null. The condenser mode is read from the instrument once and kept in a static field.
 * GetStemProbeMode maps objective lens mode and probe mode to a STEM probe mode.
 */
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.SciencesAppsShared.Types.Services;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;
using JetBrains.Annotations;
using Microsoft.Practices.ObjectBuilder2;
using OmpFactory = Rendario.Applications.Common.Omp.Interface.OmpFactory;

namespace Applications.Tomography.Tasks.CheckAndNotify
{
    public partial class CheckDifferentProbeModeSettingsActivity : ITask
    {
        private static readonly ILogMessage _log = new LogMessage(nameof(Tomography) + '.' + nameof(Tasks), typeof(CheckDifferentProbeModeSettingsActivity));

        /// <summary>
        /// Static cache shared by all instances. Once filled it is never refreshed, so a later
        /// change of condenser mode on the instrument is not seen.
        /// </summary>
        private static CondenserMode? _condenserMode;

        private readonly IMicroscopeConfigRepository _microscopeSettings;
        private readonly IStatusUpdateService _statusUpdateService;

        public CheckDifferentProbeModeSettingsActivity([NotNull] IMicroscopeConfigRepository microscopeSettings, [NotNull] IStatusUpdateService statusUpdateService)
        {
            _microscopeSettings = microscopeSettings;
            _statusUpdateService = statusUpdateService;
        }

        private static CondenserMode CondenserMode
        {
            get
            {
                // Only the first access queries the instrument through OmpFactory; later accesses
                // return the cached value.
                if (!_condenserMode.HasValue)
                {
                    _condenserMode = OmpFactory.Instrument.Column.Optics.Illumination.CondenserMode;
                }

                return _condenserMode.Value;
            }
        }

        private static ProbeModeStem GetStemProbeMode(MicroscopeSettings microscopeSettings)
        {
            // The conversion is done by the ToProbeModeStem extension on the objective lens mode,
            // given the optics probe mode.
            return microscopeSettings.Optics.ObjectiveLensMode.ToProbeModeStem(microscopeSettings.Optics.ProbeMode);
        }

        /// <summary>
        /// The BeamConvergence selector calls CondenserMode at comparison time, not when this field
        /// is initialised, so the instrument is first queried on the first comparison.
        /// </summary>
        private static readonly ObjectEqualityComparer<Optics> _opticsComparer = new ObjectEqualityComparer<Optics>(nameof(Optics))
                                                                                 .AddValueComparison(x => x.SpotIndex, nameof(Optics.SpotIndex))
                                                                                 .AddValueComparison(x => CondenserMode == default(CondenserMode) ? x.BeamConvergence : null, nameof(Optics.BeamConvergence))
                                                                                 .AddValueComparison(x => x.Cameralength, nameof(Optics.Cameralength))
                                                                                 .AddValueComparison(x => x.IlluminationProbeSubMode, nameof(Optics.IlluminationProbeSubMode));

        /// <summary>
        /// Compares scanning detectors by name, gain and offset only.
        /// </summary>
        private static readonly ObjectEqualityComparer<ScanningDetector> _detectorComparer = new ObjectEqualityComparer<ScanningDetector>(nameof(ScanningDetector))
                                                                                             .AddValueComparison(x => x.Name, nameof(ScanningDetector.Name))
                                                                                             .AddValueComparison(x => x.Gain, nameof(ScanningDetector.Gain))
                                                                                             .AddValueComparison(x => x.Offset, nameof(ScanningDetector.Offset));

        /// <summary>
        /// Static initialisers run in textual order, so this must follow _detectorComparer; placed
        /// earlier it would capture null.
        /// </summary>
        private static readonly ObjectEqualityComparer<Acquisition> _acquisitionComparer = new ObjectEqualityComparer<Acquisition>(nameof(Acquisition))
                                                                                           .AddReferenceComparison(x => x.ScanningDetector, _detectorComparer);

        /// <summary>
        /// Likewise depends on _acquisitionComparer and _opticsComparer being initialised above it.
        /// </summary>
        private static readonly ObjectEqualityComparer<MicroscopeSettings> _settingsComparer = new ObjectEqualityComparer<MicroscopeSettings>(nameof(MicroscopeSettings))
                                                                                               .AddReferenceComparison(x => x.Acquisition, _acquisitionComparer)
                                                                                               .AddReferenceComparison(x => x.Optics, _opticsComparer);
    }
}
