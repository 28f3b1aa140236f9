using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// Action energizing the loadlock lid lift.
    /// </summary>
    internal class LidLiftEnergize : ObjectModelAction, ILidLiftEnergize
    {
        /// <summary>
        /// Action bound to the loadlock's ".LidLiftEnergize" object.
        /// </summary>
        public LidLiftEnergize(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
