/*
 * Checks the options of the optics optimization view model over a gain reference acquisition that
 * works with an offline TEM instrument. When the Acquisition preset's camera changes to one that
 * takes no gain reference, the options group hides and a request to acquire is refused. Locking
 * and unlocking the instrument lock service each raise one IsLocked change. After the view model
 * is disposed, locking raises no change.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.OptimizeOptics;
using Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Models;
using Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.ViewModels.OptimizeOpticsAutoFunction;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.Infrastructure.Common.Services;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.SharedObjects;
using Xunit;

namespace Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Tests
{
    public class OptimizeOpticsTests
    {
        /// <summary>The presets that the application hands to the optics optimization.</summary>
        private sealed class Parameters : IOptimizeOpticsParameters
        {
            /// <summary>
            /// These names match the presets given to the config service, so the camera set on
            /// Acquisition is the one the acquisition reads.
            /// </summary>
            public string AcquisitionPresetName => "Acquisition";
            public string HolePresetName => "Hole";
        }

        [Fact]
        public void Options_FollowTheGainReferenceOfTheOfflineCameras_AndLockWithTheInstrument()
        {
            // The preset file path is random and is not created by the test itself.
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            using (var provider = new OmpInstrumentProvider(true, InstrumentMode.Tem, new ConfigHelper()))
            {
                var repository = new MicroscopeConfigRepository(new ModuleConfigurationService<MicroscopeSettings>(file, "Acquisition", "Hole"));
                repository.SetMicroscopeSetting("Acquisition", MicroscopeConfigPropertyKeys.CameraName, "BM-Ceta");
                var gainReference = new GainReferenceAcquisition(repository, new Parameters(), new MicroscopeService(provider));
                var lockService = new InstrumentLockService();
                // The first argument is passed as null; the options come from the gain reference
                // acquisition and the task.
                var viewModel = new OptimizeOpticsAutoFunctionTaskViewModel(null, gainReference, new OptimizeOpticsAutoFunctionTask(lockService));
                var options = viewModel.Options;
                var changed = new List<string>();
                options.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

                // No camera of the offline instrument acquires gain references, so the options group hides
                // and a request to acquire one has no effect.
                repository.SetMicroscopeSetting("Acquisition", MicroscopeConfigPropertyKeys.CameraName, "BM-Falcon");
                // With BM-Falcon set, the options group is expected to hide.
                Assert.False(options.IsRibbonGroupVisibleOverride);
                options.ShouldAcquireGainReference = true;
                Assert.False(options.ShouldAcquireGainReference);

                var token = lockService.Lock("optics");
                Assert.True(options.IsLocked);
                lockService.Unlock(ref token);
                Assert.False(options.IsLocked);
                // ShouldAcquireGainReference notifications are filtered out, so only the two
                // IsLocked changes from lock and unlock remain in order.
                Assert.Equal(new[] { nameof(options.IsLocked), nameof(options.IsLocked) }, changed.Where(n => n != nameof(options.ShouldAcquireGainReference)));
                // The refused request still raised its own notification.
                Assert.Contains(nameof(options.ShouldAcquireGainReference), changed);

                viewModel.Dispose();
                changed.Clear();
                lockService.Lock("optics");
                // After Dispose, a new lock raises nothing.
                Assert.Empty(changed);
            }
        }
    }
}
