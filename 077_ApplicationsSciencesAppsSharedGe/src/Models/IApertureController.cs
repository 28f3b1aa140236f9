namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models
{
    /// <summary>
    /// This interface is for aperture controller model.
    /// </summary>
    public interface IApertureController
    {
        /// <summary>
        /// Optionally switch C aperture.
        /// </summary>
        void OptionallySwitchCAperture();

        /// <summary>
        /// Undo optional C aperture switch.
        /// </summary>
        void UndoOptionalSwitch2Aperture();
    }
}
