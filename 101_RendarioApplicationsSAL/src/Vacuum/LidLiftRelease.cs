using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// Action releasing the loadlock lid lift.
    /// </summary>
    internal class LidLiftRelease : ObjectModelAction, ILidLiftRelease
    {
        /// <summary>
        /// Action bound to the loadlock's ".LidLiftRelease" object.
        /// </summary>
        public LidLiftRelease(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
