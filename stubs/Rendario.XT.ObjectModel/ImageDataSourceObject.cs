// Stands in for an image data source of the xT server's object model, the scanning source of a beam: a grab scans
// the specimen at the requested resolution, bit depth and dwell time and reads it through the attached detector.
// The specimen here is a fixed pattern: a square lattice of round particles 10 µm apart (each 0.6 of the pitch wide),
// scanned over the beam's horizontal field width, so a scan at any resolution shows the same field at that scale; a
// particle yields the full signal and the ground between them a fifth of it. The signal that a pixel collects grows with the dwell time (1 - e^(-dwell / 1 µs)); the detector's gain (contrast) and offset (brightness)
// map it to grey levels: grey = offset + 2 * gain * (signal - 0.5), clipped to the bit depth's range. Its image
// source hands out the last scan and a memento of the settings that made it; its grab-frame action is its child.
using System;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using Rendario.XT.Imaging.gen;

namespace Rendario.XT.ObjectModel
{
    public class ImageDataSourceObject : ObjectModelNode, ImageDataSource, ImageSource, CompositeImage
    {
        private const double SignalDwellTime = 1e-6;
        private const double ParticlePitch = 10e-6;
        private readonly ControlItemFloat horizontalFieldWidth;
        private readonly GrabFrameActionObject grabFrame;
        private ScannedImageObject lastImage;
        private double lastDwellTime = SignalDwellTime;

        public ImageDataSourceObject(string name, enDBBeamType beamType, ControlItemFloat horizontalFieldWidth)
            : base(name)
        {
            BeamType = beamType;
            this.horizontalFieldWidth = horizontalFieldWidth;
            grabFrame = Add("GrabFrame", new GrabFrameActionObject(this));
        }

        public enDBBeamType BeamType { get; }

        /// <summary>The width of the scanned field in metres, the beam's horizontal field width.</summary>
        public double FieldOfView => horizontalFieldWidth.Value;

        public enDataSourceState State { get; private set; } = enDataSourceState.enDataSourceState_Stopped;

        public IDetector AttachedDetector { get; private set; }

        public GrabFrameAction GrabFrame => grabFrame;

        public ImageSource ImageSource => this;

        public CompositeImage Image => this;

        public Memento Memento => lastImage?.Memento ?? throw new InvalidOperationException("Nothing has been scanned yet");

        public ILUT LUT => null;

        public MixParameters MixParameters => null;

        public int ObjectID => 0;

        public IFilter Filter => null;

        public IFilter FilterFullFrame => null;

        public IFilter FilterRealTimeMonitor => null;

        public IFilter FilterReducedArea => null;

        public ControlItemFloat Gain => AttachedDetector?.Gain;

        public ControlItemFloat Offset => AttachedDetector?.Offset;

        public void Start()
        {
            State = enDataSourceState.enDataSourceState_Running;
        }

        public void Stop()
        {
            State = enDataSourceState.enDataSourceState_Stopped;
        }

        public void AttachDetector(string DetectorApplication, IDetector Detector)
        {
            AttachedDetector = Detector;
        }

        public int IsDetectorApplicationActive(string DetectorApplication)
        {
            return AttachedDetector != null ? 1 : 0;
        }

        public void AttachImage(ImageSource Image)
        {
            throw new NotSupportedException("The scanning source stand-in shows only its own scans");
        }

        public void RestartFilter()
        {
        }

        public void AttachDetectorConfiguration(string DetectorApplication, IDetectorConfiguration DetectorConfiguration)
        {
            throw new NotSupportedException("The scanning source stand-in mixes no detectors");
        }

        /// <summary>Scans one frame through the attached detector and keeps it as the source's image.</summary>
        public ScannedImageObject Scan(int width, int height, int depth, double dwellTime)
        {
            var detector = AttachedDetector ?? throw new InvalidOperationException("No detector is attached to the image data source");
            double gain = detector.Gain.Value;
            double offset = detector.Offset.Value;
            lastDwellTime = dwellTime;
            double collected = Collected(dwellTime);
            int maxGrey = (1 << depth) - 1;
            double pitches = FieldOfView / ParticlePitch;
            var pixels = new ushort[width * height];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    double signal = Specimen(pitches * x / width, pitches * y / width) * collected;
                    double grey = Math.Max(0, Math.Min(1, offset + 2 * gain * (signal - 0.5)));
                    pixels[y * width + x] = (ushort)Math.Round(grey * maxGrey);
                }
            }

