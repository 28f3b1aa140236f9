namespace Applications.SciencesAppsShared.TrafficLight.UserInterfaceWpf.Resources {
    /// <summary>
    ///   The strings of Strings.resx.
    /// </summary>
    public class Strings {

        private static global::System.Resources.ResourceManager resourceMan;

        internal Strings() {
        }

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Applications.SciencesAppsShared.TrafficLight.UserInterfaceWpf.Resources.Strings", typeof(Strings).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        public static string string_RecoverPopupContent => ResourceManager.GetString("string_RecoverPopupContent", Culture);

        public static string string_RecoveryStoppingMessage => ResourceManager.GetString("string_RecoveryStoppingMessage", Culture);

        public static string string_StopPopupTitle => ResourceManager.GetString("string_StopPopupTitle", Culture);

        public static string string_StopPopupContent => ResourceManager.GetString("string_StopPopupContent", Culture);

        public static string string_FixFailed => ResourceManager.GetString("string_FixFailed", Culture);

        public static string string_FixInProgress => ResourceManager.GetString("string_FixInProgress", Culture);

        public static string string_FixCompleted => ResourceManager.GetString("string_FixCompleted", Culture);

        public static string string_RecoveryStoppedMessage => ResourceManager.GetString("string_RecoveryStoppedMessage", Culture);

        public static string string_StopDisabledToolTip => ResourceManager.GetString("string_StopDisabledToolTip", Culture);

        public static string string_StopEnabledToolTip => ResourceManager.GetString("string_StopEnabledToolTip", Culture);

        public static string string_ModalFixInProgress => ResourceManager.GetString("string_ModalFixInProgress", Culture);

        public static string string_FixFinalizing => ResourceManager.GetString("string_FixFinalizing", Culture);

        public static string string_FixFailedAsStatusInformation => ResourceManager.GetString("string_FixFailedAsStatusInformation", Culture);
    }
}
