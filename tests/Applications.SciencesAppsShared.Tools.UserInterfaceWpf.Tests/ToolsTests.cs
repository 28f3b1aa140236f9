/*
 * Exercises the tools tab's view models: picking an offline instrument configuration, the
 * simulation image lists, system information from WMI, a configuration property row, and
 * triggering traffic light events. Each view model gets an InlineContext, so work posted to the
 * user-interface thread runs at once and results can be asserted right after a call. Reported
 * errors are collected from StatusUpdateService.MessageReported. The offline instrument test
 * writes to the program's own configuration file, and its finally block puts the setting back to
 * OfflineOmp.config.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.TrafficLight.BusinessLogic;
using Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Providers;
using JalsaFen.Core.Utilities.Dispatchers;
using JalsaFen.Core.Utilities.Dispose;
using Applications.SciencesAppsShared.Infrastructure.Common.AcquisitionSimulation;
using Applications.SciencesAppsShared.Tools.UserInterfaceWpf.ViewModels;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Offline;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Types;
using Xunit;

namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Tests
{
    public class ToolsTests
    {
        /// <summary>The user-interface thread's context that the shell registers; here work runs where it is posted.</summary>
        private sealed class InlineContext : SynchronizationContext
        {
            /// <summary>
            /// Runs the callback at once on the calling thread, so no message loop is needed for
            /// posted updates to take effect.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state) => d(state);

            public override void Send(SendOrPostCallback d, object state) => d(state);
        }

        /// <summary>
        /// Subscribes before the view model is built. The returned list then fills as messages
        /// arrive, and later asserts read it as it stands.
        /// </summary>
        private static List<MessageReportedEventArgs> Errors(StatusUpdateService statusUpdateService)
        {
            var errors = new List<MessageReportedEventArgs>();
            statusUpdateService.MessageReported += (_, e) => errors.Add(e);
            return errors;
        }

        /// <summary>The offline configuration file that the program's settings file names.</summary>
        private static string SavedConfigurationFile()
            => ConfigurationManager.OpenMappedExeConfiguration(
                    new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile },
                    ConfigurationUserLevel.None)
                .AppSettings.Settings["OmpOfflineConfigurationFile"].Value;

        [Fact]
        public void OfflineInstrument_OffersTheConfigurations_AndTheSavedChoiceIsTheInstrumentsConfiguration()
        {
            var configHelper = new ConfigHelper();
            var statusUpdateService = new StatusUpdateService();
            var errors = Errors(statusUpdateService);
            var offline = new OfflineInstrumentViewModel(new InlineContext(), new FileSystemProvider(), configHelper, statusUpdateService);

            // Sorted, so the check does not depend on the order in which the configurations are
            // listed.
            Assert.Equal(new[] { "OfflineKrios.config", "OfflineOmp.config" }, offline.OfflineConfigurations.Select(x => x.ConfigurationFile).OrderBy(x => x));
            // The selection starts at the file that the setting names.
            Assert.Equal("OfflineOmp.config", offline.SelectedOfflineConfigurationViewModel.ConfigurationFile);
            Assert.Contains(offline.SelectedOfflineConfigurationViewModel.Properties, x => x.Name == "Product Name" && (string)x.Value == "Fake_Talos");

            try
            {
                offline.SelectedOfflineConfigurationViewModel = offline.OfflineConfigurations.Single(x => x.ConfigurationName == "Offline_Krios");
                // Saving writes the selected file's name into the program's settings file.
                offline.SaveConfigurationCommand.Execute(null);
                Assert.Empty(errors);
                // The program reads the setting when it starts again, and its offline instrument loads that file.
                Assert.Equal("OfflineKrios.config", SavedConfigurationFile());
                // The saved file, loaded by the offline instrument factory, yields the Krios
                // product name, so the choice really reaches the instrument.
                Assert.Equal("Offline_Krios", OfflineInstrumentFactory.CreateOfflineInstrument(SavedConfigurationFile()).Configuration.ProductName);

                // Saving with nothing selected is refused and reported; the setting stays.
                offline.SelectedOfflineConfigurationViewModel = null;
                // With no selection, the save is refused: exactly one error starting "Failed while
                // updating AppSettings" is reported, and the file on disk still names the Krios
                // configuration.
                offline.SaveConfigurationCommand.Execute(null);
                Assert.StartsWith("Failed while updating AppSettings", errors.Single().Message);
                Assert.Equal("OfflineKrios.config", SavedConfigurationFile());
            }
            finally
            {
                // Runs even when an assert fails, so later tests and runs start again from
                // OfflineOmp.config.
                configHelper.SetAppSettingsKeyValue("OmpOfflineConfigurationFile", "OfflineOmp.config");
            }
        }

        [Fact]
        public void SimulationImages_ListsTheSimulationsImageLists_AndAChosenFolderFeedsTheSimulation()
        {
            var images = new SimulationImagesTaskViewModel(new InlineContext(), new StatusUpdateService(), new ConfigHelper());
            // The view model lists one entry for each test image definition, ordered by name.
            Assert.Equal(TestImageIteratorHelper.GetTestImageDefs().Keys.OrderBy(x => x), images.Iterators.Select(x => x.Iterator));
            Assert.All(images.Iterators, x => Assert.StartsWith(TestImageIteratorHelper.GetSimulationImagesLocation(), x.Location));

            // A randomly named folder, so runs do not clash.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            try
            {
                // b.tif is written before a.tif, so an a-then-b order can come only from sorting
                // by name, not from the order the files were created.
                File.WriteAllText(Path.Combine(folder, "b.tif"), string.Empty);
                File.WriteAllText(Path.Combine(folder, "a.tif"), string.Empty);
                var data = images.Iterators.Single(x => x.Iterator == "Data");

                // Setting the location on the view model is all it takes for the helper's "Data"
                // iterator to read from this folder.
                data.Location = folder;

                var iterator = TestImageIteratorHelper.GetTestImageIterator("Data");
                Assert.Equal(Path.Combine(folder, "a.tif"), iterator.Current);
                Assert.Equal(Path.Combine(folder, "b.tif"), iterator.Next());
                // An image list without images of its own is generated.
                Assert.Equal(GeneratedImagesIterator.GeneratedImage, TestImageIteratorHelper.GetTestImageIterator("Atlas").Current);
            }
            finally
            {
                // The delete is recursive, so it removes the image files too.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void SystemInfo_ListsTheItemsItReads_AndReportsAFailedQuery()
        {
            var statusUpdateService = new StatusUpdateService();
            var errors = Errors(statusUpdateService);
            var systemInfo = new SystemInfoViewModel(new InlineContext(), statusUpdateService);

            // The five WMI classes are listed in this order, and the first one is selected to
            // begin with.
            Assert.Equal(new[] { "Win32_ComputerSystem", "Win32_OperatingSystem", "Win32_DiskDrive", "Win32_NetworkAdapter", "Win32_MappedLogicalDisk" },
                systemInfo.SystemInfoItems.Select(x => x.Query));
            Assert.Same(systemInfo.SystemInfoItems[0], systemInfo.SelectedSystemInfoItemViewModel);

            // WMI is a Windows source: where it does not answer, each selection reports the failure.
            systemInfo.SelectedSystemInfoItemViewModel = systemInfo.SystemInfoItems[1];
            // Both branches are valid: either every reported message is a retrieval failure, or
            // the selected item's query returned objects.
            if (errors.Any())
            {
                Assert.All(errors, x => Assert.StartsWith("System information retrieval failed", x.Message));
            }
            else
            {
                Assert.NotEmpty(systemInfo.SelectedSystemInfoItemViewModel.ManagementObjectList);
            }
        }

        [Fact]
        public void OfflineConfigurationRow_ShowsANullValueAsEmpty()
        {
            // A null value of type string is shown as an empty string.
            Assert.Equal(string.Empty, new PropertyViewModel(new InlineContext(), typeof(string), null, "SerialNumber").ValueAsString);
        }

        [Fact]
        public async Task TrafficLight_RaisesTheChosenSubsystemEvent_OnTheOfflineTrafficLight()
        {
            using (var disposeStack = new DisposeStack())
            {
                // The dispatcher is registered on the dispose stack, so it is torn down when the
                // using block ends.
                var factory = new OfflineTrafficLightClientFactory(new Dispatcher(disposeStack, "tl", "traffic light", ApartmentState.MTA));
                var light = new ToolsTabTrafficLightViewModel(new InlineContext(), factory, new StatusUpdateService());
                // The subsystem names, in the order the view model offers them.
                Assert.Equal(new[] { "Random", "Vacuum", "Subsystem1", "Other Subsystem 2", "User Alignments" }, light.TrafficLightSubsystemItems);

                light.SelectedTrafficLightSubsystem = "Subsystem1";
                light.SelectedTrafficLightSeverity = "Warning";
                // A Warning on Subsystem1 has to show up as RestrictedUse. The state is read
                // through a new client from the same factory, so the change must be visible to
                // clients created afterwards.
                await light.TriggerSubSystemErrorCommand.ExecuteAsync();

                var system = await factory.CreateTrafficLightClient().FetchSystemAsync();
                Assert.Equal(TrafficLightState.RestrictedUse, system.SubSystems.Single(x => x.Name == "Subsystem1").State);
            }
        }
    }
}
