namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.ReferenceCorrection
{
    /// <summary>
    /// The view model of the reference correction task, as its views take it.
    /// </summary>
    public interface IReferenceCorrectionTaskViewModel
    {
    }
}
