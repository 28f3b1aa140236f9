/*
 * Acquires a large scanned image as a series of horizontal stripes, streams each stripe to a raw
 * file and shows a scaled-down preview in a 512×512, 8-bit display image; TRACE is defined so the
 * Trace.WriteLine calls are compiled in. A caller calls InitServerConnection, then DoSnapshot or
 * DoPartialSnapshot, which snap the requested region to the stripe grid, configure the instrument,
 * start the first stripe and block on autoSnapshotEvent until it is signalled or a timeout derived
 * from the dwell time expires. Each stripe scan runs on a thread-pool worker. Image-update
 * callbacks paste the stripe into the display and, at end of frame, hand it to the RawWriter. The
 * PIA stop event then advances to the next stripe, or closes the file and releases PIA control.
 */
#define TRACE

using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Diagnostics;

using System.IO;

using RawImageLib;
using LibCompositeImage;
using LibImagePipeline;
using BigSnapshotCommon;

using Common;
using Common.SAL;
using RIPLLib;

namespace BigSnapshotCommon
{
    public partial class BigSnapshot : IBigSnapshot
    {
        #region Parameters used by the old DLL interface

        /// <summary>
        /// Native fill routine used by ResetRawImage to zero an image buffer. It takes an int
        /// length, so a buffer is cleared only up to int.MaxValue bytes.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "RtlFillMemory")]
        private static extern unsafe void FillMemory(byte* destination, int length, byte fill);

        /// <summary>
        /// Edge length of the square preview image. It is used both for the display descriptor and
        /// as the divisor that sets the preview scale factor.
        /// </summary>
        private int _DisplayImageSize = 512;
        /// <summary>
        /// Stripe height in full-resolution pixels, copied from _activeStripeHeight whenever a
        /// stripe starts. The preview scaling in AsyncCIOnImageUpdate reads it.
        /// </summary>
        private int _DisplayStripe = 512;

        private string objectModelClientDescription = "";

        private ServerConnection _serverConnection;
        private RawWriter _RawWriter;
        private RIPLLib.RIPL _RIPL;
        private HalPiaScanEventClient _HalPiaScanEventClient;
        private CompositeImageEventClient _ciClient;

        private LibCompositeImage.CompositeImage _DisplayCompositeImage;
        private RawImageLib.IRawImage _DisplayImage;

        private RendarioObjectmodelObject _InstrumentServer;
        private xTInstrument.Session _InstrumentSession;
        private bool _toLockInstrument = true;

        private bool _PiaEofEventIsBeforeImageUpdate;
        private int _PiaScanIndex;

        /// <summary>
        /// Set by worker callbacks. For example, AsyncCIOnImageUpdate sets DiskCacheWriteError.
        /// internalDoPartialSnapshot resets it before a run and reads it to choose the exception it
        /// throws.
        /// </summary>
        internal SnapshotErrorCodes _errorCode;

        /// <summary>
        /// Set only when a stripe scan has been started. Image-update events and PIA start/stop
        /// events that arrive while it is false are ignored.
        /// </summary>
        private bool _isStarted;
        /// <summary>
        /// The calling thread of internalDoPartialSnapshot blocks on this event. It is reset before
        /// every run so that an earlier signal cannot end the new wait at once.
        /// </summary>
        private System.Threading.AutoResetEvent autoSnapshotEvent = new System.Threading.AutoResetEvent(false);

        private int _acquisitionIndex;

        // Active unit: the memory size for the snapshot (resolution, detector count);  Stipe: raster size
        private int _activeResolutionX, _activeResolutionY, _activeStripeHeight;

        /// <summary>
        /// Top row, in full-resolution pixels, of the stripe being scanned. It starts at _startY
        /// and grows by _activeStripeHeight on each PIA stop event.
        /// </summary>
        private int _activeImageOffset;
        /// <summary>
        /// Copy of _activeImageOffset, taken at the moment a stripe scan is started.
        /// </summary>
        private int _activeImageOffsetForUpdate;
        /// <summary>
        /// Zero-based index of the current stripe. It drives both the vertical raster offset and
        /// the preview row at which the stripe is pasted.
        /// </summary>
        private int _activeLoop;
        /// <summary>
        /// Number of stripes, _height / _activeStripeHeight. The division is exact because the
        /// height has already been rounded up to a multiple of the stripe height.
        /// </summary>
        private int _requestedLoops;

        // extended compared to the original:
        private int _startX;
        private int _startY;
        private int _width;
        private int _height;
        /// <summary>
        /// Gap between stripes, as a fraction of one pixel of the region's vertical scan range. The
        /// default of 1.0 leaves one pixel-height between stripes, and 0 leaves no gap.
        /// </summary>
        private double _requestedRelativeStripeDistance = 1.0;

        // Active image
        private double _activeDwellTime = 300.0E-9;
        private int _activeBitDepth = 8;

        // To do PIA control
        private bool _IsPiaControlActive;
        /// <summary>
        /// Stop request. StopAtStripeEnd and intAbort set it. The PIA stop handler checks it before
        /// starting another stripe and clears it when the run ends.
        /// </summary>
        private bool _toAbort;
        private IChannelControl ActiveChannelControl;
        private IMdlStatusEventsServer ActiveHalScanControl;
        private HalPIABrickLib.IHalScanDevice03 ActivePiaScanControl;
        /// <summary>
        /// Raster parameters exactly as read from the device, without any change.
        /// </summary>
        private HalPIABrickLib.tagHalImgDevice03RasterParameters
                _originalOriginalRasterParams;
        /// <summary>
        /// Device raster parameters after the alignment and dwell-time corrections from
        /// GetPiaScanParameters. They are the base from which each stripe's parameters are derived.
        /// </summary>
        private HalPIABrickLib.tagHalImgDevice03RasterParameters _originalRasterParams;
        /// <summary>
        /// Per-stripe copy of _originalRasterParams, holding the zoom, offset and acquisition size
        /// that are sent to the device.
        /// </summary>
        private HalPIABrickLib.tagHalImgDevice03RasterParameters _lastRasterParams;
        /// <summary>
        /// Ramp data returned by HalTadControl for the current scan index and dwell time. Its
        /// fields are integers in units of 1/10000 of the range.
        /// </summary>
        private HalAlignmentRasterParameter _RasterAlignmentData;

        // Source, Targets
        private LibCompositeImage.CompositeImage _SourceForImages;
        /// <summary>
        /// Raw image of the server composite image, cached in AsyncCIOnConnect. Its width and
        /// height set the byte count of each write, and it is scaled into the preview.
        /// </summary>
        private RawImageLib.IRawImage2 _SourceImage;
        private RawImageLib.WriteAccessor _SourceAccessor;

        /// <summary>
        /// Read-write clone of the source image. Its pointer is passed to RawWriter.WriteData
        /// together with the source pointer.
        /// </summary>
        private RawImageLib.IRawImage2 _WriterImage;
        private RawImageLib.WriteAccessor _WriterAccessor;

        #endregion
        #region Functions and properties used by the old DLL interface

