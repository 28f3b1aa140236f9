namespace Applications.Tomography.BusinessLogic.BatchPositions
{
    /// <summary>
    /// The images kept for a batch position.
    /// </summary>
    public enum BatchImageType
    {
        Search,
        Exposure,
        Tracking
    }
}
