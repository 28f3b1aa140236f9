using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SpecimenCurrent;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>
    /// One of the I2BT MODE parameters.  Depending on the mode instance, it specifies 
    /// where to output the current. I2BT Mode parameter controls the BOLT_ID I2RT interface parameter.
    /// </summary>
    public class ExternalMeasurementIsOn : ObjectModelControlItemBoolean, IExternalMeasurementIsOn
    {
        #region class functions
        /// <summary>
        /// Boolean mode switch whose state is held only by the base control item; no output routing
        /// happens here.
        /// </summary>
        public ExternalMeasurementIsOn(
            ISessionInformation sessionInfo, string objectName)
        : base(sessionInfo, objectName)
        {
        }
        #endregion
    }
}
