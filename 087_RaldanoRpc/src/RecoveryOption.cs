namespace Raldano.Rpc
{
    /// <summary>
    /// Represents a recovery option.
    /// </summary>
    public class RecoveryOption : Option
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RecoveryOption"/> class.
        /// </summary>
        /// <param name="isRecoveryAllowed">Specifies if recovery is allowed.</param>
        public RecoveryOption(bool isRecoveryAllowed)
        {
            // Immutable after construction; the value is only read through the getter.
            this.IsRecoveryAllowed = isRecoveryAllowed;
        }

        /// <summary>
        /// Gets a value indicating whether recovery is allowed.
        /// </summary>
        public bool IsRecoveryAllowed { get; }
    }
}
