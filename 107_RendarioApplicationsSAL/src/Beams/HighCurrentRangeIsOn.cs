using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SpecimenCurrent;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>
    /// One of the I2BT MODE parameters.  Depending on the mode instance, it specifies 
    /// the sensitivity. I2BT Mode parameter controls the HIGH_CURRENT_RANGE I2RT interface
    /// parameter.
    /// </summary>
    public class HighCurrentRangeIsOn : ObjectModelControlItemBoolean, IHighCurrentRangeIsOn
    {
        #region class functions

        /// <summary>
        /// Boolean sensitivity switch stored by the base control item; nothing here changes current
        /// scaling.
        /// </summary>
        public HighCurrentRangeIsOn(
            ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        #endregion
    }
}
