using System;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using BitMiracle.LibTiff.Classic;

namespace Common.Imaging
{
    static class TiffHelper
    {
        public const string WatermarkTagAsText = "/[2]Text/{ushort=34665}";
        public const string MetaDataTagAsText = "/[0]Text/Metadata";
        public const string MetadataAsINITagAsText = "/[1]Text/MetadataAsINI";

        // old 6.1 tag for watermark
        private const int WatermarkTag = 42016;
        private const int XmlTag = 34683;
        private const int XtTag = 34682;

        private static Tiff.TiffExtendProc parentExtender;
        private static bool initializedExtender;
        private static readonly object extenderLock = new object();

        /// <summary>
        /// Idempotent call that sets up the tag extender. If the tag extender has already been 
        /// initialized once, it will NOT be initialized again.
        /// </summary>
        private static void SetupTagExtenderIfNeeded()
        {
            //pay attention, do not want to call the initializer more than once, because that results in nested parent extenders!
            lock (extenderLock)
            {
                if (!initializedExtender)
                {
                    parentExtender = Tiff.SetTagExtender(TagExtender);
                    initializedExtender = true;
                }
            }
        }

        /// <summary>
        /// This will take in a raw byte array of the image data (typically from reading a file) and converts it
        /// to an <see cref="AdornedImageStream"/>.
        /// </summary>
        /// <param name="imageData">The entire contents of an image (typically represents a TIFF or PNG)</param>
        /// <returns>An <see cref="AdornedImageStream"/> that represents the stream data, but has adorned metadata.</returns>
        public static AdornedImageStream ConvertByteArrayToAdornedImageStream(byte[] imageData)
        {
            var image = new AdornedImageStream();

            using (var stream = new MemoryStream(imageData))
            {
                if (IsTiff(imageData))
                {
                    //pay attention, do not want to call the initializer more than once, because that results in nested parent extenders!
                    SetupTagExtenderIfNeeded();
                    using (Tiff tiffSource = Tiff.ClientOpen("in-memory", "r", stream, new TiffStream()))
                    {
                        var xmlTagValues = tiffSource.GetField((TiffTag)XmlTag);
                        if (xmlTagValues != null && xmlTagValues.Length > 1)
                        {
                            var xmlString = xmlTagValues[1].ToString().TrimEnd('\0');
                            var metadata = Rendario.Common.Metadata.MetadataQuantified.Deserialize(xmlString);
                            image.Metadata = metadata;
                            image.cachedMetadata = Convert.ToBase64String(Encoding.UTF8.GetBytes(xmlString));
                        }
                        var xtTagValues = tiffSource.GetField((TiffTag)XtTag);
                        if (xtTagValues != null && xtTagValues.Length > 1)
                        {
                            image.ContextAsString = xtTagValues[1].ToString().TrimEnd('\0');
                        }
                        image.IsValidImage = GetValidWaterMark(tiffSource);
                    }
                }
                else if (IsPng(imageData))
                {
                    throw new NotImplementedException(@"Do not have png support yet for tiff helper.");
                }
                else
                {
                    throw new Exception(@"Failed to load image data. Only tiff is supported.");
                }
            }
            return image;
        }

        /// <summary>
        /// This will write the image data of the AdornedImageStream to a file, including any
        /// changes to the internal metadata held in the Metadata property.
        /// </summary>
        /// <param name="imageStream"> 
        ///     The <see cref="AdornedImageStream"/> to save, with any changes
        ///     to the metadata in the Metadata property.
        /// </param>
        /// <param name="filePath">The full path to save the file.</param>
        public static void UpdateMetadataInAdornedImageStreamAndSave(AdornedImageStream imageStream, string filePath)
        {
            string existingMetadata = imageStream.Metadata?.Serialize();
            if (existingMetadata != null)
            {
                string nextMetadata = Convert.ToBase64String(Encoding.UTF8.GetBytes(existingMetadata));;
                if (string.Compare(nextMetadata, imageStream.cachedMetadata) != 0)
                {
                    if (IsTiff(imageStream.imageData))
                    {
                        //pay attention, do not want to call the initializer more than once, because that results in nested parent extenders!
                        SetupTagExtenderIfNeeded();

                        using (Tiff tiffDestination = Tiff.Open(filePath, "w"))
                        using (var memoryStream = new MemoryStream(imageStream.imageData))
                        using (Tiff tiffSourceTmpIn = Tiff.ClientOpen("in-memory", "r", memoryStream, new TiffStream()))
                        {
                            CopyImageData(tiffDestination, tiffSourceTmpIn);
                            tiffDestination.SetField((TiffTag)TiffHelper.XmlTag, existingMetadata.Length, existingMetadata);
                            if (imageStream.ContextAsString != null)
                            {
                                tiffDestination.SetField((TiffTag)TiffHelper.XtTag, imageStream.ContextAsString.Length, imageStream.ContextAsString);
                            }
                            tiffDestination.Flush();
                        }

                        return;
                    }
                }
                else
                {
                    File.WriteAllBytes(filePath, imageStream.imageData);
                }
            }
            else
            {
                File.WriteAllBytes(filePath, imageStream.imageData);
            }
        }

