namespace Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.ViewModels.Screening.Interfaces
{
    /// <summary>
    /// A screening slot on screen; its type picks the template it is shown with.
    /// </summary>
    public interface IScreeningSlotViewModel
    {
        SlotType SlotType { get; }
    }
}