        /// <summary>
        /// Creates the server connection, the writer, the image-processing object and both event
        /// clients, and creates the preview image if none exists. It then connects. Each failure is
        /// traced and gives false, so the caller only gets true when the connection reports
        /// isConnected.
        /// </summary>
        private bool intInitServerConnection()
        {
            try
            {
                _serverConnection = new ServerConnection();
                _RawWriter = new RawWriter();
                _RIPL = new RIPLClass();
                _HalPiaScanEventClient = new HalPiaScanEventClient(this, 0);
                _ciClient = new CompositeImageEventClient(this, 0);
            }
            catch (System.Exception ex)
            {
                ShowInfo("ERROR connection creation:" + ex.Message);
                return false;
            }

            // The preview image is created only once and is reused across reconnects.
            if (_DisplayCompositeImage == null) // Shall we create the image
            {
                if (!CreateRawImage())
                {
                    ShowInfo("Problem creating raw image.");
                    return false;
                }
            }

            try
            {
                // Connect can fail in two ways, by throwing or by returning with isConnected
                // false. Both cases are handled as "no server" and give false.
                _serverConnection.Connect("");
                if (!_serverConnection.isConnected)
                {
                    ShowInfo("No server -> no functionality");
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                ShowInfo("No server -> no functionality" + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the preview as one 512×512 channel with 8 bits per pixel, a step of 1 along x
        /// and a step of _DisplayImageSize along y. Each row is therefore exactly _DisplayImageSize
        /// bytes, which ImagePaste and ResetRawImage rely on.
        /// </summary>
        private void SetDisplayDescriptorToCI(LibCompositeImage.CompositeImage ci)
        {
            RawImageLib.RawImageDescriptor descrDisplay = new RawImageLib.RawImageDescriptorClass();
            descrDisplay.Channels = 1;
            descrDisplay.Height = _DisplayImageSize;
            descrDisplay.Width = _DisplayImageSize;

            descrDisplay.set_Encoding(0, RawImageEncoding.reGreyBE_u); // 8 bit display
            descrDisplay.set_Offset(0, 0);
            descrDisplay.set_Stride_x(0, 1);
            descrDisplay.set_Stride_y(0, _DisplayImageSize);
            descrDisplay.set_Bits(0, 8);


            ci.SetDescriptor(descrDisplay, 1);
        }

        /// <summary>
        /// Builds the preview composite image and caches its first raw image in _DisplayImage. Any
        /// exception becomes a false result.
        /// </summary>
        private bool CreateRawImage()
        {
            try
            {
                _DisplayCompositeImage = new CompositeImageClass();
                SetDisplayDescriptorToCI(_DisplayCompositeImage);
                _DisplayImage = _DisplayCompositeImage.GetRawImage(0);
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Releases PIA control first and then logs out of the session. Each step is in its own try
        /// block, so a failure in the first step still lets the logout run. GC.Collect afterwards
        /// pushes the release of dropped COM wrappers.
        /// </summary>
        private void intReleaseServerConnection()
        {
            try
            {
                ReleasePiaControl();
            }

            catch (System.Exception ex)
            {
                ShowInfo("Problem releasing the server connection:" + ex.Message);
            }
            try
            {
                if (_InstrumentSession != null)
                {
                    _InstrumentSession.Logout();
                    _InstrumentServer = null;
                }
            }
            catch (System.Exception ex)
            {
                ShowInfo("Problem logging out from the server:" + ex.Message);
            }
            System.GC.Collect();
        }

        /// <summary>
        /// Writes a trace line and swallows any exception, so logging can never break an
        /// acquisition callback.
        /// </summary>
        private void ShowInfo(string info)
        {
            try
            {
                System.Diagnostics.Trace.WriteLine(info);
            }
            catch { }
        }

        private double StripeDistance
        {
            get { return _requestedRelativeStripeDistance; }
            set { _requestedRelativeStripeDistance = value; }
        }

        private bool IsPiaEofBeforeImageUpdate
        {
            get { return _PiaEofEventIsBeforeImageUpdate; }
            set { _PiaEofEventIsBeforeImageUpdate = value; }
        }

        private int PiaScanIndex
        {
            get { return _PiaScanIndex; }
            set { _PiaScanIndex = value; }
        }

        #endregion
        #region Functions exported for the subsystem

        /// <summary>
        /// Uses the given object-model server when one is supplied. Otherwise it creates its own
        /// server object and logs into Service.Session under fixed client and user names. In both
        /// cases the client description is stored for LockInstrument, and the result is that of
        /// intInitServerConnection.
        /// </summary>
        public bool InitServerConnection(RendarioObjectmodelObject instrumentServer, 
            string clientDescription, 
            string ServerID)
        {
            if (instrumentServer != null)
            {
                _InstrumentServer = instrumentServer;
                _InstrumentSession = null;
                _toLockInstrument = true;
            }
            else
            {
                // If we do not have a server object/session, (most likely DLL is called by an external client)
                // we create our own:
                string clientName = "AutoLib";
                string userName = "AutoLib";
                // No lock!
                _InstrumentServer = new RendarioObjectmodelObjectClass();
                ((xTInstrument.Session)
                    _InstrumentServer.GetObject("Service.Session")).Login(clientName, userName);
            }
            _toLockInstrument = false;
            objectModelClientDescription = clientDescription;

            return intInitServerConnection();
        }

        // Release xT connection
        public void ReleaseServerConnection()
        {
            intReleaseServerConnection();
        }

        // Lock xT for long operation
        public bool DoSnapshot(
            int ResolutionX,
            int ResolutionY,
            int BitDepth,
            double DwellTime,
            int DatasourceIndex,
            int lineIntegration,
            int scanInterlacing,
            string FileName)
        {
            // Takes a full-frame snapshot. The region is (0, 0, ResolutionX, ResolutionY), so the
            // snapping step keeps the whole frame.
            return internalDoPartialSnapshot(
                ResolutionX,
                ResolutionY,
                BitDepth,
                DwellTime,
                DatasourceIndex,
                FileName,
                0,
                0,
                ResolutionX,
                ResolutionY);
        }

        // Lock xT for long operation
        public bool DoPartialSnapshot(
            int ResolutionX,
            int ResolutionY,
            int BitDepth,
            double DwellTime,
            int DatasourceIndex,
            string FileName,
            int x0, int y0,
            int width, int height,
            int lineIntegration = 1)
        {
            // Takes a snapshot of a region. The region is widened to the stripe grid before
            // scanning, and GetActualPartialSnapshotSize reports the region that will really be
            // stored.
            return internalDoPartialSnapshot(ResolutionX, ResolutionY, BitDepth, DwellTime, DatasourceIndex, FileName, x0, y0, width, height);
        }

        /// <summary>
        /// Synchronous driver for one snapshot. It prepares the filters and the resolution format,
        /// checks the parameters and the free disk space, snaps the region to the stripe grid, and
        /// starts the asynchronous stripe sequence. It then waits on autoSnapshotEvent with a
        /// timeout. On success it returns true. A timeout or any other failure raises an exception,
        /// which is rewrapped according to _errorCode.
        /// </summary>
        public bool internalDoPartialSnapshot(
            int ResolutionX,
            int ResolutionY,
            int BitDepth,
            double DwellTime,
            int DatasourceIndex,
            string FileName,
            int x0, int y0,
            int width, int height)
        {
            double TimeSpent = 0;

            // switch the filters of the data sources to live imaging
            for (int dataSourceNumber = 1; dataSourceNumber <= 4; dataSourceNumber++)
            {
                // Switches the filter of each of data sources 1 to 4 to live filtering, but only
                // where the filter reports itself as controllable.
                xTInstrument.IFilter filter = (xTInstrument.IFilter)_InstrumentServer.GetObject(
                    String.Format("Instrument.DataSources.DataSource{0}.Filter", dataSourceNumber));
                if (filter.Controllable != 0)
                {
                    filter.Type = xTInstrument.enFilterType.enFilterTypeLive;
                }
            }

            xTInstrument.IScanning scan;
            scan = (xTInstrument.IScanning)_InstrumentServer.GetObject("Instrument.Beams.ElectronBeam.Scanning");
            int Xres, Yres, FormatDescriptor;
            Xres = 0;
            Yres = 0;
            FormatDescriptor = 0;
            // Reads the current scan resolution and re-applies the same X and Y with format
            // descriptor 8 whenever the reported descriptor differs.
            scan.GetResolution(out Xres, out Yres, out FormatDescriptor);
            if (FormatDescriptor != 8)
            {
                scan.SetResolution(Xres, Yres, 8);
            }

            // GetStripeHeight runs before the equality check, so an unsupported ResolutionX throws
            // its own ArgumentException even when X and Y differ.
            int intStripeHeight = GetStripeHeight(ResolutionX);
            if (ResolutionX != ResolutionY)
            {
                throw new ArgumentException("Horizontal and Vertical resolution has to be the same.", "ResolutionY");
            }

            // The drive root is built from the first character of the full file path. The required
            // space is estimated as 1.5 bytes per pixel of the requested, not yet snapped, region.
            DriveInfo di = new DriveInfo(Path.GetFullPath(FileName)[0].ToString() + ":\\");
            // Example: a 4096×4096 region needs 4096*4096*1.5 = 25,165,824 bytes of free space.
            long SpaceRequired = (long)((long)width * height * 1.5);
            if (di.AvailableFreeSpace < SpaceRequired)
            {
                Trace.WriteLine("The available disk space is not enough for the requested snapshot.");
                throw new ApplicationException("The available disk space is not enough for the requested snapshot.");
            }


            int tmp_x = x0;
            int tmp_y = y0;
            int tmp_w = width;
            int tmp_h = height;
            // Works on copies so that the caller's arguments stay unchanged. The snapped values in
            // tmp_* are what StartPartial and the timeout use.
            internalGetTargetPartialSnapshotSize(ResolutionX, ResolutionY, ref tmp_x, ref tmp_y, ref tmp_w, ref tmp_h);
            _errorCode = SnapshotErrorCodes.NoError;
            autoSnapshotEvent.Reset();

            _errorCode = SnapshotErrorCodes.NoError;
            autoSnapshotEvent.Reset();
            try
            {
                if (_toLockInstrument)
                {
                    ((xTInstrument.Session)_InstrumentServer.GetObject("Service.Session")).LockInstrument(objectModelClientDescription);
                }

                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();

                // StartPartial only prepares and queues the first stripe and then returns. The
                // rest of the scan and the writing happen on callback threads until
                // autoSnapshotEvent is signalled.
                StartPartial(
                    ResolutionX,
                    ResolutionY,
                    intStripeHeight,
                    BitDepth,
                    DwellTime,
                    DatasourceIndex,
                    FileName,
                    tmp_x, tmp_y,
                    (tmp_w),
                    (tmp_h));
                // Expected pure scan time in seconds for the snapped region. If DwellTime is below
                // 20 ns, _activeDwellTime is used instead, with the value it holds after
                // StartPartial.
                double GivenTime = (double)tmp_w * (double)tmp_h * (DwellTime);

                if (DwellTime < 2.0E-08)
                {
                    GivenTime = (double)tmp_w * (double)tmp_h * (_activeDwellTime);
                }

                // Example: a 4096×4096 region at 1 µs gives GivenTime ≈ 16.78 s, so TimeoutSeconds
                // = (int)(167.8 + 60) = 227.
                int TimeoutSeconds = (int)(10.0 * GivenTime + 60.0); // With scan, save and transfer overhead
                // The timeout is split into minutes and seconds for the TimeSpan. For example, 227
                // s gives (0, 3, 47). If the wait ends without a signal, the unlock and timing
                // steps run and an exception is thrown.
                if (!autoSnapshotEvent.WaitOne(new TimeSpan(0, TimeoutSeconds / 60, TimeoutSeconds % 60), false))
                {
                    if (_toLockInstrument)
                    {
                        ((xTInstrument.Session)_InstrumentServer.GetObject("Service.Session")).UnlockInstrument();
                    }
                    TimeSpent = stopWatch.ElapsedMilliseconds;
                    TimeSpent /= 1000;

                    string info = String.Format("snapshotTime = {0} s, timeout = {1} s, Actual Time = {2} s (Too Long!), Dwell = {3} s, _activeDwellTime = {4} s, intWidth = {5}, intHeight = {6}",
                        GivenTime, TimeoutSeconds, TimeSpent, DwellTime, _activeDwellTime, tmp_w, tmp_h);

                    System.Diagnostics.Trace.WriteLine(info);
                    throw new ApplicationException(
                        "DoSnapshot function returns with a Timeout. The snapshot data is not trusted.  " + info);
                }
                TimeSpent = stopWatch.ElapsedMilliseconds;
                TimeSpent /= 1000;
                System.Diagnostics.Trace.WriteLine(String.Format("snapshotTime = {0} s, timeout = {1} s, Actual Time = {2} s", GivenTime, TimeoutSeconds, TimeSpent));
                System.GC.Collect();

                if (_toLockInstrument)
                {
                    ((xTInstrument.Session)_InstrumentServer.GetObject("Service.Session")).UnlockInstrument();
                }
            }
            catch (Exception x)
            {
                if (_toLockInstrument)
                {
                    ((xTInstrument.Session)_InstrumentServer.GetObject("Service.Session")).LockInstrument(objectModelClientDescription);
                }
                // Exceptions are wrapped with a disk-related message only when a callback has
                // recorded a disk error. Otherwise the original exception is rethrown, and
                // `throw;` keeps its stack trace.
                switch (_errorCode)
                {
                    case SnapshotErrorCodes.DiskWriteError:
                        throw new ApplicationException("Disk write error (hardware failure or not enough disk space).", x);
                    case SnapshotErrorCodes.DiskCacheWriteError:
                        throw new ApplicationException("Disk cache write error (not enough memory or hardware failure or not enough disk space).", x);
                    default:
                        throw;
                }
            }
            return true;
        }

        public void GetActualPartialSnapshotSize(int ResolutionX, int ResolutionY, ref int x0, ref int y0, ref int width, ref int height)
        {
            internalGetTargetPartialSnapshotSize(ResolutionX, ResolutionY, ref x0, ref y0, ref width, ref height);
        }

        /// <summary>
        /// Widens a requested region to whole stripe-height blocks and keeps it inside the frame.
        /// Example at 4096 (stripe 2048) with y0 = 3000 and height = 1500: startY = 2048 and height
        /// = 2452, which rounds up to 4096. Since 2048 + 4096 &gt; 4096, startY is moved to 0. The
        /// result is rows 0–4096.
        /// </summary>
        public void internalGetTargetPartialSnapshotSize(int ResolutionX, int ResolutionY, ref int x0, ref int y0, ref int width, ref int height)
        {
            int strHeight = GetStripeHeight(ResolutionX);
            if (ResolutionX != ResolutionY)
            {
                throw new ArgumentException("Horizontal and Vertical resolution has to be the same.", "ResolutionY");
            }

            int intStartY = 0;
            int intStartX = 0;
            int intHeight = 0;
            int intWidth = 0;
            // A width smaller than the frame is snapped to the grid. The left edge moves down to a
            // multiple of the stripe height, and the width grows by the amount the edge moved, so
            // the requested right edge is still covered. For example, x0 = 100, width = 1000 and
            // stripe 2048 give startX = 0 and width = 1100.
            if (width < ResolutionX)
            {
                intStartX = (x0 / strHeight) * strHeight;
                intWidth = width + x0 - intStartX;
            }
            else
            {
                intStartX = 0;
                intWidth = ResolutionX;
            }
            if (height < ResolutionY)
            {
                intStartY = (y0 / strHeight) * strHeight;
                intHeight = height + y0 - intStartY;
            }
            else
            {
                intStartY = 0;
                intHeight = ResolutionY;
            }



            // Both sizes are rounded up to the next multiple of the stripe height. For example,
            // 1100 with stripe 2048 becomes 2048. The vertical rounding is what lets StartPartial
            // divide the height into a whole number of stripes.
            if ((intHeight % strHeight) != 0) intHeight = (1 + (intHeight / strHeight)) * strHeight;
            if ((intWidth % strHeight) != 0) intWidth = (1 + (intWidth / strHeight)) * strHeight;

            for (int intTemp = intWidth; intTemp < intHeight; intTemp *= 2)
            {
                strHeight *= 2;
            }

            // If rounding pushed the region past the frame edge, the start is moved back so that
            // the region ends at the edge. The size is kept, and the shift is traced.
            if (intStartX + intWidth > ResolutionX)
            {
                intStartX = ResolutionX - intWidth;
                System.Diagnostics.Trace.WriteLine(
                    "Wrong horizontal reduced area params" + intStartX.ToString() + "/" + intWidth.ToString());
            }
            if (intStartY + intHeight > ResolutionY)
            {
                intStartY = ResolutionY - intHeight;
                System.Diagnostics.Trace.WriteLine(
                     "Wrong vertical reduced area params" + intStartY.ToString() + "/" + intHeight.ToString());
            }

            x0 = intStartX;
            y0 = intStartY;
            width = intWidth;
            height = intHeight;
        }

        /// <summary>
        /// Maps each supported square resolution to the stripe height it is scanned in. Any other
        /// value throws. For example, 8192 uses stripe 1024, so a full frame takes 8 stripes; 65536
        /// uses 128, which gives 512 stripes.
        /// </summary>
        private static int GetStripeHeight(int resolutionX)
        {
            int strHeight;
            switch (resolutionX)
            {
                case 512:
                    strHeight = 512;
                    break;
                case 1024:
                    strHeight = 1024;
                    break;
                case 2048:
                    strHeight = 2048;
                    break;
                case 4096:
                    strHeight = 2048;
                    break;
                case 8192:
                    strHeight = 1024;
                    break;
                case 12288:
                    strHeight = 1024;
                    break;
                case 16384:
                    strHeight = 512;
                    break;
                case 24576:
                    strHeight = 512;
                    break;
                case 32768:
                    strHeight = 256;
                    break;
                case 49152:
                    strHeight = 256;
                    break;
                case 65536:
                    strHeight = 128;
                    break;
                default: throw new System.ArgumentException("Horizontal resolution " + resolutionX.ToString() + " is not yet supported.", "resolutionX");
            }
            return strHeight;
        }

        // Abort current operation
        public bool Abort()
        {
            // True when the abort was issued, that is, when the server connection is up.
            return intAbort() > 0;
        }

        public void StopAtEndOfStripe()
        {
            StopAtStripeEnd();
        }

        // Stop at the end of the current stripe
        private void StopAtStripeEnd()
        {
            // Only raises the stop flag. The stripe in progress finishes, and the PIA stop handler
            // then ends the run instead of starting the next stripe.
            if (!_serverConnection.isConnected)
            {
                return;
            }

            _toAbort = true;
        }

        // Abort current operation
        private int intAbort()
        {
            // Sets the stop flag and, if a scan device is active, switches it to Off so that the
            // current stripe ends at once. Returns 0 without doing anything when there is no
            // connection.
            if (!_serverConnection.isConnected)
            {
                return 0;
            }

            _toAbort = true;
            if (ActivePiaScanControl != null) // Let us abort a scan
            {
                ActivePiaScanControl.SetStatus(HalPIABrickLib.tagHalImgDevice03Status.tagHalImgBrickStatus_Off);
            }
            return 1;
        }

        // Prepares the system for imaging and then starts it
        private bool StartPartial(
            int Xres,
            int Yres,
            int StripeHeight,
            int BitDepth,
            double DwellTime,
            int DatasourceIndex,
            string FileName,

            int x0,
            int y0,
            int width,
            int height)
        {
            // These fields are shared with the stripe worker and the event callbacks. They must
            // all be set before InitiateScan queues the first stripe.
            _activeResolutionX = Xres;
            _activeResolutionY = Yres;
            _activeStripeHeight = StripeHeight;
            _activeBitDepth = BitDepth;
            _activeDwellTime = DwellTime;

            _startX = x0;
            _startY = y0;
            _width = width;
            _height = height;

            // Example: a snapped height of 4096 with stripe 2048 gives 2 stripes.
            _requestedLoops = _height / _activeStripeHeight;

            _acquisitionIndex = DatasourceIndex;
            _PiaScanIndex = 0;
            // Data source indices above 4 select PIA scan index 1, and all others select 0. The
            // index is later passed to GetRasterRampData and SetAcquisitionActiveScanIndex.
            if (DatasourceIndex > 4)
            {
                _PiaScanIndex = 1;
            }

            _activeImageOffset = _startY;
            _activeImageOffsetForUpdate = _startY;
            _activeLoop = 0;

            // Waits for any earlier asynchronous write to finish before a new file is opened on
            // the same writer.
            _RawWriter.WaitForWriting();
            ShowInfo(String.Format("BigSnapshot::Start: After _RawWriter.WaitForWriting();"));
            _RawWriter.OpenFile(FileName);
            // The file is left open across stripes. It is closed explicitly in AsyncUpdatePiaEvent
            // after the last stripe or on a stop.
            _RawWriter._AutoCloseFile = false;
            _RawWriter.SnapshotObject = this;

            _toAbort = false;
            // PIA control must be held before any raster parameters are set, so failing to get it
            // ends the snapshot before a scan starts.
            if (!GetPiaControl())
            {
                throw new System.ApplicationException("It is not possible to get the PIA control");
            }

            InitiateScan();
            return true;
        }

        // Resets the supplied raw image buffer
        private unsafe void ResetRawImage(RawImageLib.IRawImage DstRi)
        {
            ShowInfo(String.Format("BigSnapshot::ResetRawImage: Entry into ResetRawImage"));

            try
            {
                // Zeroes the first channel of an image through its write accessor. Width × Height
                // bytes are cleared, which assumes one byte per pixel and rows without padding. A
                // null pointer or any exception leaves the image unchanged and is only traced.
                RawImageLib.WriteAccessor accDst = DstRi.GetWriteAccess();
                ShowInfo(String.Format("BigSnapshot::ResetRawImage: After WriteAccessor accDst = DstRi.GetWriteAccess();"));

                byte* ptrDst = (byte*)accDst.Ptr(0);
                ShowInfo(String.Format("BigSnapshot::ResetRawImage: After byte* ptrDst = (byte*)accDst.Ptr(0):{0};", (int)ptrDst));

                if ((int)ptrDst == 0)
                {
                    ShowInfo(String.Format("BigSnapshot::ResetRawImage: ptrDst = null, exiting."));
                    return;
                }
                long length = (long)(DstRi.Descriptor.Width * DstRi.Descriptor.Height);

                ShowInfo(String.Format("BigSnapshot::ResetRawImage: After long length = DstRi.Descriptor.Width * DstRi.Descriptor.Height;"));

                FillMemory(ptrDst, (int)length, 0);
                // Keeps the accessor reachable until after the fill, so the buffer behind ptrDst
                // stays valid while native code writes to it.
                System.GC.KeepAlive(accDst);

                ShowInfo(String.Format("BigSnapshot::ResetRawImage: After for (int i = 0; i < length; i++) ptrDst[i] = 0;"));
            }
            catch (System.Exception ex)
            {
                ShowInfo("Caught an exception inside ResetRawImage()." + ex.Message);
            }
        }

        // Resets the acquisition buffer
        private void ResetAcquisitionBuffer()
        {
            try
            {
                ShowInfo(String.Format("BigSnapshot::ResetAcquisitionBuffer: Entry into ResetAcquisitionBuffer"));

                // Clears the acquisition image of the first pipeline source before each stripe.
                // Failures are traced, and the scan still goes ahead.
                IImagePipeline pipe = ActiveChannelControl.GetSource(0);
                ShowInfo(String.Format("BigSnapshot::ResetAcquisitionBuffer: After IImagePipeline pipe = ActiveChannelControl.GetSource(0);"));

                LibCompositeImage.CompositeImage ci = pipe.GetCompositeImage();
                ShowInfo(String.Format("BigSnapshot::ResetAcquisitionBuffer: After CompositeImage ci = pipe.GetCompositeImage();"));

                ResetRawImage(ci.GetRawImage(0));
                ShowInfo(String.Format("BigSnapshot::ResetAcquisitionBuffer: After ResetRawImage(ci.GetRawImage(0));"));
            }
            catch (System.Exception ex)
            {
                ShowInfo("Caught an exception inside ResetAcquisitionBuffer(): " + ex.Message);
            }
        }

        // Resets the display buffer
        private void ResetDisplayBuffer()
        {
            try
            {
                // Clears the preview and then invalidates the whole 512×512 rectangle, so that
                // clients redraw a blank image.
                RawImageLib.IRawImage ri = _DisplayCompositeImage.GetRawImage(0);
                ResetRawImage(ri);

                RawImageLib.tagRECT r;
                r.left = 0;
                r.top = 0;
                r.right = ri.Descriptor.Width;
                r.bottom = ri.Descriptor.Height;

                _DisplayCompositeImage.InvalidateClients(ref r, 0, 0, 0.0, 0);
            }
            catch (System.Exception ex)
            {
                ShowInfo("Caught an exception inside ResetDisplayBuffer(): " + ex.Message);
            }
        }

        private delegate void FunctionNoParamsDelegate();

        internal void AsyncReleasePiaControl()
        {
            // Runs ReleasePiaControl on a thread-pool thread, so the image-update callback that
            // calls this does not block on the release.
            FunctionNoParamsDelegate worker = new FunctionNoParamsDelegate(ReleasePiaControl);
            worker.BeginInvoke(null, null);
        }

        private void GetPiaScanParameters()
        {
            // Reads the device raster parameters twice. One copy is kept untouched, and the other
            // becomes the corrected base used for every stripe.
            ActivePiaScanControl.GetRasterParameters(ref _originalOriginalRasterParams);
            ActivePiaScanControl.GetRasterParameters(ref _originalRasterParams);

            int analogueChannelnr = 4;
            // A requested dwell below 20 ns is taken to mean "use the device value" and is
            // replaced by it. Otherwise the requested dwell is written into the base parameters.
            if (_activeDwellTime < 20.0E-09)
            {
                _activeDwellTime = _originalRasterParams.dDwellTime;
            }
            else
            {
                _originalRasterParams.dDwellTime = _activeDwellTime;
            }


            // The dwell time is passed in whole nanoseconds. For example, 300 ns gives 300.
            _RasterAlignmentData = _serverConnection.HalTadControl.GetRasterRampData(
                    _PiaScanIndex,
                    analogueChannelnr, // 5 is great for IR
                    (int)(_activeDwellTime * 1000000000.0),
                    2 + 4);

            double temp_offset;
            double temp_active_range;
            temp_active_range = 10000.0 - (double)_RasterAlignmentData.nActiveRangeX;
            temp_active_range /= 10000.0;
            // The horizontal range shrinks by the ramp's inactive share. For example,
            // nActiveRangeX = 500 gives dActiveRangeX = 1 − 0.05 = 0.95 and dOffsetX =
            // nOffsetX/10000.
            _originalRasterParams.ScanCompensation.dActiveRangeX = 1.0 - (double)(_RasterAlignmentData.nActiveRangeX) / 10000.0;
            temp_offset = (double)(_RasterAlignmentData.nOffsetX) / 10000.0;
            _originalRasterParams.ScanCompensation.dOffsetX = temp_offset;

            temp_active_range = 10000.0 - (double)_RasterAlignmentData.nActiveRangeY;
            temp_active_range /= 10000.0;
            // The vertical range is first reduced like X and then scaled by 0.86328125. Half of
            // the removed amount is added to the offset, so the shorter range stays centred.
            // Example with nActiveRangeY = 0: range 0.86328125, and the offset is nOffsetY/10000 +
            // 0.068359375.
            double VerticalScaleCorrection = (1.0 - (double)_RasterAlignmentData.nActiveRangeY / 10000.0);
            temp_offset = 0.86328125 * VerticalScaleCorrection; // 2048.0 / 2372.0 (2048/2320=0.882758620689655 but Windows Server lost 16 px by itself)
            double tempDifference = (VerticalScaleCorrection - temp_offset) / 2.0;
            _originalRasterParams.ScanCompensation.dActiveRangeY = 0.86328125 * VerticalScaleCorrection; 
            temp_offset = (double)(_RasterAlignmentData.nOffsetY) / 10000.0 + tempDifference;
            _originalRasterParams.ScanCompensation.dOffsetY = temp_offset;
            // Pre-scan, sync, flyback and acquisition-wait points are copied directly from the
            // ramp data.
            _originalRasterParams.pointPreScan.x = _RasterAlignmentData.nPreScanX;
            _originalRasterParams.pointPreScan.y = _RasterAlignmentData.nPreScanY;
            _originalRasterParams.pointScanSync.x = _RasterAlignmentData.nSyncScanX;
            _originalRasterParams.pointScanSync.y = _RasterAlignmentData.nSyncScanY;
            _originalRasterParams.pointScanFlyback.x = _RasterAlignmentData.nFlybackScanX;
            _originalRasterParams.pointScanFlyback.y = _RasterAlignmentData.nFlybackScanY;
            _originalRasterParams.pointAcqWaitTime.x = _RasterAlignmentData.nAcquisitionWaitTimeX;
            _originalRasterParams.pointAcqWaitTime.y = _RasterAlignmentData.nAcquisitionWaitTimeY;
        }

        // Loads and optionally modifies the raster parameters for each and after each stripe
        // then initiates the current stripe scan
        // Synchronous
        private delegate void InitiateScanDelegate();

        private bool InitiateScan()
        {

            // Does nothing and returns false once all requested stripes have been started. For
            // example, with 2 stripes it refuses when _activeLoop is 2. On false, the PIA stop
            // handler closes the file.
            if (_activeLoop + 1 > _requestedLoops)
            {
                ShowInfo("NO START");
                // Closing and saving the image
                return false;
            }

            // The stripe is configured and started on a thread-pool thread. The PIA event thread
            // that calls this therefore returns at once.
            InitiateScanDelegate worker = new InitiateScanDelegate(AsyncInitiateScan);
            worker.BeginInvoke(null, null);

            return true;
        }

        // Initiates a scan - worker function
        private void AsyncInitiateScan()
        {
            ShowInfo(String.Format("AsyncInitiateScan enter {0}/{1}", _activeLoop + 1, _requestedLoops));
            // not good neither if the imaging area is ROI
            ResetAcquisitionBuffer();

            try
            {
                double yStart = (double)_activeImageOffset / (double)_activeResolutionY;
                double yStop = (double)(_activeImageOffset + _activeStripeHeight) / (double)_activeResolutionY;
                // Each stripe starts from the corrected base parameters, so changes made for
                // earlier stripes do not build up.
                _lastRasterParams = _originalRasterParams;

                // we do a stripe, so we need to cheat the parameters in order to "zoom in" to the stripe
                double di_temp;
                double dofs_temp;

                // The horizontal values are overwritten at once. The vertical zoom below starts
                // from the vertical range and offset.
                di_temp = _originalRasterParams.ScanCompensation.dActiveRangeX;
                dofs_temp = _originalRasterParams.ScanCompensation.dOffsetX;
                di_temp = _originalRasterParams.ScanCompensation.dActiveRangeY;
                // Vertical zoom. Example: frame 4096, stripe 2048, region rows 0–4096 and base
                // range R. Then di = R, distance = R/4096, newheight = (R − R/4096)/2, and stripe
                // k starts at offset O + k·(newheight + distance).
                dofs_temp = _originalRasterParams.ScanCompensation.dOffsetY;
              
                // apply the lower pixel bound
                dofs_temp += (double)_startY * di_temp / _activeResolutionY;

                // account the height in case of partial imaging
                di_temp *= (double)_height / _activeResolutionY;

                // calculate the distance between stripes 0 for no gaps
                double distance = di_temp * _requestedRelativeStripeDistance / _activeResolutionY;
                // and apply it
                double newheight = (di_temp - (_requestedLoops - 1) * distance) / (_requestedLoops);

                // The vertical pre-scan and acquisition wait are set to zero, so each stripe
                // begins acquiring on its first line.
                _lastRasterParams.pointAcqWaitTime.y = 0;
                _lastRasterParams.pointPreScan.y = 0;

                // Apply the scaling up
                _lastRasterParams.ScanCompensation.dActiveRangeY = newheight;
                // apply our offset & the stripe hight + gap
                _lastRasterParams.ScanCompensation.dOffsetY = dofs_temp + _activeLoop * (newheight + distance);

                // stripe stuff
                _DisplayStripe = _activeStripeHeight;

                // The device acquires a single frame of the region's width by one stripe height.
                // Each end-of-frame event is therefore one complete stripe.
                _lastRasterParams.pointAcqResolution.x = _width;
                _lastRasterParams.pointAcqResolution.y = _activeStripeHeight;

                _lastRasterParams.rectAcqReducedArea.right = _width;
                _lastRasterParams.rectAcqReducedArea.bottom = _activeStripeHeight;

                _lastRasterParams.nBuffersCount = 1;

                // horizontal zoom for partial imaging
                di_temp = _originalRasterParams.ScanCompensation.dActiveRangeX;
                // Horizontal zoom. Example: frame 4096, startX 2048, width 2048 and base range
                // 0.95 with offset O give offset O + 0.475 and range 0.475, the right half.
                dofs_temp = _originalRasterParams.ScanCompensation.dOffsetX;
                // apply the left bound
                dofs_temp += (double)_startX * di_temp / _activeResolutionX;
                // and then the width
                di_temp *= (double)_width / _activeResolutionX;
                _lastRasterParams.ScanCompensation.dActiveRangeX = di_temp;
                _lastRasterParams.ScanCompensation.dOffsetX = dofs_temp;

                // The raster parameters and the repeat count of 1 are set before the device is
                // switched to Preview. The stripe is therefore scanned with the new geometry and
                // exactly once.
                ActivePiaScanControl.SetRasterParameters(_lastRasterParams);
                ActivePiaScanControl.SetRasterRepeatNumber(1); // this may be nice in non-TAD world, but not here

                _serverConnection.PiaDevice.SetAcquisitionActiveScanIndex( _PiaScanIndex );
                // Starts the scan
                ActivePiaScanControl.SetStatus(HalPIABrickLib.tagHalImgDevice03Status.tagHalImgBrickStatus_Preview);
                _activeImageOffsetForUpdate = _activeImageOffset;
                // Setting this only after the scan is running lets the image and stop events be
                // processed from now on.
                _isStarted = true;
            }
            catch (System.Exception xpt)
            {
                // Any failure is rethrown on the worker thread with the original exception as
                // inner. It does not reach the caller waiting in internalDoPartialSnapshot.
                throw new System.ApplicationException("AsyncInitiateScan exception; Maybe some parameters are wrong.", xpt);
            }
        }

        // Called through the PIA event interface to update the GUI - Synchronous
        private delegate void UpdatePiaEventDelegate(int sourceId, int eventId, int data);

        /// <summary>
        /// PIA events are ignored unless PIA control is active. Otherwise they are processed
        /// asynchronously on the thread pool, so the event source is not blocked.
        /// </summary>
        internal void UpdatePiaEvent(int sourceId, int eventId, int data)
        {
            if (!_IsPiaControlActive)
            {
                return;
            }

            UpdatePiaEventDelegate worker = new UpdatePiaEventDelegate(AsyncUpdatePiaEvent);
            worker.BeginInvoke(sourceId, eventId, data, null, null);
        }

        // Called through the PIA event interface to update the GUI - worker function
        private void AsyncUpdatePiaEvent(int sourceId, int eventId, int data)
        {
            // Before a stripe has started, start and stop events are only traced and have no
            // effect on the stripe sequence.
            if (!_isStarted)
            // if either not started, or abort has been called
            {
                if (sourceId == 3)
                {
                    ShowInfo("PIA started");
                    // Start event is meaningless here
                }
                if (sourceId == 1)
                {
                    ShowInfo("PIA stopped");

                    // Stop event is not of our insterest here
                }
                return;
            }
            if (sourceId == 3)
            {
                ShowInfo("PIA started " + (_activeLoop + 1).ToString() + "/" + _requestedLoops.ToString());
                // Start event. Is meaningless here.
            }

            // Source 1 is the stop event of a finished stripe. It advances to the next stripe
            // position and decides whether to continue or to finish. Only sourceId is examined,
            // and eventId and data are not used.
            if (sourceId == 1)
            {
                // scheme: stepping + (1st line garbage) + acqstart/acqstop stop event.
                _activeImageOffset += _activeStripeHeight;

                _activeLoop++;

                // Stop event. If we are still supposed to continue stripe scanning
                if (_activeImageOffset < _startY + _height && !_toAbort)
                {
                    ShowInfo("PIA-stop event - to continue");
                    // A false result here means that every requested stripe has been started. The
                    // run then ends in the same way as on a stop request: the file is closed and
                    // PIA control is released.
                    if (InitiateScan())
                    {
                        return;
                    }
                    ShowInfo("PIA-stop event - to stop");
                    _toAbort = false;
                    _RawWriter.CloseFile();
                    ReleasePiaControl();

                }
                else
                {
                    ShowInfo("PIA-stop event - to stop");
                    _toAbort = false;

                    _RawWriter.CloseFile();
                    ReleasePiaControl();
                }
            }
        }

        // Called by CI event on connect to the server CI - worker function
        private delegate void UpdateCIOnConnectDelegate(LibCompositeImage.CompositeImage Server, int ConnectionID);
        /// <summary>
        /// Invoke runs the handler synchronously on the event thread. The cached image and pointers
        /// are therefore set before this call returns.
        /// </summary>
        internal void UpdateCIOnConnect(LibCompositeImage.CompositeImage Server, int ConnectionID)
        {
            UpdateCIOnConnectDelegate worker = new UpdateCIOnConnectDelegate(AsyncCIOnConnect);
            worker.Invoke(Server, ConnectionID);

        }

        // Called by CI event on disconnect from the server CI - worker function

        private delegate void UpdateCIOnDisconnectDelegate(LibCompositeImage.CompositeImage Server, int ConnectionID);
        /// <summary>
        /// Runs synchronously and so waits, through RawWriter.WaitForWriting, until pending writes
        /// are done before the image references are dropped.
        /// </summary>
        internal void UpdateCIOnDisconnect(LibCompositeImage.CompositeImage Server, int ConnectionID)
        {

            UpdateCIOnDisconnectDelegate worker = new UpdateCIOnDisconnectDelegate(AsyncCIOnDisconnect);
            worker.Invoke(Server, ConnectionID);
        }

        // Called by CI image update event

        private delegate void UpdateCIOnImageUpdateDelegate(
            ref RawImageLib.tagRECT UpdateRectangle,
            int RawImageIndex,
            int FrameNumber,
            double TimeStamp,
            int EndOfFrameEvent,
            int ConnectionID);
        /// <summary>
        /// Handled synchronously, so the update rectangle passed by ref is changed in place before
        /// it is forwarded to the preview clients.
        /// </summary>
        internal void UpdateCIOnImageUpdate(
            ref RawImageLib.tagRECT UpdateRectangle,
            int RawImageIndex,
            int FrameNumber,
            double TimeStamp,
            int EndOfFrameEvent,
            int ConnectionID)
        {
            UpdateCIOnImageUpdateDelegate worker = new UpdateCIOnImageUpdateDelegate(AsyncCIOnImageUpdate);
            worker.Invoke(ref UpdateRectangle, RawImageIndex, FrameNumber, TimeStamp, EndOfFrameEvent, ConnectionID);
        }

        /// <summary>
        /// Raw pointers into the source image and its clone. They stay usable only while
        /// _SourceAccessor and _WriterAccessor hold write access.
        /// </summary>
        private unsafe byte* _ImagePointer = null;
        private object _lockThis = new object();
        private unsafe byte* _WriterImagePointer = null;

        /// <summary>
        /// Caches the server image, a write accessor and its pointer. It also creates a read-write
        /// clone with its own accessor and pointer. At end of frame, both pointers are handed to
        /// RawWriter.WriteData.
        /// </summary>
        private unsafe void AsyncCIOnConnect(LibCompositeImage.CompositeImage Server, int ConnectionID)
        {
            _SourceForImages = Server;
            _SourceImage = _SourceForImages.GetRawImage(0) as IRawImage2;
            _SourceAccessor = _SourceImage.GetWriteAccess();
            _ImagePointer = (byte*)_SourceAccessor.Ptr(0);
            _WriterImage = (IRawImage2)_SourceImage.Clone(RawImageAccess.reAccessReadWrite);
            _WriterAccessor = _WriterImage.GetWriteAccess();
            _WriterImagePointer = (byte*)_WriterAccessor.Ptr(0);
        }

        /// <summary>
        /// Waits for the writer first, so no write can still be reading from the buffers whose
        /// references are released here.
        /// </summary>
        private void AsyncCIOnDisconnect(LibCompositeImage.CompositeImage Server, int ConnectionID)
        {
            _RawWriter.WaitForWriting();
            _SourceImage = null;
            _SourceForImages = null;
            _WriterImage = null;
            _WriterAccessor = null;
        }

        /// <summary>
        /// Copies Width × Height bytes of the first channel from one composite image to another.
        /// This assumes one byte per pixel and a destination at least as large. If either pointer
        /// is null, nothing is copied.
        /// </summary>
        private unsafe void CopyImageData(LibCompositeImage.CompositeImage SrcCi, LibCompositeImage.CompositeImage DstCi)
        {
            RawImageLib.IRawImage SrcRi = SrcCi.GetRawImage(0);
            RawImageLib.IRawImage DstRi = DstCi.GetRawImage(0);

            RawImageLib.WriteAccessor accDst = DstRi.GetWriteAccess();

            byte* ptrDst = (byte*)accDst.Ptr(0);
            if ((int)ptrDst == 0)
            {
                return;
            }

            RawImageLib.WriteAccessor accSrc = SrcRi.GetWriteAccess();

            byte* ptrSrc = (byte*)accSrc.Ptr(0);
            if ((int)ptrSrc == 0)
            {
                return;
            }

            // The byte count is taken from the source descriptor only.
            long length = SrcRi.Descriptor.Width * SrcRi.Descriptor.Height;

            for (int i = 0; i < length; ++i)
            {
                ptrDst[i] = ptrSrc[i];
            }

            System.GC.KeepAlive(SrcRi);
            System.GC.KeepAlive(DstRi);
            System.GC.KeepAlive(accDst);
            System.GC.KeepAlive(accSrc);
        }

        /// <summary>
        /// Copies imgSrc row by row into imgDst with its top-left corner at (offsetX, offsetY).
        /// Both images are taken as one byte per pixel with rows Width bytes apart. The caller must
        /// keep the source inside the destination, because no clipping is done. Errors are traced
        /// together with the pixel and line reached.
        /// </summary>
        private unsafe void ImagePaste(
            RawImageLib.IRawImage2 imgDst,
            RawImageLib.IRawImage2 imgSrc,
            int offsetX,
            int offsetY)
        {
            int pixCounter = 0, lineCounter = 0;
            try
            {
                RawImageLib.WriteAccessor accDst = imgDst.GetWriteAccess();

                byte* ptrDst = (byte*)accDst.Ptr(0);
                if (ptrDst == (byte*)0)
                {
                    return;
                }

                RawImageLib.WriteAccessor accSrc = imgSrc.GetWriteAccess();

                byte* ptrSrc = (byte*)accSrc.Ptr(0);
                if (ptrSrc == (byte*)0)
                {
                    return;
                }
                //Position ptr0 in the middle of the output image
                int posInDst = offsetY * imgDst.Descriptor.Width + offsetX;
                // Example: with a 512-wide destination, offset (256, 256) starts at byte 256*512 +
                // 256 = 131,328.
                ptrDst = ptrDst + (posInDst);

                int srcWidth = imgSrc.Descriptor.Width;
                int srcHeight = imgSrc.Descriptor.Height;

                int dstWidth = imgDst.Descriptor.Width;

                for (lineCounter = 0; lineCounter < srcHeight; ++lineCounter)
                {
                    for (pixCounter = 0; pixCounter < srcWidth; ++pixCounter)
                    {
                        ptrDst[pixCounter] = ptrSrc[pixCounter];
                    }
                    // Each pointer moves by its own image width, so a narrow source lands as a
                    // block inside the wider destination.
                    ptrDst += dstWidth;
                    ptrSrc += srcWidth;
                }
                System.GC.KeepAlive(accDst);
                System.GC.KeepAlive(accSrc);
            }
            catch (System.Exception x)
            {
                ShowInfo("ERROR ImagePaste X=" + offsetX.ToString() + ", Y=Pixel# " + pixCounter.ToString() + "Line#" + lineCounter.ToString() + "  " + offsetY.ToString() + ":" + x.Message);

            }
        }


        /// <summary>
        /// For every image update of a running stripe, the stripe is scaled into the preview,
        /// pasted at its place, and the update rectangle is mapped into preview coordinates for
        /// redraw. At end of frame, the whole stripe buffer is also handed to the RawWriter.
        /// </summary>
        private unsafe void AsyncCIOnImageUpdate(
            ref RawImageLib.tagRECT UpdateRectangle,
            int RawImageIndex,
            int FrameNumber,
            double TimeStamp,
            int EndOfFrameEvent,
            int ConnectionID)
        {
            if (!_isStarted)
            {
                return;
            }

            #region Copies the current change to the correct raster position and then updates the result raster
            // ROI here - very critical - this requires extra work because the views are subviews almost always

            // what we have in the memory
            int yCImageOffset = _activeImageOffsetForUpdate;
            int yCount = _activeLoop;
            // Example: frame 4096 with stripe 2048 gives 2 stripes, so each stripe occupies 512/2
            // = 256 preview rows.
            int numStripes = _activeResolutionY / _activeStripeHeight;
            int yDisplayStripeOffset = _DisplayImageSize / numStripes;
            int curWidth = _SourceImage.Descriptor.Width;
            int curHeight = _SourceImage.Descriptor.Height;
            int curBits = _SourceImage.Descriptor.Bits;
            int dispStripe = _DisplayStripe * _DisplayImageSize / _SourceImage.Descriptor.Width;

            // Ratio of frame to preview size. For example, 4096 gives 8, so a 2048-wide stripe of
            // 2048 rows is scaled to 256×256 before pasting.
            int scaleFactor = _activeResolutionX / _DisplayImageSize;
            RawImageLib.IRawImage2 tmpImage =
                    _RIPL.Geometric.Scale(
                        _SourceImage,
                        _width / scaleFactor,
                        _DisplayStripe / scaleFactor) as RawImageLib.IRawImage2;

            // The stripe is placed at the region's scaled start plus one preview stripe height per
            // finished stripe. For example, the second stripe at frame 4096 with startY 0 lands at
            // row 256.
            ImagePaste(_DisplayImage as RawImageLib.IRawImage2,
                       tmpImage,
                       _startX / scaleFactor,
                        _startY / scaleFactor + yCount * yDisplayStripeOffset);

            // later we need to adjust the coordinates for display in ZOOM>8
            scaleFactor = _activeResolutionX / _DisplayImageSize;

            // The rectangle is moved from stripe coordinates to preview coordinates. The left edge
            // is taken from the scaled region start, and the right edge is scaled and shifted by
            // that left edge. Top and bottom are shifted by startY, scaled, and then moved down by
            // the preview rows of the stripes already done.
            UpdateRectangle.left = (int)_startX / scaleFactor; 
            UpdateRectangle.right /= scaleFactor;
            UpdateRectangle.right += UpdateRectangle.left;

            UpdateRectangle.top += (int)_startY; // monitor in the poupup will show the "shifted" view, but keep it due to ACQ & Preview controls
            UpdateRectangle.top /= scaleFactor;
            UpdateRectangle.bottom += (int)_startY;
            UpdateRectangle.bottom /= scaleFactor;

            UpdateRectangle.top += yCount * yDisplayStripeOffset;
            UpdateRectangle.bottom += yCount * yDisplayStripeOffset;

            // Forwards the mapped rectangle and the frame details to the preview's clients, so
            // only the changed area is redrawn.
            _DisplayCompositeImage.InvalidateClients(
                ref UpdateRectangle,
                RawImageIndex,
                FrameNumber,
                TimeStamp,
                EndOfFrameEvent);

            System.GC.Collect();
            #endregion

            // if not the end of the line, we are done now
            if (EndOfFrameEvent != 1)
                return;

            ShowInfo("CI:AsyncCIOnImageUpdate:EOF");
            #region EOF event, write result to disk
            try
            {
                // The byte count is Width × Height of the source, one byte per pixel. For example,
                // a 4096-wide stripe of 2048 rows gives 8,388,608 bytes.
                _RawWriter.WriteData(_ImagePointer, _WriterImagePointer,
                    _SourceImage.Descriptor.Height * _SourceImage.Descriptor.Width); // WriteData is an asynchronous call.
                ShowInfo("CI:AsyncCIOnImageUpdate:_RawWriter.WriteData returned");

            }
            catch (System.Exception)
            {
                ShowInfo("CI:AsyncCIOnImageUpdate:_RawWriter.WriteData ERROR");
                // A write failure is recorded for internalDoPartialSnapshot to report, and PIA
                // control is released asynchronously, so the failing callback is not blocked.
                _errorCode = SnapshotErrorCodes.DiskCacheWriteError;
                AsyncReleasePiaControl();
            }
            #endregion

            System.GC.Collect();
        }

        #endregion
    }
}
