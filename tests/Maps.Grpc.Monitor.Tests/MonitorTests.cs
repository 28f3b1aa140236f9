/*
 * Tests the monitor's side of importing tomography batch positions and of showing channel data.
 * Read builds a BatchPositionsList document by hand and deserializes it with the monitor's own
 * data contract, so a test can leave out one element. The import test instead has the tomography
 * persistence layer write a real file and reads it the same way. Both paths end in
 * TomoToGrpcParametersConverter, whose gRPC parameters the assertions check. The last test drives
 * the main window view model through a recording dialog service.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using Maps.Grpc.Clients;
using Maps.Grpc.Monitor.Models;
using Maps.Grpc.Monitor.Services;
using Maps.Grpc.Monitor.ViewModels;
using Xunit;
using Tomo = Applications.Tomography.Datamodel;

namespace Maps.Grpc.Monitor.Tests
{
    public class MonitorTests
    {
        /// <summary>
        /// Format for one template area: {0} is the PositionX element, or empty to leave it out,
        /// and {1} is the area type.
        /// </summary>
        private const string Area = "{0}<PositionY>2</PositionY><TemplateAreaType>{1}</TemplateAreaType>";

        private static BatchPositionsList Read(string exposurePositionX)
        {
            // Elements within each parent are in alphabetical order, the order
            // DataContractSerializer expects for members that set no explicit Order.
            var xml = "<BatchPositionsList xmlns=\"Applications.Tomography.BatchPositionsList.Version.1\"><BatchPositions><BatchPositionParameters>"
                + "<AdditionalExposureTemplateAreas><ExposureTemplateAreaParameters><Defocus>-2</Defocus><Name>extra</Name><PositionX>5</PositionX><PositionY>6</PositionY></ExposureTemplateAreaParameters></AdditionalExposureTemplateAreas>"
                + "<BatchPositionStatus>Refined</BatchPositionStatus>"
                + "<ConditionTemplateAreaParameters>" + string.Format(Area, "<PositionX>1</PositionX>", "T_ConditionArea") + "</ConditionTemplateAreaParameters>"
                + "<ExposureTemplateAreaParameters>" + string.Format(Area, exposurePositionX, "T_ExposureArea") + "</ExposureTemplateAreaParameters>"
                + "<FocusTemplateAreaParameters>" + string.Format(Area, "<PositionX>1</PositionX>", "T_FocusArea") + "</FocusTemplateAreaParameters>"
                + "<Name>position 1</Name><OperatingMode>Stem</OperatingMode><StagePositionX>0.001</StagePositionX>"
                + "<TrackingTemplateAreaParameters>" + string.Format(Area, "<PositionX>1</PositionX>", "T_TrackingArea") + "</TrackingTemplateAreaParameters>"
                + "</BatchPositionParameters></BatchPositions></BatchPositionsList>";
            var reader = XmlDictionaryReader.CreateTextReader(Encoding.UTF8.GetBytes(xml), new XmlDictionaryReaderQuotas());
            return (BatchPositionsList)new DataContractSerializer(typeof(BatchPositionsList)).ReadObject(reader);
        }

        [Fact]
        public void ABatchPositionsListSavedByTheTomographySessionIsImported()
        {
            // A unique folder under the temp path, so repeated or parallel runs never share a
            // session file.
            var session = Path.Combine(Path.GetTempPath(), "monitor-import-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(session);
            try
            {
                // Every area gets the same position and differs only in type, so the assertions
                // can tell which converted slot came from which source field. Inside this method
                // the local function hides the Area format constant.
                Tomo.TemplateAreaParameters Area(Applications.SciencesAppsShared.InfrastructureWpf.Utils.TemplateAreaTypeCommon type) =>
                    new Tomo.TemplateAreaParameters { TemplateAreaType = type, PositionX = 1e-6, PositionY = -2e-6 };
                // These are the tomography application's own persistence types, so the file is
                // written as a session would write it.
                var accessor = new Applications.Tomography.BusinessLogic.Persistence.ParameterAccessor(session, new Tomo.BatchPositionFileHandlerFactory(
                    new Tomo.DataContractToXml<Tomo.IBatchPositionsList>(typeof(Tomo.BatchPositionsList)), new Applications.SciencesAppsShared.Types.Helpers.DirectoryHelper()));
                var handler = accessor.GetBatchPositionsListFileHandler();
                // An empty list file is written first, and the position below is then added to
                // that file.
                handler.CreateDefaultFileIfItDoesNotExist(() => new Tomo.BatchPositionsList());
                handler.AddXmlFileParameter(new Tomo.BatchPositionParameters
                {
                    Name = "Grid_P1", Comment = "thin ice", Defocus = -2e-6, StagePositionX = 1e-5, StagePositionA = 0.1,
                    BatchPositionStatus = Tomo.BatchPositionStatus.Refined,
                    OperatingMode = Applications.SciencesAppsShared.Types.Enums.OperatingMode.Stem,
                    ExposureTemplateAreaParameters = Area(Applications.SciencesAppsShared.InfrastructureWpf.Utils.TemplateAreaTypeCommon.Exposure),
                    TrackingTemplateAreaParameters = Area(Applications.SciencesAppsShared.InfrastructureWpf.Utils.TemplateAreaTypeCommon.Tracking),
                    FocusTemplateAreaParameters = Area(Applications.SciencesAppsShared.InfrastructureWpf.Utils.TemplateAreaTypeCommon.Focus),
                    ConditionTemplateAreaParameters = Area(Applications.SciencesAppsShared.InfrastructureWpf.Utils.TemplateAreaTypeCommon.Condition),
                    AdditionalExposureTemplateAreas = new List<Tomo.ExposureTemplateAreaParameters>
                    {
                        new Tomo.ExposureTemplateAreaParameters { PositionX = -1e-6, PositionY = 0, Name = "Grid_P1_2", Comment = "edge", Defocus = -3e-6 },
                    },
                });

                // Read as the monitor's import reads the chosen file.
                BatchPositionsList loaded;
                // The file is read through the monitor's BatchPositionsList contract, a separate
                // class from the tomography type that wrote it.
                using (var stream = new FileStream(handler.XmlFilePath, FileMode.Open))
                {
                    var reader = XmlDictionaryReader.CreateTextReader(stream, new XmlDictionaryReaderQuotas());
                    loaded = (BatchPositionsList)new DataContractSerializer(typeof(BatchPositionsList)).ReadObject(reader);
                }
                var position = new TomoToGrpcParametersConverter().ConvertToBatchPositionParameters(Assert.Single(loaded.BatchPositions));

                // Scalars must come through unchanged, with no scaling, e.g. defocus stays -2e-6.
                Assert.Equal(("Grid_P1", "thin ice", -2e-6, 1e-5, 0.1), (position.Name, position.Comment, position.Defocus, position.StagePositionX, position.StagePositionA));
                Assert.Equal((Common.BatchPositionStatus.Refined, Common.OperatingMode.Stem), (position.BatchPositionStatus, position.OperatingMode));
                // Each tomography area type maps onto the matching gRPC TemplateAreaType, and each
                // area keeps its own slot.
                Assert.Equal((Common.TemplateAreaType.Exposure, 1e-6), (position.ExposureTemplateAreaParameters.TemplateAreaType, position.ExposureTemplateAreaParameters.PositionX));
                Assert.Equal(Common.TemplateAreaType.Tracking, position.TrackingTemplateAreaParameters.TemplateAreaType);
                Assert.Equal(Common.TemplateAreaType.Focus, position.FocusTemplateAreaParameters.TemplateAreaType);
                Assert.Equal(Common.TemplateAreaType.Condition, position.ConditionTemplateAreaParameters.TemplateAreaType);
                // The additional exposure area keeps its own name, comment and defocus rather than
                // the position's.
                var extra = Assert.Single(position.AdditionalExposureTemplateAreas);
                Assert.Equal(("Grid_P1_2", "edge", -3e-6, -1e-6), (extra.Name, extra.Comment, extra.Defocus, extra.PositionX));
            }
            finally
            {
                // The recursive delete runs even when an assertion fails, so no session folder is
                // left behind.
                Directory.Delete(session, true);
            }
        }

        [Fact]
        public void ATemplateAreaWithoutPositionFailsTheImport()
        {
            // An empty string leaves the exposure area with no PositionX element, while the other
            // three areas keep theirs.
            var parameters = Assert.Single(Read("").BatchPositions);

            // Deserializing accepted the missing element; only the conversion rejects it, with
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => new TomoToGrpcParametersConverter().ConvertToBatchPositionParameters(parameters));
        }

        [Fact]
        public void ShowingAChannelWithNoDataOpensItsWindowWithAPlaceholder()
        {
            var dialogs = new RecordingDialogService();
            var viewModel = new MainWindowViewModel(new ServerApiPointFactory(), dialogs);

            // The command parameter is the channel name, which becomes both the window header and
            // part of the placeholder text.
            viewModel.ShowChannelDataCommand.Execute("empty channel");

            var shown = Assert.IsType<ChannelDataViewModel>(dialogs.Shown);
            Assert.Equal("empty channel", shown.Header);
            Assert.Equal("Channel 'empty channel' contains no data.", shown.Content);
        }

        /// <summary>
        /// Records the view model passed to ShowWindow(ViewModelBase) and returns null. Every other
        /// member throws NotSupportedException, so the test fails if the command takes any other
        /// dialog path.
        /// </summary>
        private class RecordingDialogService : IDialogService
        {
            public ViewModelBase Shown { get; private set; }

            public void RegisterDialog<TViewModel, TView>() => throw new NotSupportedException();

            public bool? ShowWindow<TViewModel>() where TViewModel : ViewModelBase => throw new NotSupportedException();

            public bool? ShowDialog<TViewModel>() where TViewModel : ViewModelBase => throw new NotSupportedException();

            public bool? ShowWindow(ViewModelBase vm)
            {
                Shown = vm;
                return null;
            }

            public bool? ShowDialog(ViewModelBase vm) => throw new NotSupportedException();
        }
    }
}
