using Rendario.Applications.SAL.Infrastructure;
using System;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>
    /// Unload executor
    /// </summary>
    public class LoadLockUnload : ActionAsyncWithHint, ILoadLockUnload
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public LoadLockUnload(Action startNotification) : base(startNotification)
        {
        }
    }
}