        /// <summary>
        /// This will update the image data of the AdornedImageStream with any
        /// changes to the internal metadata held in the Metadata property.
        /// </summary>
        /// <param name="imageStream"> 
        ///     The <see cref="AdornedImageStream"/> to update with any changes
        ///     to the metadata in the Metadata property.
        /// </param>
        public static void UpdateMetadataInAdornedImageStream(AdornedImageStream imageStream)
        {
            string existingMetadata = imageStream.Metadata?.Serialize();
            if (existingMetadata != null)
            {
                string nextMetadata = Convert.ToBase64String(Encoding.UTF8.GetBytes(existingMetadata));
                if (string.Compare(nextMetadata, imageStream.cachedMetadata) != 0)
                {
                    if (IsTiff(imageStream.imageData))
                    {
                        //pay attention, do not want to call the initializer more than once, because that results in nested parent extenders!
                        SetupTagExtenderIfNeeded();
                        using (var newMemStream = new MemoryStream())
                        {
                            using (Tiff tiffDestination = Tiff.ClientOpen("write-Mem", "w", newMemStream, new TiffStream()))
                            using (var memoryStream = new MemoryStream(imageStream.imageData))
                            using (Tiff tiffSource = Tiff.ClientOpen("in-memory", "r", memoryStream, new TiffStream()))
                            {
                                CopyImageData(tiffDestination, tiffSource);
                                tiffDestination.SetField((TiffTag)TiffHelper.XmlTag, existingMetadata.Length, existingMetadata);
                                if (imageStream.ContextAsString != null)
                                {
                                    tiffDestination.SetField((TiffTag)TiffHelper.XtTag, imageStream.ContextAsString.Length, imageStream.ContextAsString);
                                }
                                tiffDestination.Flush();
                            }
                            imageStream.imageData = newMemStream.ToArray();
                        }
                        imageStream.cachedMetadata = nextMetadata;
                    }
                }
            }
        }

        #region internals copied from BASE project /ThumbnailProvider/<name>
        private static void TagExtender(Tiff tif)
        {
            TiffFieldInfo[] XmlTagInfo = 
            {
                new TiffFieldInfo ((TiffTag)XmlTag, -1, -1, TiffType.ASCII, FieldBit.Custom, true, true, "IMG_GUID"),
                new TiffFieldInfo ((TiffTag)XtTag, -1, -1, TiffType.ASCII, FieldBit.Custom, true, true, "XtTag")
            };

            tif.MergeFieldInfo(XmlTagInfo, XmlTagInfo.Length);
            if (parentExtender != null)
                parentExtender(tif);
        }

        private static bool IsTiff(byte[] imageData)
        {
            return
                imageData.Length > 2 &&
                (imageData[0] == 0x49 && imageData[1] == 0x49 && imageData[2] == 0x2A ||
                 imageData[0] == 0x4D && imageData[1] == 0x4D && imageData[2] == 0x2A);
        }

        private static bool IsPng(byte[] imageData)
        {
            return
                imageData.Length > 2 &&
                (imageData[0] == 137 && imageData[1] == 80 && imageData[2] == 78 && imageData[3] == 71);
        }

        private static string CalculateWatermarkFromImageData(Tiff tiff)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            md5.Initialize();
            byte[] sign = Encoding.UTF8.GetBytes("Rendario Company");
            int imageHeight = tiff.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
            int stride = tiff.ScanlineSize();
            byte[] tempData = new byte[imageHeight * stride + sign.Length];
            for (int i = 0; i < sign.Length; i++)
            {
                tempData[i] = sign[i];
            }
            byte[][] scanLines = new byte[imageHeight][];
            for (int scanLineIdx = 0; scanLineIdx < imageHeight; scanLineIdx++)
            {
                scanLines[scanLineIdx] = new byte[stride];
                tiff.ReadScanline(scanLines[scanLineIdx], scanLineIdx);
                Array.Copy(scanLines[scanLineIdx], 0, tempData, sign.Length + scanLineIdx * stride, stride);
            }
            return ByteArrayToString(md5.ComputeHash(tempData));
        }

