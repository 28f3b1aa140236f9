using Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Checks.Helpers;
using Applications.SciencesAppsShared.Types.Helpers;
using Rendario.Applications.Common.Services;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Checks
{
    /// <summary>
    /// Fails when the root storage path of the microscope service does not exist or cannot be
    /// written; first it asks the user for a folder that can, and passes with that one.
    /// </summary>
    public class RootStoragePathCheckWpf : CheckWithDependencies
    {
        private readonly IMicroscopeService microscopeService;
        private readonly IDirectoryAccessChecker directoryAccessChecker;
        private readonly IFolderBrowserRequestService folderBrowserRequestService;

        public RootStoragePathCheckWpf(IMicroscopeService microscopeService, IDirectoryAccessChecker directoryAccessChecker,
            IFolderBrowserRequestService folderBrowserRequestService)
            : base(typeof(InstrumentServerCompatibilityCheck))
        {
            this.microscopeService = microscopeService.ThrowWhenNull(nameof(microscopeService));
            this.directoryAccessChecker = directoryAccessChecker.ThrowWhenNull(nameof(directoryAccessChecker));
            this.folderBrowserRequestService = folderBrowserRequestService.ThrowWhenNull(nameof(folderBrowserRequestService));
        }

        /// <summary>
        /// The folder that passed the check: the service's root storage path or the one the user chose.
        /// </summary>
        public string RootStoragePath { get; private set; }

        public override ResultDescription Perform()
        {
            var path = microscopeService.GetRootStoragePath();
            if (!IsUsable(path))
            {
                var chosen = folderBrowserRequestService.RequestFolderPath();
                if (!IsUsable(chosen))
                {
                    return new ResultDescription(nameof(RootStoragePathCheckWpf), ResultDescription.VerificationResult.Error, null, StartupCheckDescriptions.RootStoragePathNotAccessible(path));
                }
                path = chosen;
            }

            RootStoragePath = path;
            return new ResultDescription(nameof(RootStoragePathCheckWpf), ResultDescription.VerificationResult.Verified);
        }

        private bool IsUsable(string path)
        {
            return !string.IsNullOrEmpty(path) && directoryAccessChecker.DirectoryExists(path) && directoryAccessChecker.DirectoryHasPermission(path);
        }
    }
}
