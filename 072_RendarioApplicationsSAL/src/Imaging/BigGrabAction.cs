/*
 * Drives a big-snapshot controller to scan one or more frames into raw files, reads them back as
 * 8- or 16-bit grayscale images and, for several frames, combines them by plain integration or by
 * drift-corrected integration. The public grabs pick one of two processing routes from
 * EnableDCFIWithCVL. One route acquires every frame first and combines them afterwards. The other
 * queues each frame to a background thread that integrates it while the next frame is being
 * scanned. Every grab except the single-frame one takes a lock-guarded Idle/Acquiring state,
 * deletes stale files matching TempFilename, connects the controller, retries timed-out scans with
 * a recreated controller, and releases the connection. TempFilename, MaxRetries and the controller
 * instance persist across calls on the same object.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.Imaging;
using Rendario.XT.Common.gen;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Media.Imaging;

namespace Rendario.Applications.SAL.Imaging
{

    /// <summary>
    /// One instance owns one controller and one file-name template, so any call that changes
    /// TempFilename or replaces the controller affects every later grab on the same instance.
    /// </summary>
    class BigGrabAction : IBigGrabActionPartialSnapshotSize
    {

        /// <summary>
        /// Passed to the controller with every scan; the initializer value is replaced by the
        /// constructor argument.
        /// </summary>
        private readonly int datasourceIndex = 1;

        /// <summary>
        /// Replaced by a newly created controller whenever a scan throws an ApplicationException,
        /// so code must read this field at each use rather than keep a copy across a scan.
        /// </summary>
        private BigSnapshotCommon.IBigSnapshot bigSnapshotCtrl;

        private readonly object stateLock = new object();
        /// <summary>
        /// Read and written under stateLock by the grab methods; Idle is the enum's default value,
        /// so a new instance accepts its first grab.
        /// </summary>
        private State state;

        /// <summary>
        /// Kept, together with the object model name, so the factory can build a replacement
        /// controller after a failed scan.
        /// </summary>
        private readonly ISessionInformation sessionInfo;
        private readonly string grabActionObjectModelName;
        private readonly ISALConfiguration configuration;

        /// <summary>
        /// Builds the first controller and sets TempFilename to a template with a {0} slot for the
        /// frame name, so frame 2 becomes BigSnapshot_2.raw in the folder returned by
        /// GetTempFilePath.
        /// </summary>
        public BigGrabAction(IImageDataSource imageDataSource, int datasourceIndex, ISessionInformation sessionInfo, string grabActionObjectModelName, ISALConfiguration configuration)
        {
            this.configuration = configuration;
            // With the default of 1, a frame is tried at most twice: the first timeout raises
            // retry to 1 and scans again, a second timeout makes retry 2, which exceeds MaxRetries
            // and rethrows.
            MaxRetries = 1;
            this.datasourceIndex = datasourceIndex;

            this.sessionInfo = sessionInfo;
            this.grabActionObjectModelName = grabActionObjectModelName;
            bigSnapshotCtrl = BigSnapshotFactory.CreateBigSnapshot(sessionInfo, grabActionObjectModelName);

            //create temp file for big snapshot
            TempFilename = GetTempFilePath() + "BigSnapshot_{0}.raw";
        }

        /// <summary>
        /// Full-frame scan at ScanResolution, written by the controller to currentFileName; the
        /// dwell time is cast to Quantity to fit the controller call.
        /// </summary>
        private void DoSnapshot(ImageGrabSettings grabSettings, string currentFileName)
        {
            bigSnapshotCtrl.DoSnapshot(grabSettings.ScanResolution.Width, grabSettings.ScanResolution.Height, grabSettings.ColorDepth,
                (Quantity)grabSettings.DwellTime, datasourceIndex, grabSettings.LineIntegration, grabSettings.ScanInterlacing,
                currentFileName);
        }

        /// <summary>
        /// The ref values go in as the requested pixel area and come back as the area the
        /// controller reports, and callers use the returned width and height to size the raw file
        /// they read.
        /// </summary>
        public void GetActualPartialSnapshotSize(int resolutionX, int resolutionY, ref int x0, ref int y0, ref int width, ref int height)
        {
            bigSnapshotCtrl.GetActualPartialSnapshotSize(resolutionX, resolutionY, ref x0, ref y0, ref width, ref height);
        }

        /// <summary>
        /// Same as DoSnapshot but limited to the rectangle x0, y0, width, height inside the full
        /// scan resolution.
        /// </summary>
        private void DoPartialSnapshot(ImageGrabSettings grabSettings, string currentFileName, int x0, int y0, int width, int height)
        {
            bigSnapshotCtrl.DoPartialSnapshot(grabSettings.ScanResolution.Width, grabSettings.ScanResolution.Height, grabSettings.ColorDepth,
                (Quantity)grabSettings.DwellTime, datasourceIndex, currentFileName, x0, y0, width, height, grabSettings.LineIntegration);
        }

        /// <summary>
        /// Composite-format template: every use calls string.Format(TempFilename, name), so it
        /// needs a {0} slot, and without one every frame and the cleanup pattern resolve to the
        /// same path. Grabs given ImageGrabSettingsFile overwrite it with their FileName, and it
        /// keeps that value for later calls until GrabBigDiskSnapshot resets it.
        /// </summary>
        public string TempFilename { get; set; }

        /// <summary>
        /// Extra attempts allowed per frame after timeouts; exceptions that are not timeouts are
        /// never retried.
        /// </summary>
        public int MaxRetries { get; set; }


        /// <summary>
        /// Loads the whole raw file into memory and wraps it as a 96-dpi grayscale BitmapSource
        /// with tightly packed rows. Argument and missing-file errors are thrown as they are, while
        /// anything thrown while reading or building the bitmap is wrapped in SALImagingException.
        /// </summary>
        public BitmapSource ReadBitmapSource(int ResolutionX, int ResolutionY, int BitDepth, string FileName)
        {
            if (string.IsNullOrEmpty(FileName))
                throw new ArgumentException("FileName cannot be empty", "FileName");

            if (!File.Exists(FileName))
                throw new FileNotFoundException("Raw Image file not found: " + FileName, FileName);

            try
            {
                byte[] rawImgae = File.ReadAllBytes(FileName);

                // Any depth other than 8 maps to Gray16.
                var format = BitDepth == 8 ? System.Windows.Media.PixelFormats.Gray8 : System.Windows.Media.PixelFormats.Gray16;

                int strideX;
                int strideY;
                // Only the row stride is used: width 2048 at 16 bits gives strideY 4096 bytes, so
                // the buffer must hold ResolutionY rows of 4096 bytes for BitmapSource.Create to
                // accept it.
                CalculateStride(ResolutionX, BitDepth, out strideX, out strideY);

                // Create a BitmapSource.
                return BitmapSource.Create(ResolutionX, ResolutionY, 96, 96, format, null, rawImgae, strideY);
            }
            catch (Exception exception)
            {
                throw new SALImagingException("Image grab action failed", exception);
            }
        }

        /// <summary>
        /// Picks the 8- or 16-bit reader by depth. Any other depth, such as 12, throws
        /// ArgumentException inside the try, so the caller receives it wrapped in
        /// SALImagingException.
        /// </summary>
        public RawImage ReadRawImage(int ResolutionX, int ResolutionY, int BitDepth, string FileName)
        {
            if (string.IsNullOrEmpty(FileName))
                throw new ArgumentException("FileName cannot be empty", "FileName");

            if (!File.Exists(FileName))
                throw new FileNotFoundException("Raw Image file not found: " + FileName, FileName);

            try
            {
                switch (BitDepth)
                {
                    case 8:
                        return ReadRawImage8Bits(FileName, ResolutionX, ResolutionY);
                    case 16:
                        return ReadRawImage16Bits(FileName, ResolutionX, ResolutionY);
                    default:
                        throw new ArgumentException(string.Format("Unsupported bit depth {0}", BitDepth), "BitDepth");
                }
            }
            catch (Exception exception)
            {
                throw new SALImagingException("Image grab action failed", exception);
            }
        }

        /// <summary>
        /// Allocates a RawImage of width by height at one byte per pixel and fills it from the file
        /// through the write-access pointer; when that pointer is zero it logs and returns null
        /// instead of an image.
        /// </summary>
        private static unsafe RawImage ReadRawImage8Bits(string fileName, int resolutionX, int resolutionY)
        {
            var bitmap = new RawImage(CreateDescriptor(resolutionX, resolutionY, 8)
                                      , RawImage.Access.All);

            var wa = bitmap.GetWriteAccess<byte>();

            byte* thePointerToPixelData = (byte*)(void*)wa.Ptr(0);

            if ((IntPtr)thePointerToPixelData == IntPtr.Zero)
            {
                SalLogger.LogError("ERROR: Not enough memory to convert during ReadRawImage8Bits. Try to use Photoshop.");
                return null;
            }

            // Pixel count for the copy loop: 4096 by 4096 gives 16,777,216 single-byte reads.
            long nPixels = resolutionX * resolutionY;
            FileStream fileReadStream = null;
            try
            {
                // The copy treats the file as headerless and row-major, so pixel i is byte i of
                // the file.
                fileReadStream = new FileStream(fileName, FileMode.Open);

                for (int i = 0; i < nPixels; ++i)
                    thePointerToPixelData[i] = (byte)fileReadStream.ReadByte();
            }
            finally
            {
                if (fileReadStream != null)
                {
                    fileReadStream.Close();
                    fileReadStream = null;
                }
            }

            // Keeps the write-access object reachable until every write through its raw pointer
            // has finished, then forces a collection after the large copy.
            GC.KeepAlive(wa);
            GC.Collect();

            return bitmap;
        }

        /// <summary>
        /// 16-bit counterpart of the 8-bit reader: two file bytes per pixel, so a 1024 by 1024
        /// image consumes 2,097,152 bytes of the file.
        /// </summary>
        private static unsafe RawImage ReadRawImage16Bits(string fileName, int resolutionX, int resolutionY)
        {

            var rawImage = new RawImage(CreateDescriptor(resolutionX, resolutionY, 16)
                                      , RawImage.Access.All);

            var wa = rawImage.GetWriteAccess<ushort>();

            ushort* thePointerToPixelData = (ushort*)(void*)wa.Ptr(0);

            if ((IntPtr)thePointerToPixelData == IntPtr.Zero)
            {
                SalLogger.LogError("ERROR: Not enough memory to convert during ReadRawImage16Bits. Try to use Photoshop.");
                return null;
            }

            long nPixels = resolutionX * resolutionY;
            FileStream fileReadStream = null;
            try
            {
                fileReadStream = new FileStream(fileName, FileMode.Open);

                for (int i = 0; i < nPixels; ++i)
                {
                    // BitConverter follows the machine's byte order, so on a little-endian machine
                    // the bytes 0x34 then 0x12 become pixel 0x1234, with the first byte of each
                    // pair as the low byte.
                    byte lOne = (byte)fileReadStream.ReadByte();
                    byte lTwo = (byte)fileReadStream.ReadByte();
                    thePointerToPixelData[i] = BitConverter.ToUInt16(new[] { lOne, lTwo }, 0);
                }
            }
            finally
            {
                if (fileReadStream != null)
                {
                    fileReadStream.Close();
                    fileReadStream = null;
                }
            }

            GC.KeepAlive(wa);
            GC.Collect();

            return rawImage;
        }

        /// <summary>
        /// Builds an unsigned descriptor whose strides come from CalculateStride, giving the
        /// RawImage the same packed layout that the raw files and the BitmapSource reader use.
        /// </summary>
        private static RawImage.DescriptorData CreateDescriptor(int resolutionX, int resolutionY, int bitDepth)
        {
            int strideX;
            int strideY;
            CalculateStride(resolutionX, bitDepth, out strideX, out strideY);

            var descriptor = new RawImage.DescriptorData()
            {
                Bits = bitDepth,
                Encoding = RawImage.Encoding.Unsigned
            ,
                Width = resolutionX
            ,
                Height = resolutionY
            ,
                StrideX = strideX
            ,
                StrideY = strideY
            };
            return descriptor;
        }

        /// <summary>
        /// Packed layout with no row padding: strideX is bytes per pixel and strideY is bytes per
        /// row. Width 1000 gives 1 and 1000 at 8 bits, and 2 and 2000 at 16 bits.
        /// </summary>
        private static void CalculateStride(int imageWidth, int bitDepth, out int strideX, out int strideY)
        {
            int strideInBytes = bitDepth / 8;
            strideX = strideInBytes;
            strideY = imageWidth * strideX;

            return;
        }

        /// <summary>
        /// Grabs <see cref="ImageGrabSettings.NumberOfFrames"/> frames.
        /// Saves each as a RAW, reads into a <see cref="BitmapSource"/>,
        /// then integrates them into a final bitmap image.
        /// </summary>
        public IAdornedBitmapSource GrabRIABigSnapshotAdornedBitmap(ImageGrabSettings grabSettings, RendarioObjectmodelObject instumentServer)
        {
            // Both lists get one entry per frame in frame order; finalImage stays null only if an
            // exception leaves the method.
            IAdornedBitmapSource finalImage = null;
            var integrationList = new List<IAdornedBitmapSource>(grabSettings.NumberOfFrames);
            var imageFilenameList = new List<BitmapSource>(grabSettings.NumberOfFrames);

            // One grab at a time per instance: a call made while state is Acquiring gets
            // SALImagingException. That throw sits outside the try, so a rejected call leaves the
            // running grab's state alone, while the finally below returns state to Idle for an
            // accepted grab whatever happens.
            lock (stateLock)
            {
                if (state == State.Idle)
                {
                    state = State.Acquiring;
                }
                else
                {
                    throw new SALImagingException("Cannot start big image grab action");
                }
            }

            try
            {
                //In the case of savign directly to file, we need to create a temp file so the image integration will use it
                ImageGrabSettingsFile fileGrabSettings = grabSettings as ImageGrabSettingsFile;
                // A file-settings grab writes its frames under the FileName template instead of
                // the temp folder, and TempFilename keeps that value afterwards.
                if (fileGrabSettings != null)
                {
                    TempFilename = fileGrabSettings.FileName;
                }


                //Delete all files from temp folder
                var fileName = Path.GetFileName(string.Format(TempFilename, "*"));
                // Formatting with * turns the template into a search pattern such as
                // BigSnapshot_*.raw, and formatting with 0 gives a concrete path whose directory
                // is searched; files another process holds open are skipped rather than failing
                // the grab.
                var tempDirectoryName = Path.GetDirectoryName(string.Format(TempFilename, 0));
                var filesInDir = Directory.GetFiles(tempDirectoryName, fileName);

                foreach (var file in filesInDir)
                {
                    // When tempDirectoryName is absolute, GetFiles returns rooted paths and
                    // Path.Combine hands them back unchanged.
                    var fullFileName = Path.Combine(tempDirectoryName, file);
                    if (FileInUse(fullFileName) == false)
                    {
                        File.Delete(fullFileName);
                    }
                }

                // Connects before the first scan; a retry reconnects the newly created replacement
                // controller, and the success path releases the connection at the end.
                bigSnapshotCtrl.InitServerConnection(instumentServer, System.Windows.Forms.Application.ProductName, "");
                SalLogger.Log(string.Format("Grabbing {0} Bigsnapshot images. DCFI enabled = {1}",
                             grabSettings.NumberOfFrames,
                             grabSettings.DciStrategy == DciStrategy.Dcfi ? "True" : "False"));

                // An entry is added only after a successful scan, so entry i is frame i's file,
                // including retry names such as BigSnapshot_0_retry1.raw.
                var workingFileNameList = new List<string>(grabSettings.NumberOfFrames);

                // Start at full scan resolution. With a reduced area, each frame overwrites these
                // with the controller's reported size, so later steps use the size reported for
                // the last frame.
                int imageWidth = grabSettings.ScanResolution.Width;
                int imageHeight = grabSettings.ScanResolution.Height;

                for (int i = 0; i < grabSettings.NumberOfFrames; i++)
                {
                    string currentFileName = string.Format(TempFilename, i);
                    var success = false;
                    var retry = 0;
                    do
                    {
                        SalLogger.Log("Start Grab BigSnapshot Image");
                        try
                        {
                            // An empty ReducedAreaRegion means a full-frame scan; otherwise the
                            // region is converted to pixels against ScanResolution and scanned as
                            // a partial snapshot.
                            if (grabSettings.ReducedAreaRegion.IsEmpty)
                            {
                                DoSnapshot(grabSettings, currentFileName);
                            }
                            else
                            {
                                var pixelReducedArea = ReducedAreaHelper.GetPixelReducedArea(grabSettings.ScanResolution, grabSettings.ReducedAreaRegion);

                                int x0 = pixelReducedArea.X;
                                int y0 = pixelReducedArea.Y;
                                int width = pixelReducedArea.Width;
                                int height = pixelReducedArea.Height;

                                DoPartialSnapshot(grabSettings, currentFileName, x0, y0, width, height);

                                // Queried after the partial scan, and the frame is read with these
                                // returned dimensions rather than the requested ones.
                                GetActualPartialSnapshotSize(grabSettings.ScanResolution.Width, grabSettings.ScanResolution.Height, ref x0, ref y0, ref width, ref height);

                                imageWidth = width;
                                imageHeight = height;
                            }
                            success = true;

                            workingFileNameList.Add(currentFileName);

                            // Reads the frame back at once at the current size; index i matches
                            // the lists because each earlier frame added exactly one entry to
                            // each.
                            imageFilenameList.Add(ReadBitmapSource(imageWidth, imageHeight, grabSettings.ColorDepth, workingFileNameList[i]));
                            integrationList.Add(new AdornedBitmapSource(imageFilenameList[i]));
                        }
                        catch (ApplicationException ex)
                        {
                            // Any ApplicationException discards the controller: the old one is
                            // released and a new one is built before deciding whether to retry, so
                            // even a non-timeout rethrow leaves a new, unconnected controller in
                            // the field.
                            SalLogger.LogException(ex);
                            SalLogger.Log("Resetting Bs.");
                            bigSnapshotCtrl.ReleaseServerConnection();
                            bigSnapshotCtrl = null;
                            bigSnapshotCtrl = BigSnapshotFactory.CreateBigSnapshot(sessionInfo, grabActionObjectModelName);
                            // Only messages containing "timeout" in any letter case are retried; a
                            // message such as "Scan Timeout" retries, while any message without
                            // that word rethrows.
                            if (!ex.Message.ToLower().Contains("timeout"))
                            {
                                SalLogger.LogError("Bigsnap shot threw a non timeout exception.");
                                throw;
                            }
                            retry++;
                            if (retry > MaxRetries)
                            {
                                throw;
                            }
                            //setup unique file names on retry
                            currentFileName = string.Format(TempFilename, i + "_retry" + retry.ToString());
                            // The retry writes to a new name such as BigSnapshot_3_retry1.raw, and
                            // the failed attempt's file stays until a later cleanup matches it.
                            SalLogger.Log("Retrying Big Snapshot");
                            bigSnapshotCtrl.InitServerConnection(instumentServer, System.Windows.Forms.Application.ProductName, "");
                        }
                    } while (success == false && retry <= MaxRetries);


                    SalLogger.Log("Finished Grabbing BigSnapShot");
                }

                // Combining needs at least two frames. DCFI goes through DoIntegrationOrDcfi,
                // whose exceptions come back in ResultException instead of being thrown; plain
                // integration uses the CVL operator on the images already read; every other case
                // returns frame 0.
                if (grabSettings.NumberOfFrames > 1 && grabSettings.DciStrategy == DciStrategy.Dcfi)
                {
                    var size = new Size(imageWidth, imageHeight);
                    var parameters = new DoDcfiParameters()
                    {
                        ImageFileNames = workingFileNameList
                        ,
                        ImageGrabSettings = grabSettings
                        ,
                        Size = size
                    };
                    DoIntegrationOrDcfi(parameters);

                    if (parameters.ResultException != null)
                    {
                        throw new SALImagingException("DoIntegrationOrDcfi for BigSnapshot failed: " + parameters.ResultException.Message, parameters.ResultException);
                    }

                    finalImage = new AdornedBitmapSource(parameters.BitmapSource);
                }

                else if (grabSettings.NumberOfFrames > 1 && grabSettings.DciStrategy == DciStrategy.Integration)
                {
                    // Integrate receives every frame read above, without drift correction.
                    finalImage = ComputerVisionLibrary.CVL.Operators.Integrate(integrationList);
                }

                else
                {
                    // With NumberOfFrames 0 the list is empty, so this index throws
                    // ArgumentOutOfRangeException; being an ArgumentException, it is reported
                    // below as unsupported grab settings.
                    finalImage = integrationList[0];
                }

                // Frame files are not deleted by this method; they stay until the cleanup at the
                // start of a later grab that uses the same template.
                bigSnapshotCtrl.ReleaseServerConnection();
                SalLogger.Log("Thread finished");
            }
            catch (SALImagingException)
            {
                throw;
            }
            catch (Exception exception)
            {
                if (exception is ArgumentException)
                {
                    var exc = new SALImagingException("Cannot grab image. The following error occurred: One or more of the image grab settings is not supported.", exception);
                    SalLogger.LogException(exc);
                    throw exc;
                }
                throw new SALImagingException("Image grab action failed: " + exception.Message, exception);
            }
            finally
            {
                //clean up any memory...
                GC.Collect();

                // Resetting in the finally means a failed grab does not block later ones.
                lock (stateLock)
                {
                    state = State.Idle;
                }

            }
            return finalImage;
        }

        /// <summary>
        /// Grabs <see cref="ImageGrabSettings.NumberOfFrames"/> frames,
        /// reads each into an adorned <see cref="BitmapSource"/>
        /// and integrates them with drift correction into a final image.
        /// </summary>
        public IAdornedBitmapSource GrabCVLBigSnapshotAdornedBitmap(ImageGrabSettings grabSettings, RendarioObjectmodelObject instumentServer)
        {
            // The adorned result already has the wanted type, so the conversion is a cast. Several
            // frames take the pipelined acquire-and-integrate route; one frame is a single scan
            // read back at the size the scan reports.
            Func<IAdornedBitmapSource, IAdornedBitmapSource> GetAdornedImageAsReturnTypeFunction = (image) => (IAdornedBitmapSource)image;

            if (grabSettings.NumberOfFrames > 1)
                return GrabBigSnapshotImage<IAdornedBitmapSource>(grabSettings, instumentServer,
                    (size, frameFileName) => new AdornedBitmapSource(ReadBitmapSource(size.Width, size.Height, grabSettings.ColorDepth, frameFileName)),
                    GetAdornedImageAsReturnTypeFunction);
            else
                return GrabBigSnapShotSingleImage<IAdornedBitmapSource>(grabSettings, instumentServer,
                    (size, frameFileName) => new AdornedBitmapSource(ReadBitmapSource(size.Width, size.Height, grabSettings.ColorDepth, frameFileName)),
                     GetAdornedImageAsReturnTypeFunction);
        }

        /// <summary>
        /// Chooses the pipelined CVL route or the acquire-then-combine route by EnableDCFIWithCVL;
        /// both return a RawImage.
        /// </summary>
        public RawImage GrabBigSnapshot(ImageGrabSettings grabSettings, RendarioObjectmodelObject instumentServer)
        {
            if (configuration.EnableDCFIWithCVL == true)
                return GrabCVLBigSnapshot(grabSettings, instumentServer);
            else
                return GrabRIABigSnapshot(grabSettings, instumentServer);
        }

        /// <summary>
        /// Scans the frames into the temp folder, then streams frame 0 into a TIFF at
        /// grabSettings.FileName with metadata from getMetadataFunction. Frames after the first are
        /// scanned but not converted, and they stay on disk until a later cleanup. The metadata
        /// callback runs only after every scan has succeeded.
        /// </summary>
        public void GrabBigDiskSnapshot(ImageGrabSettingsFile grabSettings, RendarioObjectmodelObject instumentServer, Func<string> getMetadataFunction)
        {
            lock (stateLock)
            {
                if (state == State.Idle)
                {
                    state = State.Acquiring;
                }
                else
                {
                    throw new SALImagingException("Cannot start big image grab action");
                }
            }

            try
            {
                //check temp directory
                TempFilename = GetTempFilePath() + "BigSnapshot_{0}.raw";

                //Delete all files from temp folder
                var fileName = Path.GetFileName(string.Format(TempFilename, "*"));
                // Unlike the other file grabs, this one first resets the template to the temp
                // folder, so the raw files never land at the TIFF destination and a FileName
                // template left by an earlier grab is replaced.
                var tempDirectoryName = Path.GetDirectoryName(string.Format(TempFilename, 0));
                var filesInDir = Directory.GetFiles(tempDirectoryName, fileName);

                foreach (var file in filesInDir)
                {
                    var fullFileName = Path.Combine(tempDirectoryName, file);
                    if (FileInUse(fullFileName) == false)
                    {
                        File.Delete(fullFileName);
                    }
                }

                bigSnapshotCtrl.InitServerConnection(instumentServer, System.Windows.Forms.Application.ProductName, "");
                SalLogger.Log(string.Format("Grabbing {0} Bigsnapshot images. DCFI enabled = {1}",
                             grabSettings.NumberOfFrames,
                             grabSettings.DciStrategy == DciStrategy.Dcfi ? "True" : "False"));

                // Holds one file per frame, but only entry 0 is used afterwards.
                var workingFileNameList = new List<string>(grabSettings.NumberOfFrames);

                // Full scan resolution unless a reduced area is scanned, in which case the last
                // reported partial size replaces it.
                int imageWidth = grabSettings.ScanResolution.Width;
                int imageHeight = grabSettings.ScanResolution.Height;

                for (int i = 0; i < grabSettings.NumberOfFrames; i++)
                {
                    string currentFileName = string.Format(TempFilename, i);
                    var success = false;
                    var retry = 0;
                    do
                    {
                        SalLogger.Log("Start Grab BigSnapshot Image");
                        try
                        {
                            if (grabSettings.ReducedAreaRegion.IsEmpty)
                            {
                                DoSnapshot(grabSettings, currentFileName);
                            }
                            else
                            {
                                var pixelReducedArea = ReducedAreaHelper.GetPixelReducedArea(grabSettings.ScanResolution, grabSettings.ReducedAreaRegion);

                                int x0 = pixelReducedArea.X;
                                int y0 = pixelReducedArea.Y;
                                int width = pixelReducedArea.Width;
                                int height = pixelReducedArea.Height;

                                DoPartialSnapshot(grabSettings, currentFileName, x0, y0, width, height);

                                GetActualPartialSnapshotSize(grabSettings.ScanResolution.Width, grabSettings.ScanResolution.Height, ref x0, ref y0, ref width, ref height);

                                imageWidth = width;
                                imageHeight = height;
                            }
                            success = true;

                            workingFileNameList.Add(currentFileName);
                        }
                        catch (ApplicationException ex)
                        {
                            SalLogger.LogException(ex);
                            SalLogger.Log("Resetting Bs.");
                            bigSnapshotCtrl.ReleaseServerConnection();
                            bigSnapshotCtrl = null;
                            bigSnapshotCtrl = BigSnapshotFactory.CreateBigSnapshot(sessionInfo, grabActionObjectModelName);
                            if (!ex.Message.ToLower().Contains("timeout"))
                            {
                                SalLogger.LogError("Bigsnap shot threw a non timeout exception.");
                                throw;
                            }
                            retry++;
                            if (retry > MaxRetries)
                            {
                                throw;
                            }
                            //setup unique file names on retry
                            currentFileName = string.Format(TempFilename, i + "_retry" + retry.ToString());
                            SalLogger.Log("Retrying Big Snapshot");
                            bigSnapshotCtrl.InitServerConnection(instumentServer, System.Windows.Forms.Application.ProductName, "");
                        }
                    } while (success == false && retry <= MaxRetries);


                    SalLogger.Log("Finished Grabbing BigSnapShot");
                }


                // Invoked once, only after every frame has been scanned; its string is passed to
                // the TIFF writer as given.
                string rendarioTiffMetadata = getMetadataFunction.Invoke();
                // The TIFF is sized from the last reported partial size, or from ScanResolution
                // when no reduced area was set.
                ConvertRawBigSnapShotToTiff(sourcePath: workingFileNameList[0],
                                            rendarioTiffMetadata: rendarioTiffMetadata,
                                            imageWidth: imageWidth,
                                            imageHeight: imageHeight,
                                            bitDepth: grabSettings.ColorDepth,
                                            destinationPath: grabSettings.FileName);

                // Frame 0's raw file is removed once the TIFF is written; if conversion throws,
                // the file stays until the next cleanup.
                if (File.Exists(workingFileNameList[0]))
                {
                    File.Delete(workingFileNameList[0]);
                }

                bigSnapshotCtrl.ReleaseServerConnection();
                SalLogger.Log("Thread finished");
            }
            catch (SALImagingException)
            {
                throw;
            }
            catch (Exception exception)
            {
                // Any failure other than SALImagingException, including the conversion wrapper
                // exception, is wrapped once more with its message.
                throw new SALImagingException("Image grab action failed: " + exception.Message, exception);
            }
            finally
            {
                //clean up any memory...
                GC.Collect();

                lock (stateLock)
                {
                    state = State.Idle;
                }

            }
        }

        /// <summary>
        /// Same switch on EnableDCFIWithCVL as GrabBigSnapshot, returning an adorned bitmap instead
        /// of a RawImage.
        /// </summary>
        public IAdornedBitmapSource GrabBigSnapshotAdornedBitmap(ImageGrabSettings grabSettings, RendarioObjectmodelObject instumentServer)
        {
            if (configuration.EnableDCFIWithCVL == true)
                return GrabCVLBigSnapshotAdornedBitmap(grabSettings, instumentServer);
            else
                return GrabRIABigSnapshotAdornedBitmap(grabSettings, instumentServer);
        }

        /// <summary>
        /// Acquires every frame first, then reads frame 0 as a RawImage and, for several frames,
        /// folds the rest in from the saved files by DCFI or by integration. With
        /// ImageGrabSettingsFile the frames are written under FileName and frame 0 is not read into
        /// memory, so finalImage is still null before combining.
        /// </summary>
        public RawImage GrabRIABigSnapshot(ImageGrabSettings grabSettings, RendarioObjectmodelObject instumentServer)
        {
            RawImage finalImage = null;

            lock (stateLock)
            {
                if (state == State.Idle)
                {
                    state = State.Acquiring;
                }
                else
                {
                    throw new SALImagingException("Cannot start big image grab action");
                }
            }

            try
            {
                //In the case of savign directly to file, we need to create a temp file so the image integration will use it
                ImageGrabSettingsFile fileGrabSettings = grabSettings as ImageGrabSettingsFile;
                if (fileGrabSettings != null)
                {
                    TempFilename = fileGrabSettings.FileName;
                }

                //Delete all files from temp folder
                var fileName = Path.GetFileName(string.Format(TempFilename, "*"));
                var tempDirectoryName = Path.GetDirectoryName(string.Format(TempFilename, 0));
                var filesInDir = Directory.GetFiles(tempDirectoryName, fileName);

                foreach (var file in filesInDir)
                {
                    var fullFileName = Path.Combine(tempDirectoryName, file);
                    if (FileInUse(fullFileName) == false)
                    {
                        File.Delete(fullFileName);
                    }
                }

                bigSnapshotCtrl.InitServerConnection(instumentServer, System.Windows.Forms.Application.ProductName, "");
                SalLogger.Log(string.Format("Grabbing {0} Bigsnapshot images. DCFI enabled = {1}",
                             grabSettings.NumberOfFrames,
                             grabSettings.DciStrategy == DciStrategy.Dcfi ? "True" : "False"));

                var workingFileNameList = new List<string>(grabSettings.NumberOfFrames);

                int imageWidth = grabSettings.ScanResolution.Width;
                int imageHeight = grabSettings.ScanResolution.Height;

                for (int i = 0; i < grabSettings.NumberOfFrames; i++)
                {
                    string currentFileName = string.Format(TempFilename, i);
                    var success = false;
                    var retry = 0;
                    do
                    {
                        SalLogger.Log("Start Grab BigSnapshot Image");
                        try
                        {
                            if (grabSettings.ReducedAreaRegion.IsEmpty)
                            {
                                DoSnapshot(grabSettings, currentFileName);
                            }
                            else
                            {
                                var pixelReducedArea = ReducedAreaHelper.GetPixelReducedArea(grabSettings.ScanResolution, grabSettings.ReducedAreaRegion);

                                int x0 = pixelReducedArea.X;
                                int y0 = pixelReducedArea.Y;
                                int width = pixelReducedArea.Width;
                                int height = pixelReducedArea.Height;

                                DoPartialSnapshot(grabSettings, currentFileName, x0, y0, width, height);

                                GetActualPartialSnapshotSize(grabSettings.ScanResolution.Width, grabSettings.ScanResolution.Height, ref x0, ref y0, ref width, ref height);

                                imageWidth = width;
                                imageHeight = height;
                            }
                            success = true;

                            workingFileNameList.Add(currentFileName);
                        }
                        catch (ApplicationException ex)
                        {
                            SalLogger.LogException(ex);
                            SalLogger.Log("Resetting Bs.");
                            bigSnapshotCtrl.ReleaseServerConnection();
                            bigSnapshotCtrl = null;
                            bigSnapshotCtrl = BigSnapshotFactory.CreateBigSnapshot(sessionInfo, grabActionObjectModelName);
                            if (!ex.Message.ToLower().Contains("timeout"))
                            {
                                SalLogger.LogError("Bigsnap shot threw a non timeout exception.");
                                throw;
                            }
                            retry++;
                            if (retry > MaxRetries)
                            {
                                throw;
                            }
                            //setup unique file names on retry
                            currentFileName = string.Format(TempFilename, i + "_retry" + retry.ToString());
                            SalLogger.Log("Retrying Big Snapshot");
                            bigSnapshotCtrl.InitServerConnection(instumentServer, System.Windows.Forms.Application.ProductName, "");
                        }
                    } while (success == false && retry <= MaxRetries);


                    SalLogger.Log("Finished Grabbing BigSnapShot");
                }

                // Frame 0 is both the single-frame result and the starting value that
                // DoIntegration accumulates into.
                if (!(grabSettings is ImageGrabSettingsFile))
                {
                    finalImage = ReadRawImage(imageWidth, imageHeight, grabSettings.ColorDepth, workingFileNameList[0]);
                }

                if (grabSettings.NumberOfFrames > 1)
                {
                    // Without a reduced area, the full scan resolution is the frame size. With
                    // one, the size is the device-adjusted area reported during acquisition.
                    var size = new Size();
                    if (grabSettings.ReducedAreaRegion.IsEmpty)
                    {
                        size.Width = grabSettings.ScanResolution.Width;
                        size.Height = grabSettings.ScanResolution.Height;
                    }
                    else
                    {
                        size.Width = imageWidth;
                        size.Height = imageHeight;
                    }

                    // The parameter class must match DciStrategy because DoIntegrationOrDcfi casts
                    // to it. DoIntegrationParameters covers every non-DCFI strategy; if that
                    // strategy is not Integration, nothing runs and RawImage is still frame 0.
                    IIntegrationParameters parameters;
                    if (grabSettings.DciStrategy == DciStrategy.Dcfi)
                    {
                        parameters = new DoDcfiParameters()
                        {
                            ImageFileNames = workingFileNameList
                            ,
                            ImageGrabSettings = grabSettings
                            ,
                            Size = size
                        };
                    }
                    else
                    {
                        parameters = new DoIntegrationParameters()
                        {
                            ImageFileNames = workingFileNameList
                            ,
                            ImageGrabSettings = grabSettings
                            ,
                            Size = size
                            ,
                            RawImage = finalImage
                        };
                    }
                    DoIntegrationOrDcfi(parameters);

                    if (parameters.ResultException != null)
                    {
                        throw new SALImagingException("DoIntegrationOrDcfi for BigSnapshot failed: " + parameters.ResultException.Message, parameters.ResultException);
                    }

                    // The result sits in a different member for each parameter type: DCFI yields a
                    // BitmapSource that is converted to RawImage, while integration updates
                    // RawImage in place.
                    var dcfiParameters = parameters as DoDcfiParameters;
                    if (dcfiParameters != null)
                    {
                        finalImage = AdornedBitmapSourceConversions.ToRawImage(new AdornedBitmapSource(dcfiParameters.BitmapSource));
                    }
                    else
                    {
                        finalImage = ((DoIntegrationParameters)parameters).RawImage;
                    }
                }

                // DoDcfi and DoIntegration delete frames 1 and up as they consume them; frame 0's
                // file is removed here.
                if (File.Exists(workingFileNameList[0]))
                {
                    File.Delete(workingFileNameList[0]);
                }

                bigSnapshotCtrl.ReleaseServerConnection();
                SalLogger.Log("Thread finished");
            }
            catch (SALImagingException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new SALImagingException("Image grab action failed: " + exception.Message, exception);
            }
            finally
            {
                //clean up any memory...
                GC.Collect();

                lock (stateLock)
                {
                    state = State.Idle;
                }
            }
            return finalImage;
        }

        /// <summary>
        /// Wraps any failure from reading or writing in a generic Exception, which the caller then
        /// wraps again in SALImagingException.
        /// </summary>
        private void ConvertRawBigSnapShotToTiff(string sourcePath, string rendarioTiffMetadata, int imageWidth, int imageHeight, int bitDepth, string destinationPath)
        {
            try
            {
                // The iterator does not run until WriteLineByLine starts enumerating it, so errors
                // from opening the raw file also surface inside this try.
                var RawDataSource = GetDiskImageLines(sourcePath, imageWidth);

                TiffWriter.WriteLineByLine(RawDataSource, rendarioTiffMetadata, imageWidth, imageHeight, bitDepth, destinationPath);
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to convert raw data to tiff file. Check the inner exception.", ex);
            }
        }

        /// <summary>
        /// Yields the parts one at a time as the consumer asks for them; lineSize is passed through
        /// to the reader as given.
        /// </summary>
        private IEnumerable<byte[]> GetDiskImageLines(string path, int lineSize)
        {
            var lineBasedImage = new TiffWriterImage(path, lineSize);
            for (int i = 0; i < lineBasedImage.PartCount; i++)
            {
                byte[] imageLineData = lineBasedImage.GetPart(i);

                yield return imageLineData;
            }
        }

        /// <summary>
        /// Same split as the adorned variant, but each frame is read as a RawImage and converted to
        /// adorned form for the CVL operators, and the result is converted back to RawImage.
        /// </summary>
        public RawImage GrabCVLBigSnapshot(ImageGrabSettings grabSettings, RendarioObjectmodelObject instumentServer)
        {
            Func<IAdornedBitmapSource, RawImage> GetAdornedImageAsReturnTypeFunction = (image) => AdornedBitmapSourceConversions.ToRawImage(image);

            if (grabSettings.NumberOfFrames > 1)
                return GrabBigSnapshotImage<RawImage>(grabSettings, instumentServer,
                    (size, frameFileName) => AdornedBitmapSourceConversions.ToIAdornedBitmapSource(ReadRawImage(size.Width, size.Height, grabSettings.ColorDepth, frameFileName)),
                    GetAdornedImageAsReturnTypeFunction);
            else
                return GrabBigSnapShotSingleImage<RawImage>(grabSettings, instumentServer,
                    (size, frameFileName) => AdornedBitmapSourceConversions.ToIAdornedBitmapSource(ReadRawImage(size.Width, size.Height, grabSettings.ColorDepth, frameFileName)),
                    GetAdornedImageAsReturnTypeFunction);
        }

        /// <summary>
        /// Producer and consumer pipeline: this thread scans frames in order and queues each file
        /// name, while a background thread started after frame 0 dequeues frames in index order,
        /// reads each file through the first delegate, folds it into the running result and
        /// converts the result through the second delegate. Scanning frame n overlaps integration
        /// of earlier frames. A failure on either side stops the other: acquisition cancels the
        /// token, and integration stores its exception, which acquisition checks after each frame
        /// and which is rethrown after the join.
        /// </summary>
        private TImage GrabBigSnapshotImage<TImage>(ImageGrabSettings grabSettings, RendarioObjectmodelObject instumentServer,
            Func<Size, string, IAdornedBitmapSource> getFileImageAsAdornedBitmapSourceFunction,
            Func<IAdornedBitmapSource, TImage> getAdornedImageAsReturnTypeFunction)
                where TImage : class
        {
            SalLogger.Log("Beginning BigSnapshot DCFI processing");
            var totalStopwatch = new Stopwatch();
            totalStopwatch.Start();

            // Full scan size by default. After frame 0 it is replaced by the controller's reported
            // partial size, before the integration thread starts; the closures capture this local,
            // so every later read uses the adjusted size.
            var imageSize = new Size(grabSettings.ScanResolution.Width, grabSettings.ScanResolution.Height);
            // Set once, after frame 0, by mapping DriftCorrectionSettings.RegionOfInterest onto
            // the actual frame size; the integrate closure reads it.
            Rectangle? reducedAreaForDriftCorrection = null;
            // Entries are frame index and raw file name in acquisition order; only the integration
            // thread dequeues, and it does so in order, so the head is the next frame it needs.
            var imageQueue = new ConcurrentQueue<(int index, string indexFileName)>();
            Thread integrationThread = null;
            // Auto-reset: each Set after a later frame wakes one wait, and a Set made while nobody
            // waits stays signalled for the next wait, so a frame queued between the peek and the
            // wait is not missed.
            var integrationWaitHandle = new AutoResetEvent(initialState: false);
            var integrationCancellationTokenSource = new CancellationTokenSource();
            // Set by the acquiring thread after its loop; once it is true, the integration thread
            // dequeues without waiting.
            var acquisitionComplete = false;
            Exception integrationException = null;
            TImage finalImage = default;

            // Formats the template with the given frame name, so "4" gives BigSnapshot_4.raw.
            Func<string, string, string> getTempFilename = (filename, suffix) => string.Format(TempFilename, filename);

            Action<int, string> Enqueue = (imgIndex, imageFileName) =>
            {
                SalLogger.Log(string.Format("Enqueuing image for frame [{0}]", imgIndex));
                imageQueue.Enqueue((imgIndex, imageFileName));
            };

            // Scans one frame with the same timeout retry as the other grabs, using the requested
            // pixel area, and queues the final file name, retry suffix included, only after a
            // successful scan; a rethrow leaves nothing queued for that index.
            Func<Rectangle, int, (string indexFileName, TimeSpan acquisitionTime)> acquireImage = (pixelReducedArea, imgIndex) =>
            {
                SalLogger.Log(string.Format("Acquiring frame [{0}]", imgIndex));
                var acquisitionStopwatch = new Stopwatch();
                acquisitionStopwatch.Start();

                var currentFileName = getTempFilename(imgIndex.ToString(), null);
                var success = false;
                var retry = 0;
                do
                {
                    try
                    {
                        if (grabSettings.ReducedAreaRegion.IsEmpty)
                        {
                            DoSnapshot(grabSettings, currentFileName);
                        }
                        else
                        {
                            DoPartialSnapshot(grabSettings, currentFileName, pixelReducedArea.X, pixelReducedArea.Y, pixelReducedArea.Width, pixelReducedArea.Height);
                        }

                        success = true;
                    }
                    catch (ApplicationException ex)
                    {
                        SalLogger.LogException(ex);
                        SalLogger.Log("Resetting Bs.");
                        bigSnapshotCtrl.ReleaseServerConnection();
                        bigSnapshotCtrl = null;
                        bigSnapshotCtrl = BigSnapshotFactory.CreateBigSnapshot(sessionInfo, grabActionObjectModelName);
                        if (!ex.Message.ToLower().Contains("timeout"))
                        {
                            SalLogger.LogError("Bigsnap shot threw a non timeout exception.");
                            throw;
                        }
                        retry++;
                        if (retry > MaxRetries)
                        {
                            throw;
                        }
                        //setup unique file names on retry
                        currentFileName = string.Format(TempFilename, string.Format("{0}_retry{1}", imgIndex, retry));
                        SalLogger.Log("Retrying Big Snapshot");
                        bigSnapshotCtrl.InitServerConnection(instumentServer, System.Windows.Forms.Application.ProductName, "");
                    }
                } while (success == false && retry <= MaxRetries);

                acquisitionStopwatch.Stop();

                // Queued before the timing is returned, so the integration thread can take this
                // frame while the caller is still bookkeeping.
                Enqueue(imgIndex, currentFileName);

                SalLogger.Log(string.Format("Frame [{0}] acquired - {1}", imgIndex, acquisitionStopwatch.Elapsed.ToString(@"mm\:ss\:fff")));

                return (currentFileName, acquisitionStopwatch.Elapsed);
            };

            // Blocks until the queue head carries an index of at least frameIndex, waking on each
            // acquisition signal or on cancellation and checking again after at most three
            // minutes; it returns how long it waited. On cancellation it returns early and leaves
            // the caller to check the token.
            Func<int, TimeSpan> waitForFrame = (frameIndex) =>
            {
                var signalStopwatch = new Stopwatch();
                signalStopwatch.Start();
                var index = getIndexWithIntegratedImageAvailableToPossesss();
                // Because frames leave the queue in order, the head equals frameIndex as soon as
                // that frame has been acquired.
                while (index < frameIndex)
                {
                    SalLogger.Log(string.Format("Frame for index [{0}] is not yet ready - latest available frame is [{1}] - waiting for signal", frameIndex, index));
                    // The three-minute limit bounds a single wait only; the loop keeps waiting
                    // until the frame arrives or the token is cancelled.
                    WaitHandle.WaitAny(new[] { integrationWaitHandle, integrationCancellationTokenSource.Token.WaitHandle }, TimeSpan.FromMinutes(3));


                    if (integrationCancellationTokenSource.IsCancellationRequested)
                    {
                        SalLogger.LogWarning(string.Format("Integration was cancelled at frame [{0}]", frameIndex));
                        break;
                    }

                    index = getIndexWithIntegratedImageAvailableToPossesss();
                }
                signalStopwatch.Stop();
                return signalStopwatch.Elapsed;

                // Returns the head's index without removing it, or -1 when nothing can be peeked;
                // with frames 2 and 3 queued it returns 2.
                int getIndexWithIntegratedImageAvailableToPossesss()
                {
                    if (imageQueue.IsEmpty)
                    {
                        SalLogger.Log("imageQueue is empty");
                        return -1;
                    }
                    else if (imageQueue.TryPeek(out var entry))
                    {
                        SalLogger.Log($"available index = {entry.index}");
                        return entry.index;
                    }
                    else
                    {
                        SalLogger.Log($"Could not peek queue");
                        return -1;
                    }
                }
            };

            // Removes the head and requires it to be the requested frame, so an out-of-order or
            // missing entry stops integration with an exception. The raw file is read at the
            // current imageSize, optionally saved as a TIFF, and then deleted, with delete
            // failures ignored.
            Func<int, IAdornedBitmapSource> dequeueIndexedImage = (imgIndex) =>
            {
                SalLogger.Log(string.Format("Dequeuing image for frame [{0}] - queue size is [{1}]", imgIndex, imageQueue.Count));
                if (!imageQueue.TryDequeue(out var entry))
                    throw new Exception("Could not dequeue next frame data");
                else if (entry.index != imgIndex)
                    throw new Exception($"Frame index [{entry.index}] was unexpected - expected [{imgIndex}]");

                var frameImage = getFileImageAsAdornedBitmapSourceFunction(imageSize, entry.indexFileName);
                if (grabSettings.SaveDCFIFrameImages)
                {
                    SaveBitmapImageForFrame(grabSettings, imgIndex, frameImage);
                }

                try { File.Delete(entry.indexFileName); } catch { }

                return frameImage;
            };

            // Passes the running result, the new frame, the drift region and frameIndex to the CVL
            // real-time drift-corrected integration operator and returns its result.
            Func<IAdornedBitmapSource, IAdornedBitmapSource, int, IAdornedBitmapSource> integrate = (prev, indexed, frameIndex) =>
            {
                return ComputerVisionLibrary.CVL.Operators.DriftCorrectedFrameIntegrationRealTime(
                    prev,
                    indexed,
                    reducedAreaForDriftCorrection,
                    frameIndex);
            };

            // Runs on the background thread: frame 0 seeds the result without integration, then
            // frames 1 to NumberOfFrames - 1 are awaited, dequeued and integrated. finalImage is
            // assigned after each step, so it holds the latest result and stays at its default if
            // no frame beyond 0 is integrated. Exceptions are stored, not thrown, for the
            // acquiring thread to see.
            ThreadStart integrationAction = () =>
            {
                var integrationStopwatch = new Stopwatch();
                integrationStopwatch.Start();

                try
                {
                    SalLogger.Log("Beginning frame integration");

                    // Frame 0 was queued before this thread started, so it is taken without
                    // waiting.
                    var integratedImage = dequeueIndexedImage(0);

                    var totalIntegrationTime = new TimeSpan();
                    for (int i = 1; i < grabSettings.NumberOfFrames; i++)
                    {
                        // While acquisition is still running, cancellation is checked before and
                        // after waiting; after acquisition ends, every remaining frame is already
                        // queued.
                        if (acquisitionComplete)
                        {
                            SalLogger.Log(string.Format("Beginning integration of frame [{0}]", i));
                        }
                        else
                        {
                            if (integrationCancellationTokenSource.IsCancellationRequested)
                            {
                                SalLogger.LogWarning(string.Format("Integration was cancelled at frame [{0}]", i));
                                break;
                            }

                            var waitForSignalTime = waitForFrame(i);
                            if (integrationCancellationTokenSource.IsCancellationRequested)
                            {
                                SalLogger.LogWarning(string.Format("Integration was cancelled at frame [{0}]", i));
                                break;
                            }
                            SalLogger.Log(string.Format("Beginning integration of frame [{0}] wait signal after {1}", i, waitForSignalTime.ToString(@"mm\:ss\:fff")));
                        }
                        var integrationIndexStopwatch = new Stopwatch();
                        integrationIndexStopwatch.Start();

                        var bla = dequeueIndexedImage(i);

                        integratedImage = integrate(integratedImage, bla, i);
                        integrationIndexStopwatch.Stop();
                        totalIntegrationTime += integrationIndexStopwatch.Elapsed;

                        //we need to clean up the **INTERMEDIATE** integration results that we're about to overwrite...
                        File.Delete(getTempFilename(0.ToString(), null));

                        SalLogger.Log(string.Format("Integration of fame [{0}] took {1}", i, integrationIndexStopwatch.Elapsed.ToString(@"mm\:ss\:fff")));

                        // Converting after every step keeps finalImage usable even if a later
                        // frame breaks the loop.
                        finalImage = getAdornedImageAsReturnTypeFunction(integratedImage);
                    }

                    SalLogger.Log("Frame integration complete - aggregated time " + totalIntegrationTime.ToString(@"mm\:ss\:fff"));
                }
                catch (Exception ex)
                {
                    SalLogger.LogException(ex, "Some error during Integration");
                    integrationException = ex;
                }
                finally
                {
                    integrationStopwatch.Stop();
                    SalLogger.Log("Total time on the integration thread " + integrationStopwatch.Elapsed.ToString(@"mm\:ss\:fff"));
                }
            };

            // Double check: a busy state fails at once without taking the lock, and the check
            // under the lock settles two callers that both saw Idle. These throws come before the
            // try, so they leave state as the running grab set it.
            if (state == State.Idle)
            {
                lock (stateLock)
                {
                    if (state == State.Idle)
                    {
                        state = State.Acquiring;
                    }
                    else
                    {
                        throw new SALImagingException("Cannot start big image grab action");
                    }
                }
            }
            else
            {
                throw new SALImagingException("Cannot start big image grab action");
            }

            try
            {
                //In the case of savign directly to file, we need to create a temp file so the image integration will use it
                if (grabSettings is ImageGrabSettingsFile fileGrabSettings)
                {
                    TempFilename = fileGrabSettings.FileName;
                }


                //Delete all files from temp folder
                var fileName = Path.GetFileName(string.Format(TempFilename, "*"));
                // Same cleanup as the other grabs: the * pattern is matched in the template's
                // directory, and files held open elsewhere are skipped.
                var tempDirectoryName = Path.GetDirectoryName(string.Format(TempFilename, 0));
                var filesInDir = Directory.GetFiles(tempDirectoryName, fileName);

                foreach (var file in filesInDir)
                {
                    var fullFileName = Path.Combine(tempDirectoryName, file);
                    if (FileInUse(fullFileName) == false)
                    {
                        File.Delete(fullFileName);
                    }
                }

                //Delete the Acquired Image stored for DCFI Processing
                if (grabSettings.SaveDCFIFrameImages)
                {
                    // Runs before scanning, so saved frame images past their age limit are removed
                    // and the folder exists before the integration thread writes into it.
                    DeleteAcquiredFramesAfterTimeOut(grabSettings);
                }

                bigSnapshotCtrl.InitServerConnection(instumentServer, System.Windows.Forms.Application.ProductName, "");
                SalLogger.Log("Beginning frame acquisition");

                // Converted once and reused for each frame's partial scan; when ReducedAreaRegion
                // is empty the value is still computed, but only the full-frame branch runs.
                var pixelReducedArea = ReducedAreaHelper.GetPixelReducedArea(grabSettings.ScanResolution, grabSettings.ReducedAreaRegion);
                int imgIndex = 0;
                var totalAcquistionTime = new TimeSpan();
                for (imgIndex = 0; imgIndex < grabSettings.NumberOfFrames; imgIndex++)
                {
                    var (indexFileName, acquisitionTime) = acquireImage(pixelReducedArea, imgIndex);
                    totalAcquistionTime += acquisitionTime;

                    // Frame 0 sets up what the integration thread reads, the actual frame size and
                    // the drift region, before the thread is created, because its closures read
                    // those locals.
                    if (imgIndex == 0)
                    {
                        if (!grabSettings.ReducedAreaRegion.IsEmpty)
                        {

                            var x = pixelReducedArea.X;
                            var y = pixelReducedArea.Y;
                            var w = pixelReducedArea.Width;
                            var h = pixelReducedArea.Height;
                            bigSnapshotCtrl.GetActualPartialSnapshotSize(grabSettings.ScanResolution.Width, grabSettings.ScanResolution.Height, ref x, ref y, ref w, ref h);

                            imageSize.Width = w;
                            imageSize.Height = h;
                        }

                        reducedAreaForDriftCorrection = ReducedAreaHelper.GetPixelReducedArea(
                            new ScanResolution(imageSize.Width, imageSize.Height),
                            grabSettings.DriftCorrectionSettings.RegionOfInterest);

                        // A background thread does not keep the process alive on its own, and it
                        // runs at above-normal priority.
                        integrationThread = new Thread(integrationAction)
                        {
                            Priority = ThreadPriority.AboveNormal,
                            IsBackground = true
                        };
                        integrationThread.Start();
                    }
                    else
                    {
                        // Wakes the integration thread if it is waiting for this frame.
                        var proceedSignalled = integrationWaitHandle.Set();
                    }

                    //If there is an integration exceptions then we need to stop acquiring BigSnapshot images
                    if (integrationException != null)
                    {
                        break;
                    }
                }
                // Set after the loop ends; from then on the integration thread dequeues without
                // waiting.
                acquisitionComplete = true;
                if (integrationException == null)
                {
                    SalLogger.Log("Frame acquisition complete - aggregated time " + totalAcquistionTime.ToString(@"mm\:ss\:fff"));
                }
                else
                {
                    SalLogger.LogWarning("Frame acquisition interrupted due to integration error(s) - aggregated time " + totalAcquistionTime.ToString(@"mm\:ss\:fff"));
                }
            }
            catch (Exception ex)
            {
                // Cancelling wakes and stops the integration thread before the exception
                // propagates, and the join below is skipped on this route.
                SalLogger.LogException(ex, "Some error during Acquisition");
                integrationCancellationTokenSource.Cancel();
                throw;
            }
            finally
            {
                // Unlike the other grabs, this route releases the connection and resets state as
                // soon as acquisition ends, before integration has finished.
                bigSnapshotCtrl.ReleaseServerConnection();
                //clean up any memory...
                GC.Collect();

                lock (stateLock)
                {
                    state = State.Idle;
                }
            }


            SalLogger.Log("Waiting for integration to finish");
            // Reached only after the acquisition loop finished or broke off, so the thread was
            // started at frame 0; this route is used only for more than one frame.
            integrationThread.Join();
            SalLogger.Log("Done waiting");


            totalStopwatch.Stop();
            SalLogger.Log("DCFI total processing (acquisition + integration) time for " + grabSettings.NumberOfFrames + " frames took " + totalStopwatch.Elapsed.ToString(@"mm\:ss\:fff"));

            //If Integration Exceptions happened stop processing and throw the exception
            if (integrationException != null)
            {
                // An integration error takes precedence over the partial result; otherwise
                // finalImage holds the last integrated step.
                throw integrationException;
            }
            return finalImage;
        }

        /// <summary>
        /// Scans one frame with the usual timeout retry, releases the connection, then reads the
        /// file back at the scanned size and converts it. It takes no state lock and cleans up no
        /// old files, and it leaves the raw file on disk.
        /// </summary>
        private TImage GrabBigSnapShotSingleImage<TImage>(ImageGrabSettings grabSettings, RendarioObjectmodelObject instumentServer,
            Func<Size, string, IAdornedBitmapSource> getFileImageAsAdornedBitmapSourceFunction,
            Func<IAdornedBitmapSource, TImage> getAdornedImageAsReturnTypeFunction)
                where TImage : class
        {
            // Uses the frame 0 name; retries use names such as BigSnapshot_retry1.raw.
            string currentFileName = string.Format(TempFilename, 0);
            var pixelReducedArea = ReducedAreaHelper.GetPixelReducedArea(grabSettings.ScanResolution, grabSettings.ReducedAreaRegion);
            var success = false;
            var retry = 0;
            var imageSize = new Size(grabSettings.ScanResolution.Width, grabSettings.ScanResolution.Height);
            bigSnapshotCtrl.InitServerConnection(instumentServer, System.Windows.Forms.Application.ProductName, "");
            do
            {
                try
                {
                    if (grabSettings.ReducedAreaRegion.IsEmpty)
                    {
                        DoSnapshot(grabSettings, currentFileName);
                    }
                    else
                    {
                        // The device may adjust the requested partial area, so the reported
                        // size is used to read the image.
                        DoPartialSnapshot(grabSettings, currentFileName, pixelReducedArea.X, pixelReducedArea.Y, pixelReducedArea.Width, pixelReducedArea.Height);
                        int x0 = pixelReducedArea.X;
                        int y0 = pixelReducedArea.Y;
                        int width = pixelReducedArea.Width;
                        int height = pixelReducedArea.Height;
                        GetActualPartialSnapshotSize(grabSettings.ScanResolution.Width, grabSettings.ScanResolution.Height, ref x0, ref y0, ref width, ref height);
                        imageSize = new Size(width, height);
                    }

                    success = true;
                }
                catch (ApplicationException ex)
                {
                    SalLogger.LogException(ex);
                    SalLogger.Log("Resetting Bs.");
                    bigSnapshotCtrl.ReleaseServerConnection();
                    bigSnapshotCtrl = null;
                    bigSnapshotCtrl = BigSnapshotFactory.CreateBigSnapshot(sessionInfo, grabActionObjectModelName);
                    if (!ex.Message.ToLower().Contains("timeout"))
                    {
                        SalLogger.LogError("Bigsnap shot threw a non timeout exception.");
                        throw;
                    }
                    retry++;
                    if (retry > MaxRetries)
                    {
                        throw;
                    }
                    //setup unique file names on retry
                    currentFileName = string.Format(TempFilename, string.Format("retry{0}", retry));
                    SalLogger.Log("Retrying Big Snapshot");
                    bigSnapshotCtrl.InitServerConnection(instumentServer, System.Windows.Forms.Application.ProductName, "");
                }

            } while (success == false && retry <= MaxRetries);

            bigSnapshotCtrl.ReleaseServerConnection();

            var adornedImage = getFileImageAsAdornedBitmapSourceFunction(imageSize, currentFileName);
            SalLogger.Log("Bigsnap shot " + currentFileName + " Single Image acquired.");

            return getAdornedImageAsReturnTypeFunction(adornedImage);
        }

        /// <summary>
        /// Prefers the system temp path, which ends in a separator so the file template can be
        /// appended; otherwise it falls back to a fixed folder and creates it if needed.
        /// </summary>
        private string GetTempFilePath()
        {
            string fileDestination = @"C:\Temp\";
            var currentTemp = Path.GetTempPath();
            if (Directory.Exists(currentTemp))
            {
                return currentTemp;
            }

            if (!Directory.Exists(fileDestination))
            {
                Directory.CreateDirectory(fileDestination);

            }
            return fileDestination;
        }

        /// <summary>
        /// Response for checking the File lock.
        /// </summary>
        /// <param name="path"></param>
        /// <returns>False-File lock released. True - Still Locked.</returns>
        private bool FileInUse(string path)
        {
            // Opening with OpenOrCreate would create a missing file, but cleanup only passes files
            // it has just listed. Only an IOException whose message contains the sharing-violation
            // text counts as in use; other IOExceptions, and other exception types, propagate into
            // the grab's error handling.
            try
            {
                using (new FileStream(path, FileMode.OpenOrCreate)) { }
                return false;
            }
            catch (IOException e)
            {
                if (e.Message.Contains("The process cannot access the file") == true)
                {
                    return true;
                }
                throw;
            }
        }

        #region "DCFI/DCFM Processing"

        /// <summary>
        /// Runs the routine chosen by DciStrategy and stores any exception, including an invalid
        /// cast when the parameter class does not match the strategy, in ResultException instead of
        /// throwing, so callers must check it. Strategies other than Dcfi and Integration do
        /// nothing.
        /// </summary>
        private void DoIntegrationOrDcfi(IIntegrationParameters parameters)
        {
            try
            {
                Throw.IfNull(parameters.ImageFileNames);
                Throw.IfNull(parameters.ImageGrabSettings);
                Throw.IfNull(parameters.Size);

                if (parameters.ImageGrabSettings.DciStrategy == DciStrategy.Dcfi)
                {
                    DoDcfi((DoDcfiParameters)parameters); // downcast required to access extended members
                }
                else if (parameters.ImageGrabSettings.DciStrategy == DciStrategy.Integration)
                {
                    DoIntegration((DoIntegrationParameters)parameters); // downcast required to access extended members
                }
            }
            catch (Exception ex)
            {
                parameters.ResultException = ex;
            }
        }

        /// <summary>
        /// Drift-corrects frames 1 to n - 1 against frame 0 over a region taken from the
        /// drift-correction settings, and puts the result in parameters.BitmapSource.
        /// </summary>
        private void DoDcfi(DoDcfiParameters parameters)
        {
            int numberOfFrames = parameters.ImageGrabSettings.NumberOfFrames;
            var size = parameters.Size;
            // The region of interest is mapped onto the actual frame size, which may be a reduced
            // area.
            var pixelReducedArea = ReducedAreaHelper.GetPixelReducedArea(
                new ScanResolution(size.Width, size.Height)
                , parameters.ImageGrabSettings.DriftCorrectionSettings.RegionOfInterest);

            // If the ReducedAreaRegion is not supplied then use the whole image
            if (pixelReducedArea.IsEmpty)
            {
                // No region means the whole frame: 1024 by 768 gives Rectangle(0, 0, 1023, 767).
                pixelReducedArea = new Rectangle(0, 0, size.Width - 1, size.Height - 1);
            }

            SalLogger.Log(string.Format("Starting DCFI with number of frames {0} and with drift correction. Size of the images is {1}x{2}", numberOfFrames, size.Width, size.Height));
            SalLogger.Log($"EnableDCFIWithCVL = [{ configuration.EnableDCFIWithCVL}]");
            // A result is produced only when EnableDCFIWithCVL is false; when it is true this
            // method just logs, and BitmapSource stays null.
            if (configuration.EnableDCFIWithCVL == false)
            {
                Rendario.ImageProcessing.Interface.Raw.IRawImageProcessing irawimageprocessing = Rendario.ImageProcessing.ImgProc.GetIRawImageProcessing();

                // Frame 0 is the reference the drift-corrected imager is built on; each later
                // frame is read, added, disposed and its file deleted in turn, while frame 0's
                // file is left for the caller.
                using (var workingImage = ReadRawImage(size.Width, size.Height, parameters.ImageGrabSettings.ColorDepth, parameters.ImageFileNames[0]))
                using (var featureImager = irawimageprocessing.FeatureAlignment.GetDriftCorrectedImaging(workingImage, pixelReducedArea))
                {
                    for (int i = 1; i < numberOfFrames; i++)
                    {
                        using (var frameImage = ReadRawImage(size.Width, size.Height, parameters.ImageGrabSettings.ColorDepth, parameters.ImageFileNames[i]))
                        {
                            featureImager.AddImage(frameImage);
                        }
                        File.Delete(parameters.ImageFileNames[i]);
                    }

                    parameters.BitmapSource = featureImager.DCImage.ToAdornedBitmapSource().Image;
                }
            }
            SalLogger.Log("DCFI Finished");
        }

        /// <summary>
        /// Folds frames 1 to n - 1 into parameters.RawImage, which must already hold frame 0's
        /// image, and passes numberOfFrames to Integrate at every step. Each frame image is
        /// disposed and its file deleted right after use.
        /// </summary>
        private void DoIntegration(DoIntegrationParameters parameters)
        {
            int numberOfFrames = parameters.ImageGrabSettings.NumberOfFrames;
            SalLogger.Log(string.Format("Starting Integration with number of frames {0} and without drift correction. Size of the images is {1}x{2}", numberOfFrames, parameters.Size.Width, parameters.Size.Height));
            Rendario.ImageProcessing.Interface.Raw.IRawImageProcessing irawimageprocessing = Rendario.ImageProcessing.ImgProc.GetIRawImageProcessing();
            for (int i = 1; i < numberOfFrames; i++)
            {
                RawImage frameImage = ReadRawImage(
                    parameters.Size.Width
                    , parameters.Size.Height
                    , parameters.ImageGrabSettings.ColorDepth
                    , parameters.ImageFileNames[i]);

                parameters.RawImage = irawimageprocessing.Conversions.Integrate(parameters.RawImage, frameImage, numberOfFrames);

                frameImage.Dispose();
                File.Delete(parameters.ImageFileNames[i]);
            }
            SalLogger.Log("Integration Finished");
        }

        /// <summary>
        /// Members that DoIntegrationOrDcfi needs from either parameter class; each class adds its
        /// own result member.
        /// </summary>
        private interface IIntegrationParameters
        {
            ImageGrabSettings ImageGrabSettings { get; set; }
            List<string> ImageFileNames { get; set; }
            Size Size { get; set; }
            Exception ResultException { get; set; }
        }

        /// <summary>
        /// The DCFI result arrives in BitmapSource.
        /// </summary>
        private class DoDcfiParameters : IIntegrationParameters
        {
            public ImageGrabSettings ImageGrabSettings { get; set; }
            public List<string> ImageFileNames { get; set; }
            public BitmapSource BitmapSource { get; set; }
            public Size Size { get; set; }
            public Exception ResultException { get; set; }
        }

        /// <summary>
        /// RawImage is both the input, frame 0, and the accumulated output.
        /// </summary>
        private class DoIntegrationParameters : IIntegrationParameters
        {
            public ImageGrabSettings ImageGrabSettings { get; set; }
            public List<string> ImageFileNames { get; set; }
            public Size Size { get; set; }
            public RawImage RawImage { get; set; }
            public Exception ResultException { get; set; }
        }

        #endregion

        #region "Deletion of Acquired Images"

        /// <summary>
        /// Deletes files in TempAcquiredImagesFolder whose creation time is at least
        /// TimeOutForSavedDCFIFrameImages days old, so 2 means 48 hours; a missing folder is
        /// created instead. Per-file IOExceptions, and any other failure in the listing loop, are
        /// only logged.
        /// </summary>
        private void DeleteAcquiredFramesAfterTimeOut(ImageGrabSettings grabSettings)
        {
            string folderName = grabSettings.TempAcquiredImagesFolder;
            if (Directory.Exists(folderName))
            {
                try
                {
                    var filesInDir = Directory.GetFiles(folderName);

                    foreach (var file in filesInDir)
                    {
                        var ts = (DateTime.Now - File.GetCreationTime(file));

                        if (ts.TotalHours >= (grabSettings.TimeOutForSavedDCFIFrameImages * 24))
                        {
                            try
                            {
                                File.Delete(file);
                            }
                            catch (IOException iOEx)
                            {
                                SalLogger.Log($"Failed to delete temporarily acquired DCFI frame Images: {iOEx}");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    SalLogger.Log($"Unable to delete DCFI frame Images: {ex}");

                }
            }
            else
            {
                Directory.CreateDirectory(folderName);
            }
        }

        /// <summary>
        /// The millisecond timestamp in the name keeps saves of the same frame index from repeated
        /// grabs apart; failures are logged and do not stop integration.
        /// </summary>
        private void SaveBitmapImageForFrame(ImageGrabSettings grabSettings, int imgIndex, IAdornedBitmapSource indexImage)
        {
            try
            {
                string currentFileName = Path.Combine(grabSettings.TempAcquiredImagesFolder, $"DcfiImage_Frame_{imgIndex}_{DateTime.Now:yyyy-MM-dd_HH-mm-ss-fff}.tif");
                indexImage.Save(currentFileName);
            }
            catch (Exception e)
            {
                SalLogger.Log($"Unable to save DCFI frame Images : {e}");
            }
        }

        #endregion "Deletion of Acquired Images"

        /// <summary>
        /// Idle is the default value, so a new instance starts Idle.
        /// </summary>
        private enum State
        {
            Idle,
            Acquiring
        }
    }
}
