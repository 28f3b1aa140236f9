using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.GasInjection
{
    /// <summary>
    /// Before a new purge is recommended the TimeBeforePurge value is tested.
    /// </summary>
    public class TimeBeforePurge : ObjectModelParameterInteger, ITimeBeforePurge
    {
        /// <summary>
        /// Initializes a new instance of the TimeBeforePurge class.
        /// </summary>
        /// <param name="sessionInfo">The session information</param>
        /// <param name="objectName">Name of the underlying object.</param>
        public TimeBeforePurge(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeBeforePurge"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session information</param>
        /// <param name="objectName">Name of the object.</param>
        /// <param name="initialActualValue">The initial actual value.</param>
        /// <param name="limits">The minimum and maximum limits.</param>
        /// <param name="lockObject">To protect multithread accesses.</param>
        public TimeBeforePurge(ISessionInformation sessionInfo, string objectName, int initialActualValue, Limits<int> limits, object lockObject)
            : base(sessionInfo, objectName, initialActualValue, limits, lockObject)
        {
        }
    }
}
