namespace Common.Imaging
{
    /// <summary>
    /// Indicates whether the image is valid and thus read successfully.
    /// </summary>
    public interface IIsValidImage
    {
        /// <summary>
        /// Whether the image is valid, based on whether the RENDARIO watermark was asserted.
        /// </summary>
        bool IsValidImage { get; }
    }
}
