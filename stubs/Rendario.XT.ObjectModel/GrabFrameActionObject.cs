// Stands in for the grab-frame action of an image data source of the xT server's object model: started with a
// resolution, bit depth and dwell time, it has its data source scan a frame at those settings (the last frame of
// the count asked for is kept); started plainly, it scans at the settings of its last start.
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.XT.ObjectModel
{
    public class GrabFrameActionObject : ActionObject, GrabFrameAction
    {
        private readonly ScanSettings settings;

        public GrabFrameActionObject(ImageDataSourceObject dataSource)
            : this(dataSource, new ScanSettings())
        {
        }

        private GrabFrameActionObject(ImageDataSourceObject dataSource, ScanSettings settings)
            : base("GrabFrame", () => dataSource.Scan(settings.Width, settings.Height, settings.Depth, settings.DwellTime))
        {
            this.settings = settings;
        }

        public void StartEx(int Width, int Height, int Depth, double DwellTime, int FrameCount, enCallType CallType)
        {
            settings.Width = Width;
            settings.Height = Height;
            settings.Depth = Depth;
            settings.DwellTime = DwellTime;
            Start(CallType);
        }

        public void StartAdvanced(int Width, int Height, int Depth, double DwellTime, int FrameCount, int LineIntegration, int ScanInterlacing, enCallType CallType)
        {
            StartEx(Width, Height, Depth, DwellTime * LineIntegration, FrameCount, CallType);
        }

        public void StartAdvanced2(int Width, int Height, int Depth, double DwellTime, int FrameCount, int LineIntegration, int ScanInterlacing, bool DriftCorrected, bool ContinuousScan, enCallType CallType)
        {
            StartAdvanced(Width, Height, Depth, DwellTime, FrameCount, LineIntegration, ScanInterlacing, CallType);
        }

        public void StartAdvanced3(double ScanWidth, double ScanOffsetX, double ScanOffsetY, int ImageWidth, int ImageHeight, int ImageDepth, double DwellTime, int FrameCount, int LineIntegration, int ScanInterlacing, bool DriftCorrected, bool ContinuousScan, enCallType CallType)
        {
            StartAdvanced(ImageWidth, ImageHeight, ImageDepth, DwellTime, FrameCount, LineIntegration, ScanInterlacing, CallType);
        }

        public void StartAdvanced4(double ScanWidth, double ScanOffsetX, double ScanOffsetY, int ImageWidth, int ImageHeight, int ImageDepth, double DwellTime, int FrameCount, bool AverageFrames, int LineIntegration, int ScanInterlacing, bool DriftCorrected, bool ContinuousScan, enCallType CallType)
        {
            StartAdvanced(ImageWidth, ImageHeight, ImageDepth, DwellTime, FrameCount, LineIntegration, ScanInterlacing, CallType);
        }

        private class ScanSettings
        {
            public int Width = 768;
            public int Height = 512;
            public int Depth = 8;
            public double DwellTime = 1e-6;
        }
    }
}
