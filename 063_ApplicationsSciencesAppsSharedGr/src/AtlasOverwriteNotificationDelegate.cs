namespace Applications.SciencesAppsShared.GridAtlas.BussinessLogic
{
    /// <summary>
    /// Delegate to ask if the app is allowed to acquire a new atlas when there is an existing one
    /// with a long dose.
    /// The app than can take decition based in the case.
    /// </summary>
    /// <param name="slotId">Slot with an Atlas with long dose</param>
    /// <param name="atlasSessionPath">Path to the atlas session sfolder</param>
    public delegate VerificationResult AtlasOverwriteNotificationDelegate(int slotId, string atlasSessionPath);
}
