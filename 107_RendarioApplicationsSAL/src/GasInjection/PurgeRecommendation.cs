using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.GasInjection
{
    /// <summary>
    /// Indicates whether a gas-deposition source has to be purged.
    /// </summary>
    internal class PurgeRecommendation : ObjectModelParameterBoolean, IPurgeRecommendation
    {
        /// <summary>
        /// Initializes a new instance of the PurgeRecommendation class.
        /// </summary>
        /// <param name="objectName">Name of the underlying object.</param>
        public PurgeRecommendation(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            // A new source starts with no purge recommended.
            this.ActualValue = false;
        }
    }
}
