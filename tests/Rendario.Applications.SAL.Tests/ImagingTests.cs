// Jobs of the microscope access layer's imaging: images acquired through the imaging function group of the
// microscope, over the scanning source of the plain instrument of the in-memory instrument server, and an image
// written as TIFF through the layer's writer and read back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using BitMiracle.LibTiff.Classic;
using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.Imaging.IO;
using Rendario.XT.Common.gen;
using Rendario.XT.ObjectModel;
using Xunit;

namespace Rendario.Applications.SAL.Tests
{
    public class ImagingTests
    {
        [Fact]
        public void ImagingSetsTheDetectorAndAcquiresImagesAtTheScanSettingsWithTheirMetadata()
        {
            var imaging = Microscope.GetMicroscopeInterface().Imaging;
            imaging.DetectorManager.SetDetector(BeamType.ELECTRON, new DetectorVCD { Detectormode = DetectorMode.Et_Sem, Gain = 80, Offset = 50 });
            var acquisition = imaging.ImageDataSourceManager.GetDefaultImageDataSource(BeamType.ELECTRON).AdornedImageAcquisition;

            var image = acquisition.AcquireImage(new ImageGrabSettings(new ScanResolution(100, 60), new Time(3e-6)));
            var half = acquisition.AcquireImage(new ImageGrabSettings(new ScanResolution(50, 30), new Time(3e-6)));

            Assert.Equal(DetectorType.VCD, imaging.DetectorManager.GetAttachedDetector(BeamType.ELECTRON).DetType);
            Assert.Equal(100, image.Image.Size.Width);
            Assert.Equal(60, image.Image.Size.Height);
            Assert.Equal(50, half.Image.Size.Width);
            Assert.Equal(30, half.Image.Size.Height);
            using (var pixels = image.Image.GetReadAccess<byte>())
            {
                // 95 % of the signal is collected in 3 µs: a particle centre reads 0.5 + 1.6 * (0.95 - 0.5), clipped to
                // white; the ground between particles, a fifth of that signal, 0.5 + 1.6 * (0.19 - 0.5) = 0.004 of white.
                Assert.Equal(255, pixels[5, 5]);
                Assert.Equal(1, pixels[0, 0]);
            }

            Assert.Equal(new System.Drawing.Size(100, 60), image.Metadata.ScanSettings.ScanSize);
            Assert.Equal(3e-6, (double)image.Metadata.ScanSettings.DwellTime, 12);
            Assert.Equal(1e-6, (double)image.Metadata.BinaryResult.PixelSize.Value.X, 12);
            Assert.Equal(2e-6, (double)half.Metadata.BinaryResult.PixelSize.Value.X, 12);
            Assert.Equal("VCD", image.Metadata.Detectors.GetFirstScanningDetector().DetectorName);
        }

        [Fact]
        public void AbortOfTheParallelCompleteFrameActionAbortsTheFramesThatExecuteStarted()
        {
            var localhost = ObjectModelServer.Connect("localhost");
            var release = new ManualResetEventSlim();
            var frame = localhost.Add("Instrument.DataSources.DataSource1.CompleteFrame", new CompleteFrameObject(release));
            localhost.Add("Instrument.DataSources.MultipleCompleteFrame", new CompleteFrameObject(release));
            var source = Microscope.GetMicroscopeInterface().Imaging.ImageDataSourceManager.GetDefaultImageDataSource(BeamType.ELECTRON);
            var actionType = typeof(IImageDataSource).Assembly.GetType("Rendario.Applications.SAL.Imaging.OMObjectParallelCompleteFrameAction");
            var action = Activator.CreateInstance(actionType, new SessionInformation("localhost", string.Empty, string.Empty), "Instrument.DataSources.MultipleCompleteFrame");
            var execute = Task.Run(() => actionType.GetMethod("Execute").Invoke(action, new object[] { new List<IImageDataSource> { source }, 1 }));
            try
            {
                Assert.True(SpinWait.SpinUntil(() => frame.State == enActionState.as_Executing, 5000));

                actionType.GetMethod("Abort").Invoke(action, null);

                // The aborted frame ends Execute, which reports the abort.
                var error = Assert.Throws<AggregateException>(() => execute.Wait(5000));
                Assert.IsType<BadMultiDetectorCombinationException>(error.InnerException.InnerException);
            }
            finally
            {
                release.Set();
            }
        }

        [Fact]
        public void ImageWrittenAsTiffReadsBackWithItsPixelsAndMetadata()
        {
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".tif");
            var pixels = new byte[] { 0, 10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 110 };
            try
            {
                TiffWriter.Write(pixels, "[User]\nUser=operator", 4, 3, 8, file);

                using (var image = ImageFileReader.Load(file))
                using (var pixelsRead = image.GetReadAccess<byte>())
                {
                    Assert.Equal(4, image.Size.Width);
                    Assert.Equal(3, image.Size.Height);
                    Assert.Equal(60, pixelsRead[1, 2]);
                    Assert.Equal(110, pixelsRead[2, 3]);
                }

                using (var tiff = Tiff.Open(file, "r"))
                {
                    Assert.Equal("[User]\nUser=operator", tiff.GetField((TiffTag)34682)[0].ToString());
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>A complete-frame action whose frame lasts until the test releases it.</summary>
        private class CompleteFrameObject : ActionObject, Rendario.XT.Instrument.gen.ICompleteFrameAction, Rendario.XT.Instrument.gen.IMultipleCompleteFrameAction
        {
            public CompleteFrameObject(ManualResetEventSlim release)
                : base("CompleteFrame", () => release.Wait())
            {
            }

            public void StartEx(int FrameCount, enCallType CallType) => Start(enCallType.ctAsynchronous);

            public void StartEx(Rendario.XT.Instrument.gen.IImageDataSource[] DataSources, int FrameCount, enCallType CallType) => Start(enCallType.ctAsynchronous);
        }
    }
}
