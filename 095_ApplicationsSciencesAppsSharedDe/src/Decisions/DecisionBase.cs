using Applications.SciencesAppsShared.DecisionService.Validation;

namespace Applications.SciencesAppsShared.DecisionService.Decisions
{
    /// <summary>
    /// Base for decisions whose validity is delegated entirely to the injected validator.
    /// </summary>
    public abstract class DecisionBase
    {
        private IValidator Validator { get; }

        protected DecisionBase(IValidator validator)
        {
            // Not null-checked here; IsValid throws NullReferenceException if no validator was
            // given.
            Validator = validator;
        }

        #region Public Properties

        /// <summary>
        /// General purpose property to add details on what the reason is.
        /// E.g. Marked as invalid with the CTF fit being out of spec
        /// </summary>
        public string Details { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Check if the current decision is valid
        /// </summary>
        /// <returns>True if valid, otherwise false</returns>
        public bool IsValid()
        {
            // The result depends only on the validator, not on Details.
            return Validator.IsValid();
        }

        #endregion
    }
}
