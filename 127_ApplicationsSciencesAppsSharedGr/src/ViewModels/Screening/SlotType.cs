namespace Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.ViewModels.Screening
{
    /// <summary>
    /// The kinds of screening slot: one of the autoloader, one outside it, or the slot of a single atlas acquisition.
    /// </summary>
    public enum SlotType
    {
        AutoloaderSlot,
        NonAutoloaderSlot,
        SingleAcquisitionSlot
    }
}
