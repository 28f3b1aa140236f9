/*
 * Wraps a specimen current meter object-model object and exposes its validity flag and its float
 * value, each read from the object model on every call.
 */
namespace Rendario.Applications.SAL.Positioning
{
    using Rendario.Applications.SAL.Infrastructure;

    internal class OMObjectSpecimenCurrent : ObjectModelObject
    {
        public OMObjectSpecimenCurrent(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public bool IsValid()
        {
            return ((global::Common.IParameterBoolean)((xTInstrument.ISpecimenCurrentMeter)this.OMObject).IsValid).Value;
        }


        /// <summary>
        /// Returns the reading whether or not IsValid reports true.
        /// </summary>
        public double GetValue()
        {
            return ((global::Common.IControlItemFloat)((xTInstrument.ISpecimenCurrentMeter)this.OMObject).Value).Value;
        }
    }
}
