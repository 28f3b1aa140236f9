using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.GasInjection
{
    /// <summary>
    /// Contains the duration of a Purge Operation.
    /// </summary>
    public class PurgeDuration : ObjectModelParameterInteger, IPurgeDuration
    {
        /// <summary>
        /// Initializes a new instance of the PurgeDuration class.
        /// </summary>
        /// <param name="sessionInfo">Defines current session information.</param>
        /// <param name="objectName">The name of the object to act on at the object level.</param>
        public PurgeDuration(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PurgeDuration"/> class.
        /// </summary>
        /// <param name="sessionInfo">Defines current session information.</param>
        /// <param name="objectName">The name of the object to act on at the object level.</param>
        /// <param name="initialActualValue">The initial actual value.</param>
        /// <param name="limits">The minimum and maximum limits.</param>
        /// <param name="lockObject">To protect multithread accesses.</param>
        public PurgeDuration(ISessionInformation sessionInfo, string objectName, int initialActualValue, Limits<int> limits, object lockObject)
            : base(sessionInfo, objectName, initialActualValue, limits, lockObject)
        {
        }

    }
}
