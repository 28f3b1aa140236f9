namespace Applications.SciencesAppsShared.GridAtlas.BussinessLogic
{
    /// <summary>
    /// Broker to interchange triggering and response messages about permissions to acquire a new atlas
    /// when an existing one is already acquired.
    /// </summary>
    public interface IAtlasOverwriteBroker
    {
        /// <summary>
        /// Raised to ask the application whether an existing atlas in a slot may be replaced.
        /// </summary>
        event AtlasOverwriteNotificationDelegate AtlasOverwriteNotification;

        /// <summary>
        /// Checks permission for the given slot before a new atlas is acquired.
        /// </summary>
        VerificationResult CanAcquireNewAtlas(int slotId);
    }
}
