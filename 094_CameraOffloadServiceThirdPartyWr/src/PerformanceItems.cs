namespace CameraOffloadService.ThirdPartyWrappers
{
    /// <summary>
    /// The measured calls to the data management platform; each name is the Id of its PerformanceItem.
    /// </summary>
    public enum PerformanceItems
    {
        GetDMPVersionsAsync,
        DMPStartJobAsync,
        DMPStopJobAsync,
        DMPRegisterFileAsync,
        DMPCreatePropertiesAsync
    }
}
