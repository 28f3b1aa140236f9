/*
 * Maps FileFormat values to and from file extensions and MIME content types. The four directions
 * handle unknown input differently. ToFileExtension throws for any unlisted format, including
 * Unknown. FromFileExtension returns Unknown. ToContentType falls back to
 * "application/octet-stream". FromContentType throws. So a round trip only works for the listed
 * formats.
 */
using System;
using Core.Shared.Utilities.FileAndDisk;

namespace Core.Shared.Utilities.Extensions
{
    public static class FileFormatExtensions
    {
        /// <summary>
        /// Public content-type constants returned by ToContentType; FromContentType compares
        /// against upper-cased forms of the same strings.
        /// </summary>
        public const string ContentTypeMrc = "image/mrc";
        public const string ContentTypeTiff = "image/tiff";
        public const string ContentTypeJson = "application/json";
        public const string ContentTypeZip = "application/zip";
        public const string ContentTypeJpg = "image/jpeg";
        public const string ContentTypeBmp = "image/bmp";
        public const string ContentTypePng = "image/png";
        public const string ContentTypeBinary = "application/octet-stream";

        public static string ToFileExtension(this FileFormat fileFormat)
        {
            switch (fileFormat)
            {
                case FileFormat.Mrc:
                    return ".mrc";
                case FileFormat.Tiff:
                    return ".tiff";
                case FileFormat.Json:
                    return ".json";
                case FileFormat.Zip:
                    return ".zip";
                case FileFormat.Jpg:
                    return ".jpg";
                case FileFormat.Bmp:
                    return ".bmp";
                case FileFormat.Png:
                    return ".png";
                default:
                    throw new ArgumentOutOfRangeException(nameof(fileFormat), fileFormat, null);
            }
        }

        public static FileFormat FromFileExtension(string fileExtension)
        {
            // The match ignores case, and the extension must include the leading dot: "png" gives
            // Unknown, ".PNG" gives Png. Aliases collapse, so ".tif" maps to Tiff and then back to
            // ".tiff". A null string throws when ToUpperInvariant is called.
            switch (fileExtension.ToUpperInvariant())
            {
                case ".MRC":
                    return FileFormat.Mrc;
                case ".TIF":
                case ".TIFF":
                    return FileFormat.Tiff;
                case ".JSON":
                    return FileFormat.Json;
                case ".ZIP":
                    return FileFormat.Zip;
                case ".JPG":
                case ".JPEG":
                    return FileFormat.Jpg;
                case ".BMP":
                    return FileFormat.Bmp;
                case ".PNG":
                    return FileFormat.Png;
                default:
                    return FileFormat.Unknown;
            }
        }

        public static string ToContentType(this FileFormat fileFormat)
        {
            switch (fileFormat)
            {
                case FileFormat.Mrc:
                    return ContentTypeMrc;
                case FileFormat.Tiff:
                    return ContentTypeTiff;
                case FileFormat.Json:
                    return ContentTypeJson;
                case FileFormat.Zip:
                    return ContentTypeZip;
                case FileFormat.Jpg:
                    return ContentTypeJpg;
                case FileFormat.Bmp:
                    return ContentTypeBmp;
                case FileFormat.Png:
                    return ContentTypePng;
                default:
                    return ContentTypeBinary;
            }
        }

        public static FileFormat FromContentType(string contentType)
        {
            // The match ignores case. Tiff also accepts "image/tif", but Jpg accepts only
            // "image/jpeg". The fallback "application/octet-stream" produced by ToContentType is
            // not accepted here and throws.
            switch (contentType.ToUpperInvariant())
            {
                case "IMAGE/MRC":
                    return FileFormat.Mrc;
                case "IMAGE/TIF":
                case "IMAGE/TIFF":
                    return FileFormat.Tiff;
                case "APPLICATION/JSON":
                    return FileFormat.Json;
                case "APPLICATION/ZIP":
                    return FileFormat.Zip;
                case "IMAGE/JPEG":
                    return FileFormat.Jpg;
                case "IMAGE/BMP":
                    return FileFormat.Bmp;
                case "IMAGE/PNG":
                    return FileFormat.Png;
                default:
                    throw new ArgumentException($"{contentType} is not a valid extension.");
            }
        }
    }
}
