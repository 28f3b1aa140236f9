namespace Applications.EpuD.UserInterface.Utilities
{
    using System;
    using System.IO;
    using Applications.EpuD.Datamodel;
    using Applications.SciencesAppsShared.InfrastructureWpf.Annotations;

    /// <summary>
    ///     Provides functionality for validating acquisition names, used by EpuD output data.
    /// </summary>
    public class AcquisitionNameValidator : IAcquisitionNameValidator
    {
        private readonly IEpuDDataService _epuDDataService;

        /// <summary>
        ///     Initializes a new instance of the <see cref="AcquisitionNameValidator" /> class.
        /// </summary>
        /// <param name="epuDDataService">
        ///     Provides functionality for accessing common information inside the datamanager
        ///     application.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///     Will be thrown when <paramref name="epuDDataService" />  is null.
        /// </exception>
        public AcquisitionNameValidator([NotNull] IEpuDDataService epuDDataService)
        {
            _epuDDataService = epuDDataService
                               ?? throw new ArgumentNullException(nameof(epuDDataService));
        }

        /// <inheritdoc />
        public bool Validate(bool preCondition, string value, out string error)
        {
            // When preCondition is false, any name is accepted. The character check runs first, so
            // a name with invalid characters gets that message and never reaches the data service.
            if (preCondition && !IsPathValid(value))
            {
                error = "The provided name " + value + " is invalid.";
                return false;
            }

            if (preCondition && !IsFolderValid(value))
            {
                error = "The provided name " + value + " has already been used for the current session.";
                return false;
            }

            error = string.Empty;
            return true;
        }

        private static bool IsPathValid(string value)
        {
            // Empty or whitespace names count as valid here. Only characters listed by
            // Path.GetInvalidFileNameChars are rejected; for example, "run:1" fails.
            return string.IsNullOrWhiteSpace(value)
                   || value.IndexOfAny(Path.GetInvalidFileNameChars()) == -1;
        }

        private bool IsFolderValid(string value)
        {
            // Empty or whitespace names also skip the lookup for an existing output folder in the
            // session.
            return string.IsNullOrWhiteSpace(value)
                   || IsPathValid(value) && !_epuDDataService.AcquisitionOutputFolderExists(value);
        }
    }
}
