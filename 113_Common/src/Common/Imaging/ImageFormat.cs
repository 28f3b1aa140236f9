namespace Common.Imaging
{
    /// <summary>
    /// Image formats accepted by the save methods. Images are currently always written as TIFF.
    /// 
    /// The fields are exposed for the maximum future proof compatablilty.  Removing fields is a breaking change for all clients, so if a field is exposed as part of a contract then it can not be removed 
    /// and any existing functionality must be supported, even if deprecated.
    /// </summary>
    public enum ImageFormat
    {
        /// <summary>
        /// Tiff format
        /// </summary>
        Tif,

        /// <summary>
        /// PNG format
        /// </summary>
        Png,

        /// <summary>
        /// Jpeg format
        /// </summary>
        Jpeg
    }
}
