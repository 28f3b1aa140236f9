using System;

namespace Applications.SciencesAppsShared.StartupChecks.BusinessLogic
{
    /// <summary>
    /// The outcome of one start-up check: which check, how it ended, and the text shown to the user.
    /// </summary>
    public class ResultDescription
    {
        public enum VerificationResult
        {
            Verified,
            Passed,
            Running,
            Warning,
            FailureTolerated,
            Error,
        }

        public ResultDescription(string name, VerificationResult result, string category = null, string description = null)
        {
            Name = name;
            Result = result;
            Category = category;
            Description = description;
        }

        public string Name { get; }

        public VerificationResult Result { get; }

        public string Category { get; }

        public string Description { get; private set; }

        /// <summary>
        /// Only Verified and Passed let the start-up go on without the user.
        /// </summary>
        public bool IsPassed => Result == VerificationResult.Verified || Result == VerificationResult.Passed;

        /// <summary>
        /// An error stops the start-up and the checks that depend on this one.
        /// </summary>
        public bool IsError => Result == VerificationResult.Error;

        /// <summary>
        /// Adds a message to the description; on a new line when <paramref name="onNewLine"/> is set
        /// and there is text already.
        /// </summary>
        public void AddDescription(string message, bool onNewLine = false)
        {
            if (string.IsNullOrEmpty(Description))
            {
                Description = message;
                return;
            }

            Description += (onNewLine ? Environment.NewLine : " ") + message;
        }
    }
}
