namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Resources {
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
                    resourceMan = new global::System.Resources.ResourceManager("Applications.SciencesAppsShared.DMP.BusinessLogic.Resources.Strings", typeof(Strings).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        public static string string_DMPCommercialName => ResourceManager.GetString("string_DMPCommercialName", Culture);
    }
}
