using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>
    /// ICanPerformChamberActions is a SAL object that is used to indicate if other SAL object actions can be run in the stage chamber
    /// </summary>
    public class CanPerformChamberActions : ActionAsyncWithHint, ICanPerformChamberActions
    {
        #region constructor

        /// <summary>
        /// The start notification runs when the action starts; here it is the simulated EFEM wait.
        /// </summary>
        public CanPerformChamberActions(Action startNotification)
            :base(startNotification)
        {           
        }

        #endregion
    }
}
