/*
 * Reads one image from the file at the given path. LoadImage reads the whole file into memory,
 * then ReadHeader parses the text between the leading '{' and the first '}'. Entry pulls out the
 * required positive integer sizes. The pixel type and byte order then pick how each pixel's bytes
 * are decoded into the image's double-valued pixels.
 */
namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using Rendario.Applications.Common.Types;
    using Rendario.Imaging;
    using Rendario.SharedObjects;

    /// <summary>
    /// Reads a Super Marty View (SMV) image file (.img, .smv): one image after a text header in braces,
    /// "KEY=value;" entries padded to HEADER_BYTES, that gives its size (SIZE1 pixels a row, SIZE2 rows),
    /// pixel TYPE and BYTE_ORDER. The header entries are kept in the image's custom data.
    /// </summary>
    public class SuperMartyViewImageReader : IMicroscopeImageReader
    {
        private readonly string _path;

        public SuperMartyViewImageReader(string path)
        {
            _path = path;
        }

        /// <inheritdoc />
        public int NumberOfImagesInFile()
        {
            return 1;
        }

        /// <inheritdoc />
        public MicroscopeImage LoadImage(int index)
        {
            // NumberOfImagesInFile always reports 1, so any index but 0 is rejected.
            if (index != 0)
            {
                throw new ArgumentOutOfRangeException(nameof(index), $"{_path} holds one image.");
            }

            byte[] file = File.ReadAllBytes(_path);
            Dictionary<string, string> header = ReadHeader(file);
            // Entry throws InvalidDataException when a key is missing, is not an integer, or is
            // zero or negative, so an empty image is refused.
            int headerBytes = Entry(header, "HEADER_BYTES");
            int width = Entry(header, "SIZE1");
            int height = Entry(header, "SIZE2");
            // TYPE and BYTE_ORDER may be missing: a missing TYPE is read as unsigned_short, and a
            // missing BYTE_ORDER is treated as little-endian.
            header.TryGetValue("TYPE", out string type);
            header.TryGetValue("BYTE_ORDER", out string byteOrder);

            RawImage.Encoding encoding;
            int bits;
            // Header keys match in any case, but the TYPE value must match these spellings
            // exactly.
            switch (type ?? "unsigned_short")
            {
                case "unsigned_short": encoding = RawImage.Encoding.UnsignedInt; bits = 16; break;
                case "signed_short": encoding = RawImage.Encoding.SignedInt; bits = 16; break;
                case "unsigned_int": case "unsigned_long": encoding = RawImage.Encoding.UnsignedInt; bits = 32; break;
                case "signed_int": case "signed_long": case "long_int": encoding = RawImage.Encoding.SignedInt; bits = 32; break;
                case "float": encoding = RawImage.Encoding.Float; bits = 32; break;
                default: throw new NotSupportedException($"{_path} holds pixels of type {type}.");
            }

            int bytes = bits / 8;
            // The long cast keeps the size check from overflowing int. For example, 1024 by 1024
            // unsigned_short pixels with HEADER_BYTES 512 need at least 512 + 2,097,152 =
            // 2,097,664 bytes.
            if (file.Length < headerBytes + (long)width * height * bytes)
            {
                throw new InvalidDataException($"{_path} holds fewer pixels than its header gives.");
            }

            // A swap is needed only when the file's order differs from the machine's. A big_endian
            // file on a little-endian machine gives true == true, so it swaps; a little-endian or
            // unmarked file there gives false == true, so it does not.
            bool swap = string.Equals(byteOrder, "big_endian", StringComparison.OrdinalIgnoreCase) == BitConverter.IsLittleEndian;
            var rawImage = new RawImage(new Size(width, height), encoding, bits, RawImage.Access.ReadWrite);
            // One buffer is reused for every pixel; BlockCopy refills it before each reversal, so
            // the swaps never build up.
            var pixel = new byte[bytes];
            using (var pixels = rawImage.GetWriteAccess<double>())
            {
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        // Pixels are packed row by row after the header. With HEADER_BYTES 512,
                        // width 1024 and 2 bytes, pixel x=3, y=2 starts at 512 + (2*1024+3)*2 =
                        // 4614.
                        Buffer.BlockCopy(file, headerBytes + (y * width + x) * bytes, pixel, 0, bytes);
                        if (swap)
                        {
                            Array.Reverse(pixel);
                        }

                        // Float, 16-bit and 32-bit integer values all fit a double exactly.
                        pixels[y, x] = encoding == RawImage.Encoding.Float ? BitConverter.ToSingle(pixel, 0)
                            : bits == 16 ? (encoding == RawImage.Encoding.SignedInt ? BitConverter.ToInt16(pixel, 0) : BitConverter.ToUInt16(pixel, 0))
                            : (encoding == RawImage.Encoding.SignedInt ? BitConverter.ToInt32(pixel, 0) : (double)BitConverter.ToUInt32(pixel, 0));
                    }
                }
            }

            var image = new MicroscopeImage(rawImage);
            // Every parsed entry, the size and type keys included, is stored as its string.
            foreach (var entry in header)
            {
                image.CustomData[entry.Key] = entry.Value;
            }

            return image;
        }

        /// <summary>
        /// Skips entries without '=' or with an empty key, and trims keys and values; a repeated
        /// key keeps its last value. "{ SIZE1=1024; }" gives SIZE1 = "1024", and the trailing blank
        /// entry is dropped.
        /// </summary>
        private Dictionary<string, string> ReadHeader(byte[] file)
        {
            int end = Array.IndexOf(file, (byte)'}');
            if (file.Length == 0 || file[0] != (byte)'{' || end < 0)
            {
                throw new InvalidDataException($"{_path} has no SMV header.");
            }

            var header = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string entry in Encoding.ASCII.GetString(file, 1, end - 1).Split(';'))
            {
                int equals = entry.IndexOf('=');
                if (equals > 0)
                {
                    header[entry.Substring(0, equals).Trim()] = entry.Substring(equals + 1).Trim();
                }
            }

            return header;
        }

        private int Entry(Dictionary<string, string> header, string key)
        {
            if (!header.TryGetValue(key, out string value) || !int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int number) || number <= 0)
            {
                throw new InvalidDataException($"{_path} gives no {key} in its header.");
            }

            return number;
        }
    }
}