        private static bool GetValidWaterMark(Tiff tiff)
        {
            string watermarkFromImageData = CalculateWatermarkFromImageData(tiff);
            string savedValue = null;
            bool watermarksAreSame = false;
            FieldValue[] result = tiff.GetField((TiffTag)34665);
            if (result != null)
            {
                if (tiff.ReadEXIFDirectory(result[0].ToInt()))
                {
                    FieldValue[] watermarkFieldValue = tiff.GetField((TiffTag)WatermarkTag);
                    if (watermarkFieldValue != null)
                        savedValue = watermarkFieldValue[0].ToString();
                }
            }
            if (savedValue != null)
                watermarksAreSame = string.Compare(savedValue, watermarkFromImageData) == 0;
            return watermarksAreSame;
        }

        private static void CopyImageData(Tiff destination, Tiff source)
        {
            // The source's watermark goes into an EXIF directory of the destination, so that the copy
            // stays valid; it is written ahead of the image data, as the library has no call for it.
            FieldValue[] exifDirectory = source.GetField((TiffTag)34665);
            if (exifDirectory != null && source.ReadEXIFDirectory(exifDirectory[0].ToInt()))
            {
                FieldValue[] watermarkFieldValue = source.GetField((TiffTag)WatermarkTag);
                source.SetDirectory(0);
                if (watermarkFieldValue != null)
                {
                    byte[] watermark = Encoding.ASCII.GetBytes(watermarkFieldValue[0].ToString() + "\0");
                    long offset = destination.GetStream().Seek(destination.Clientdata(), 0, SeekOrigin.End);
                    var directory = new BinaryWriter(new MemoryStream());
                    directory.Write((ushort)1);
                    directory.Write((ushort)WatermarkTag);
                    directory.Write((ushort)TiffType.ASCII);
                    directory.Write(watermark.Length);
                    directory.Write((int)offset + 18);
                    directory.Write(0);
                    directory.Write(watermark);
                    byte[] directoryBytes = ((MemoryStream)directory.BaseStream).ToArray();
                    destination.GetStream().Write(destination.Clientdata(), directoryBytes, 0, directoryBytes.Length);
                    destination.SetField(TiffTag.EXIFIFD, offset);
                }
            }

            int valWidth = source.GetField(TiffTag.IMAGEWIDTH)[0].ToInt();
            int valHeight = source.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
            int valBitsPerSample = source.GetField(TiffTag.BITSPERSAMPLE)[0].ToInt();
            int valPhotometric = source.GetField(TiffTag.PHOTOMETRIC)[0].ToInt();
            int valSamplesPerPixel = source.GetField(TiffTag.SAMPLESPERPIXEL)[0].ToInt();

            destination.SetField(TiffTag.IMAGEWIDTH, valWidth);
            destination.SetField(TiffTag.IMAGELENGTH, valHeight);
            destination.SetField(TiffTag.BITSPERSAMPLE, valBitsPerSample);
            destination.SetField(TiffTag.PHOTOMETRIC, valPhotometric);
            destination.SetField(TiffTag.SAMPLESPERPIXEL, valSamplesPerPixel);
            destination.SetField(TiffTag.COMPRESSION, Compression.ADOBE_DEFLATE);
            destination.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);

            int stride = source.ScanlineSize();
            byte[][] scanLines = new byte[valHeight][];
            for (int scanLineIdx = 0; scanLineIdx < valHeight; scanLineIdx++)
            {
                scanLines[scanLineIdx] = new byte[stride];
                source.ReadScanline(scanLines[scanLineIdx], scanLineIdx);
                destination.WriteScanline(scanLines[scanLineIdx], scanLineIdx);
            }

        }

        /// <summary>
        /// Quick cheat to convert byte array to string. Only uses first 16 bytes.
        /// </summary>
        /// <param name="ba">md5 hash of calculated watermark</param>
        /// <returns></returns>
        private static string ByteArrayToString(byte[] ba)
        {
            StringBuilder hex = new StringBuilder(ba.Length * 2);
            for (int i = 0; i < 4; i++)
                hex.AppendFormat("{0:X}", BitConverter.ToUInt32(ba, i * 4));
            return hex.ToString().ToUpper();
        }
        #endregion
    }
}
