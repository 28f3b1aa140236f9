/*
 * Writes uncompressed TIFF files from raw image bytes with LibTiff.NET, taking either one
 * contiguous buffer or a sequence of scanlines. Both entry points register a tag extender so that
 * a private ASCII tag holding the caller's metadata can be written. They then set the same header
 * fields and write the rows. On any exception the partly written file is deleted and the exception
 * is rethrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BitMiracle.LibTiff.Classic;

namespace Rendario.Applications.SAL.Imaging
{
    public static class TiffWriter
    {
        private const TiffTag RENDARIOMetadataTag = (TiffTag)34682;

        public static void Write(byte[] data, string rendarioTiffMetadata, int width, int height, int bitDepth, string filename)
        {
            // The extender is registered before Open so that the custom tag is known by the time
            // the fields are set.
            Tiff.SetTagExtender(TagExtender);

            // Bytes per row: for example, width 1024 gives 2048 at 16 bits and 3072 at 24-bit
            // color. Integer division truncates widths whose bit count isn't a multiple of 8.
            int rowSize = (width * bitDepth) / 8;
            try
            {
                using (Tiff image = Tiff.Open(filename, "w"))
                {
                    SetTiffMetadata(image, rendarioTiffMetadata, width, height, bitDepth);

                    // Write the information to the file
                    for (int i = 0; i < height; ++i)
                        image.WriteRawStrip(i, data, rowSize * i, rowSize);
                }
            }
            catch (Exception)
            {
                DeleteFileIfExists(filename);
                throw;
            }
        }

        public static void WriteLineByLine(IEnumerable<byte[]> lines, string rendarioTiffMetadata, int width, int height, int bitDepth, string filename)
        {
            Tiff.SetTagExtender(TagExtender);

            try
            {
                using (Tiff image = Tiff.Open(filename, "w"))
                {
                    SetTiffMetadata(image, rendarioTiffMetadata, width, height, bitDepth);

                    // Write the information to the file
                    int lineNumber = 0;
                    // Each element is one row, numbered from 0 in enumeration order.
                    foreach (var line in lines)
                    {
                        image.WriteScanline(line, lineNumber++);

                    }
                }
            }
            catch (Exception)
            {
                DeleteFileIfExists(filename);
                throw;
            }
        }

        private static void DeleteFileIfExists(string filename)
        {
            if (File.Exists(filename))
            {
                File.Delete(filename);
            }
        }

        private static void SetTiffMetadata(Tiff tiff, string metadata, int width, int height, int bitDepth)
        {
            // A depth of 24 is written as RGB with 8 bits per sample, and any other depth as one
            // grayscale sample of that depth.
            bool isColor = bitDepth == 24;

            TiffTag RENDARIOMetaData = (TiffTag)34682;

            // Set TIFF file tags/fields
            tiff.SetField(TiffTag.IMAGEWIDTH, width);
            tiff.SetField(TiffTag.IMAGELENGTH, height);
            tiff.SetField(TiffTag.COMPRESSION, Compression.NONE);
            tiff.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
            tiff.SetField(TiffTag.BITSPERSAMPLE, (isColor ? (bitDepth / 3) : bitDepth));
            tiff.SetField(TiffTag.SAMPLESPERPIXEL, (isColor ? 3 : 1));
            tiff.SetField(TiffTag.FILLORDER, FillOrder.MSB2LSB);
            tiff.SetField(TiffTag.PHOTOMETRIC, (isColor ? Photometric.RGB : Photometric.MINISBLACK));
            tiff.SetField(TiffTag.STRIPBYTECOUNTS, width);
            tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
            // One row per strip matches Write, which writes strip i as row i.
            tiff.SetField(TiffTag.ROWSPERSTRIP, 1);
            
            if (!string.IsNullOrEmpty(metadata)) tiff.SetField(RENDARIOMetaData, metadata);
        }

        private static void TagExtender(Tiff tif)
        {
            TiffFieldInfo[] tiffFieldInfo = new TiffFieldInfo[1];
            // Declares the metadata tag as a variable-length ASCII field with the name shown.
            tiffFieldInfo[0] = new TiffFieldInfo(RENDARIOMetadataTag, -1, -1, TiffType.ASCII, 65, true, false, "RENDARIO MetaData");
            tif.MergeFieldInfo(tiffFieldInfo, tiffFieldInfo.Length);
        }
    }
}
