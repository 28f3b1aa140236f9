using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SpecimenCurrent;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>
    /// Read-only access to the measured specimen current value. The I2RT returns
    /// valid=0 if the specimen current has not been measured for some reason.
    /// </summary>
    public class SpecimenCurrentValue : ObjectModelControlItemFloat<Current>, ISpecimenCurrentValue
    {
        #region class functions

        /// <summary>
        /// Uses the base default limits; the getter below replaces any stored actual value.
        /// </summary>
        public SpecimenCurrentValue(
            ISessionInformation sessionInfo,
            string objectName)
            : base(sessionInfo, objectName)
        {
        }

        #endregion

        #region properties

        public override Current ActualValue
        {
            get
            {
                // Always reports zero amperes, regardless of any value set through the base class.
                return new Current( 0.0 );
            }
        }

        #endregion
    }
}
