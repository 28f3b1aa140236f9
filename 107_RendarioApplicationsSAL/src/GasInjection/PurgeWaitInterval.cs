using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.GasInjection
{
    /// <summary>
    /// Defines the waiting time before a purge operation of all valves is recommended.
    /// </summary>
    public class PurgeWaitInterval : ObjectModelParameterInteger, IPurgeWaitInterval
    {
        /// <summary>
        /// Initializes a new instance of the PurgeWaitInterval class.
        /// </summary>
        /// <param name="objectName">Name of the underlying object.</param>
        public PurgeWaitInterval(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PurgeWaitInterval"/> class.
        /// </summary>
        /// <param name="objectName">Name of the object.</param>
        /// <param name="initialActualValue">The initial actual value.</param>
        /// <param name="limits">The minimum and maximum limits.</param>
        /// <param name="lockObject">To protect multithread accesses.</param>
        public PurgeWaitInterval(ISessionInformation sessionInfo, string objectName, int initialActualValue, Limits<int> limits, object lockObject)
            : base(sessionInfo, objectName, initialActualValue, limits, lockObject)
        {
        }
    }
}
