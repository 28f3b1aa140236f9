using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SpecimenCurrent;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>
    /// Read-only access to the valid parameter that indicates whether the measured
    /// specimen current is accurate or not. The I2RT returns valid=0 if the specimen
    /// current has not been measured for some reason.
    /// </summary>
    public class IsSpecimenCurrentValid : ObjectModelParameterBoolean, IIsSpecimenCurrentValid
    {
        #region class functions
        /// <summary>
        /// Starts valid, which pairs with SpecimenCurrentValue always reporting zero.
        /// </summary>
        public IsSpecimenCurrentValid(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            // Set as the actual value, so readers see true before any update.
            ActualValue = true;
        }
        #endregion
    }
}
