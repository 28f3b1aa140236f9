namespace Applications.SciencesAppsShared.Types.Enums
{
    /// <summary>
    /// Where a settings property is offered to the user; Hidden means a default value is used.
    /// </summary>
    public enum PropertyInputPlacement
    {
        /// <summary>
        /// The property will be shown in the Ribbon.
        /// </summary>
        Ribbon,

        /// <summary>
        /// The property will be shown in a TEM settings FlapOut popup.
        /// </summary>
        FlapOut,

        /// <summary>
        /// The property will not be shown to the user (and will use a default value).
        /// </summary>
        Hidden,

        /// <summary>
        /// The property does not apply to the camera or preset, so it is not shown.
        /// </summary>
        NotApplicable,

        Popup = FlapOut,
        FloatingOptions = FlapOut
    }
}
