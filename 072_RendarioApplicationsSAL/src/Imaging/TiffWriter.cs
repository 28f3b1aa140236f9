/*
 * Writes uncompressed single-image TIFF files with LibTiff.Net, one image row per strip, and can
 * embed a metadata string in a private tag. Write takes the whole image as one buffer, while
 * WriteLineByLine takes it as a sequence of rows. Both register the private tag through
 * TagExtender before opening the file, and both delete a partly written file when anything throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BitMiracle.LibTiff.Classic;

namespace Rendario.Applications.SAL.Imaging
{
    public static class TiffWriter
    {
        /// <summary>
        /// A private tag that TagExtender registers and that is written only when the metadata is
        /// non-empty.
        /// </summary>
        private const TiffTag RENDARIOMetadataTag = (TiffTag)34682;
        public static void Write(byte[] data, string rendarioTiffMetadata, int width, int height, int bitDepth, string filename)
        {
            // Must be set before Tiff.Open, so that the private tag is known when SetTiffMetadata
            // writes it.
            Tiff.SetTagExtender(TagExtender);
            // Bytes per row: width 1024 at 16 bits gives 2048, and width 100 at 24 bits gives 300.
            var stride = width * bitDepth / 8;
            try
            {
                using (var tiff = Tiff.Open(filename, "w"))
                {
                    SetTiffMetadata(tiff, rendarioTiffMetadata, width, height, bitDepth);

                    for (int i = 0; i < height; ++i)
                    {
                        // With one row per strip, strip i is row i, read from offset stride * i of
                        // the buffer.
                        tiff.WriteRawStrip(i, data, stride * i, stride);
                    }
                }
            }
            catch (Exception)
            {
                // The using block has already closed the file by the time this runs, so the partly
                // written file can be deleted before the exception is rethrown.
                DeleteFileIfExists(filename);
                throw;
            }
        }

        public static void WriteLineByLine(IEnumerable<byte[]> lines, string rendarioTiffMetadata, int width, int height, int bitDepth,  string filename)
        {
            Tiff.SetTagExtender(TagExtender);
            try
            {
                using (var tiff = Tiff.Open(filename, "w"))
                {
                    SetTiffMetadata(tiff, rendarioTiffMetadata, width, height, bitDepth);
                    var i = 0;
                    foreach (var line in lines)
                    {
                        // Row numbers follow enumeration order starting at 0; the number of lines
                        // is not compared with height.
                        tiff.WriteScanline(line, i++);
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
            // Only a depth of 24 bits counts as colour and becomes three 8-bit RGB samples; any
            // other depth, such as 8 or 16, is written as one grayscale sample in which 0 is
            // black.
            var colorImage = bitDepth == 24;

            tiff.SetField(TiffTag.IMAGEWIDTH, width);
            tiff.SetField(TiffTag.IMAGELENGTH, height);
            tiff.SetField(TiffTag.COMPRESSION, Compression.NONE);
            tiff.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
            tiff.SetField(TiffTag.BITSPERSAMPLE, colorImage ? bitDepth / 3 : bitDepth);
            tiff.SetField(TiffTag.SAMPLESPERPIXEL, colorImage ? 3 : 1);
            tiff.SetField(TiffTag.FILLORDER, FillOrder.MSB2LSB);
            tiff.SetField(TiffTag.PHOTOMETRIC, colorImage ? Photometric.RGB : Photometric.MINISBLACK);
            tiff.SetField(TiffTag.STRIPBYTECOUNTS, width);
            tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
            tiff.SetField(TiffTag.ROWSPERSTRIP, 1);

            // Null or empty metadata leaves the private tag out entirely.
            if (!string.IsNullOrEmpty(metadata))
            {
                tiff.SetField(RENDARIOMetadataTag, metadata);
            }
        }

        private static void TagExtender(Tiff tif)
        {
            // Describes the private tag as ASCII with variable read and write counts (-1), so a
            // string of any length can be stored.
            TiffFieldInfo[] rendarioTiffField = new TiffFieldInfo[] {
                   new TiffFieldInfo(RENDARIOMetadataTag, -1, -1, TiffType.ASCII, 65, true, false, "RENDARIO MetaData")
                };
            // Merged into each Tiff instance that the extender is called for.
            tif.MergeFieldInfo(rendarioTiffField, rendarioTiffField.Length);
        }
    }
}