            lastImage = new ScannedImageObject(width, height, depth, pixels, ScanMemento(width, height, dwellTime, detector));
            return lastImage;
        }

        /// <summary>The weakest and strongest signal that a scan at the last dwell time collects.</summary>
        public void SignalRange(out double weakest, out double strongest)
        {
            weakest = 0.2 * Collected(lastDwellTime);
            strongest = Collected(lastDwellTime);
        }

        private static double Collected(double dwellTime)
        {
            return 1 - Math.Exp(-dwellTime / SignalDwellTime);
        }

        /// <summary>The specimen's yield at a point, in particle pitches: 1 on a particle, 0.2 between them.</summary>
        private static double Specimen(double u, double v)
        {
            double du = u - Math.Floor(u) - 0.5;
            double dv = v - Math.Floor(v) - 0.5;
            return du * du + dv * dv < 0.09 ? 1.0 : 0.2;
        }

        private MementoItemObject ScanMemento(int width, int height, double dwellTime, IDetector detector)
        {
            string name = (detector as DetectorObject)?.Name ?? detector.Type.ToString();
            double pixelSize = FieldOfView / width;
            var beam = new MementoItemObject(BeamType == enDBBeamType.dbbtIon ? "IBeam" : "EBeam",
                new MementoItemObject("DwellTime", enMementoItemUnit.kMementoUnitTime, dwellTime),
                new MementoItemObject("Resolution",
                    new MementoItemObject("x", enMementoItemUnit.kMementoUnitInteger, width),
                    new MementoItemObject("y", enMementoItemUnit.kMementoUnitInteger, height)),
                new MementoItemObject("ScanField",
                    new MementoItemObject("Width", enMementoItemUnit.kMementoUnitMeter, FieldOfView),
                    new MementoItemObject("Height", enMementoItemUnit.kMementoUnitMeter, pixelSize * height)),
                new MementoItemObject("PixelSize",
                    new MementoItemObject("Width", enMementoItemUnit.kMementoUnitMeter, pixelSize),
                    new MementoItemObject("Height", enMementoItemUnit.kMementoUnitMeter, pixelSize)));
            var detectors = new MementoItemObject("Detectors",
                new MementoItemObject("Name", enMementoItemUnit.kMementoUnitString, name),
                new MementoItemObject(name,
                    new MementoItemObject("Contrast", enMementoItemUnit.kMementoUnitDouble, detector.Gain.Value * 100),
                    new MementoItemObject("Brightness", enMementoItemUnit.kMementoUnitDouble, detector.Offset.Value * 100),
                    new MementoItemObject("Gain", enMementoItemUnit.kMementoUnitDouble, detector.Gain.Value),
                    new MementoItemObject("Offset", enMementoItemUnit.kMementoUnitDouble, detector.Offset.Value)));
            return new MementoItemObject(string.Empty, beam, detectors);
        }

        PersistableImage IImageSource.GetImageCopy()
        {
            return lastImage ?? throw new InvalidOperationException("Nothing has been scanned yet");
        }

        IImagePipeline IImageSource.GetFilter(ImagePipelineComponent_Type FilterType)
        {
            throw new NotSupportedException("The scanning source stand-in filters no images");
        }

        object ICompositeImage.GetImage(enGetImageValidation validation, int index, double timeout)
        {
            return lastImage ?? throw new System.Runtime.InteropServices.COMException("Nothing has been scanned yet");
        }

        object ICompositeImage.GetPartialImage(ref Rendario.Imaging.gen.tagRECT rect, enGetImageValidation validation, int frameCount, double timeout)
        {
            throw new NotSupportedException("The scanning source stand-in reads no partial images");
        }

        object ICompositeImage.GetRawImage(int index)
        {
            return lastImage;
        }

        void ICompositeImage.GetDescriptor(out Rendario.Imaging.gen.RawImageDescriptor descriptor)
        {
            descriptor = lastImage;
        }

        void ICompositeImage.RegisterClient(object client, int mode)
        {
        }

        void ICompositeImage.UnregisterClient(object client)
        {
        }
    }
}
