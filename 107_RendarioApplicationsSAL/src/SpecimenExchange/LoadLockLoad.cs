using Rendario.Applications.SAL.Infrastructure;
using System;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>
    /// Load executor
    /// </summary>
    public class LoadLockLoad : ActionAsyncWithHint, ILoadLockLoad
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public LoadLockLoad(Action startNotification) : base(startNotification)
        {
        }
    }
}
