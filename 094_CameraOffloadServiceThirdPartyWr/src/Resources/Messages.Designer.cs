namespace CameraOffloadService.ThirdPartyWrappers.Resources {
    /// <summary>
    ///   A strongly-typed resource class for the messages in Messages.resx.
    /// </summary>
    internal class Messages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Messages() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CameraOffloadService.ThirdPartyWrappers.Resources.Messages", typeof(Messages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string DMPErrorMessage {
            get {
                return ResourceManager.GetString("DMPErrorMessage", resourceCulture);
            }
        }

        internal static string NoValidJobIdReceivedFromDMP {
            get {
                return ResourceManager.GetString("NoValidJobIdReceivedFromDMP", resourceCulture);
            }
        }
    }
}
