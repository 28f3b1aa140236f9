namespace Core.Shared.Utilities.Resources {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Core.Shared.Utilities.Resources.Messages", typeof(Messages).Assembly);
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

        internal static string CanNotAbortFileCopy {
            get {
                return ResourceManager.GetString("CanNotAbortFileCopy", resourceCulture);
            }
        }

        internal static string CanNotCheckPath {
            get {
                return ResourceManager.GetString("CanNotCheckPath", resourceCulture);
            }
        }

        internal static string CanNotCopyFile {
            get {
                return ResourceManager.GetString("CanNotCopyFile", resourceCulture);
            }
        }

        internal static string CanNotCreateDirectory {
            get {
                return ResourceManager.GetString("CanNotCreateDirectory", resourceCulture);
            }
        }

        internal static string CanNotDeleteFile {
            get {
                return ResourceManager.GetString("CanNotDeleteFile", resourceCulture);
            }
        }

        internal static string CanNotDetermineFileSize {
            get {
                return ResourceManager.GetString("CanNotDetermineFileSize", resourceCulture);
            }
        }

        internal static string CanNotOpenFile {
            get {
                return ResourceManager.GetString("CanNotOpenFile", resourceCulture);
            }
        }

        internal static string CanNotRetrieveDirectoryFromPath {
            get {
                return ResourceManager.GetString("CanNotRetrieveDirectoryFromPath", resourceCulture);
            }
        }

        internal static string CanNotSafeDeleteFile {
            get {
                return ResourceManager.GetString("CanNotSafeDeleteFile", resourceCulture);
            }
        }

        internal static string CanNotSetAbsoluteLocation {
            get {
                return ResourceManager.GetString("CanNotSetAbsoluteLocation", resourceCulture);
            }
        }

        internal static string CheckAccessTimeout {
            get {
                return ResourceManager.GetString("CheckAccessTimeout", resourceCulture);
            }
        }

        internal static string CopySuccessfull {
            get {
                return ResourceManager.GetString("CopySuccessfull", resourceCulture);
            }
        }

        internal static string FileAreadyPresentSkippingCopy {
            get {
                return ResourceManager.GetString("FileAreadyPresentSkippingCopy", resourceCulture);
            }
        }

        internal static string FreeSpaceTimeout {
            get {
                return ResourceManager.GetString("FreeSpaceTimeout", resourceCulture);
            }
        }

        internal static string HttpError {
            get {
                return ResourceManager.GetString("HttpError", resourceCulture);
            }
        }

        internal static string InvalidResponse {
            get {
                return ResourceManager.GetString("InvalidResponse", resourceCulture);
            }
        }

        internal static string InvalidSemanticVersion {
            get {
                return ResourceManager.GetString("InvalidSemanticVersion", resourceCulture);
            }
        }

        internal static string NotEnoughStorageSpace {
            get {
                return ResourceManager.GetString("NotEnoughStorageSpace", resourceCulture);
            }
        }

        internal static string NotSupported {
            get {
                return ResourceManager.GetString("NotSupported", resourceCulture);
            }
        }

        internal static string PathDoesNotExist {
            get {
                return ResourceManager.GetString("PathDoesNotExist", resourceCulture);
            }
        }

        internal static string PathIsNotRooted {
            get {
                return ResourceManager.GetString("PathIsNotRooted", resourceCulture);
            }
        }

        internal static string PathIsRooted {
            get {
                return ResourceManager.GetString("PathIsRooted", resourceCulture);
            }
        }

        internal static string PropertyCanNotBeNullOrEmpty {
            get {
                return ResourceManager.GetString("PropertyCanNotBeNullOrEmpty", resourceCulture);
            }
        }

        internal static string PropertyValueIsNotSupported {
            get {
                return ResourceManager.GetString("PropertyValueIsNotSupported", resourceCulture);
            }
        }

        internal static string RootStoragePathNotAccessible {
            get {
                return ResourceManager.GetString("RootStoragePathNotAccessible", resourceCulture);
            }
        }

        internal static string RootStoragePathNotAvailable {
            get {
                return ResourceManager.GetString("RootStoragePathNotAvailable", resourceCulture);
            }
        }

        internal static string RootStoragePathNotAvailableWithException {
            get {
                return ResourceManager.GetString("RootStoragePathNotAvailableWithException", resourceCulture);
            }
        }

        internal static string SourceAndTargetAreEqualButTargetIsMissing {
            get {
                return ResourceManager.GetString("SourceAndTargetAreEqualButTargetIsMissing", resourceCulture);
            }
        }

        internal static string SourceAndTargetAreEqualSkippingCopy {
            get {
                return ResourceManager.GetString("SourceAndTargetAreEqualSkippingCopy", resourceCulture);
            }
        }

        internal static string Timeout {
            get {
                return ResourceManager.GetString("Timeout", resourceCulture);
            }
        }
    }
}
