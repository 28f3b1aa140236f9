namespace Applications.Tomography.BusinessLogic.BatchPositions
{
    /// <summary>
    /// The images kept for a batch position.
    /// </summary>
    public enum BatchImageType
    {
        Search,
        Exposure,
        Tracking,

        // Other names that callers use.
        ExposureImage = Exposure,
        SearchImage = Search,
        None = -1
    }
}
