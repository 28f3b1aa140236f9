using System;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using Maps.Grpc.Clients;
using Maps.Grpc.Monitor.Models;
using Maps.Grpc.Monitor.Services;
using Maps.Grpc.Monitor.ViewModels;
using Xunit;

namespace Maps.Grpc.Monitor.Tests
{
    public class MonitorTests
    {
        private const string Area = "{0}<PositionY>2</PositionY><TemplateAreaType>{1}</TemplateAreaType>";

        private static BatchPositionsList Read(string exposurePositionX)
        {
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
        public void ImportedBatchPositionsFileConvertsToGrpcBatchPositions()
        {
            var parameters = Assert.Single(Read("<PositionX>3</PositionX>").BatchPositions);

            var position = new TomoToGrpcParametersConverter().ConvertToBatchPositionParameters(parameters);

            Assert.Equal("position 1", position.Name);
            Assert.Equal("", position.Comment);
            Assert.Equal(0.001, position.StagePositionX);
            Assert.Equal(Common.BatchPositionStatus.Refined, position.BatchPositionStatus);
            Assert.Equal(Common.OperatingMode.Stem, position.OperatingMode);
            Assert.Equal(3, position.ExposureTemplateAreaParameters.PositionX);
            Assert.Equal(Common.TemplateAreaType.Exposure, position.ExposureTemplateAreaParameters.TemplateAreaType);
            Assert.Equal(Common.TemplateAreaType.Condition, position.ConditionTemplateAreaParameters.TemplateAreaType);
            var extra = Assert.Single(position.AdditionalExposureTemplateAreas);
            Assert.Equal(("extra", -2.0, 5.0), (extra.Name, extra.Defocus, extra.PositionX));
        }

        [Fact]
        public void ATemplateAreaWithoutPositionFailsTheImport()
        {
            var parameters = Assert.Single(Read("").BatchPositions);

            Assert.Throws<InvalidOperationException>(() => new TomoToGrpcParametersConverter().ConvertToBatchPositionParameters(parameters));
        }

        [Fact]
        public void ShowingAChannelWithNoDataOpensItsWindowWithAPlaceholder()
        {
            var dialogs = new RecordingDialogService();
            var viewModel = new MainWindowViewModel(new ServerApiPointFactory(), dialogs);

            viewModel.ShowChannelDataCommand.Execute("empty channel");

            var shown = Assert.IsType<ChannelDataViewModel>(dialogs.Shown);
            Assert.Equal("empty channel", shown.Header);
            Assert.Equal("Channel 'empty channel' contains no data.", shown.Content);
        }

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
