namespace CameraOffloadService.CameraOffload.Resources {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CameraOffloadService.CameraOffload.Resources.Messages", typeof(Messages).Assembly);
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

        internal static string AcquisitionRunActivityNotFound {
            get {
                return ResourceManager.GetString("AcquisitionRunActivityNotFound", resourceCulture);
            }
        }

        internal static string AcquisitionRunAlreadyExists {
            get {
                return ResourceManager.GetString("AcquisitionRunAlreadyExists", resourceCulture);
            }
        }

        internal static string AcquisitionRunNotFound {
            get {
                return ResourceManager.GetString("AcquisitionRunNotFound", resourceCulture);
            }
        }

        internal static string AcquisitionRunNotStarted {
            get {
                return ResourceManager.GetString("AcquisitionRunNotStarted", resourceCulture);
            }
        }

        internal static string CameraOffloadJobAlreadyExists {
            get {
                return ResourceManager.GetString("CameraOffloadJobAlreadyExists", resourceCulture);
            }
        }

        internal static string CameraOffloadJobNotFound {
            get {
                return ResourceManager.GetString("CameraOffloadJobNotFound", resourceCulture);
            }
        }

        internal static string CameraOffloadJobStopped {
            get {
                return ResourceManager.GetString("CameraOffloadJobStopped", resourceCulture);
            }
        }

        internal static string DMPDownWillRetryFileRegistration {
            get {
                return ResourceManager.GetString("DMPDownWillRetryFileRegistration", resourceCulture);
            }
        }

        internal static string DMPNotAvailable {
            get {
                return ResourceManager.GetString("DMPNotAvailable", resourceCulture);
            }
        }

        internal static string DMPNotAvailableJobsForcedToFailed {
            get {
                return ResourceManager.GetString("DMPNotAvailableJobsForcedToFailed", resourceCulture);
            }
        }

        internal static string ParametersMissing {
            get {
                return ResourceManager.GetString("ParametersMissing", resourceCulture);
            }
        }

        internal static string Pending {
            get {
                return ResourceManager.GetString("Pending", resourceCulture);
            }
        }

        internal static string PublishMetadataAtDMPFailed {
            get {
                return ResourceManager.GetString("PublishMetadataAtDMPFailed", resourceCulture);
            }
        }

        internal static string RegisterFileAtDMPFailed {
            get {
                return ResourceManager.GetString("RegisterFileAtDMPFailed", resourceCulture);
            }
        }

        internal static string RegisterFileFailed {
            get {
                return ResourceManager.GetString("RegisterFileFailed", resourceCulture);
            }
        }

        internal static string RegisterFileSucceeded {
            get {
                return ResourceManager.GetString("RegisterFileSucceeded", resourceCulture);
            }
        }

        internal static string StopDMPJobFailed {
            get {
                return ResourceManager.GetString("StopDMPJobFailed", resourceCulture);
            }
        }
    }
}
