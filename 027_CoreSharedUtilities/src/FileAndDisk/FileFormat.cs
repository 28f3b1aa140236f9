namespace Core.Shared.Utilities.FileAndDisk
{
    /// <summary>
    /// File formats that have an extension and a content type (see FileFormatExtensions).
    /// </summary>
    public enum FileFormat
    {
        Unknown,
        Mrc,
        Tiff,
        Json,
        Zip,
        Jpg,
        Bmp,
        Png
    }
}
