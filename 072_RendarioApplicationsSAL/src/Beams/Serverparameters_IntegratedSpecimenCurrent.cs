/*
 * Exposes specimen current settings from the server object model as public wrappers. It covers
 * switches for external measurement and the high current range, the measured current as a
 * Current-typed float control item, and a boolean parameter that reports whether that value is
 * valid. Each class only forwards the session and object name to its base.
 */
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SpecimenCurrent;

namespace Rendario.Applications.SAL.Beams
{
    public class ExternalMeasurementIsOn : ObjectModelControlItemBoolean, IExternalMeasurementIsOn
    {
        public ExternalMeasurementIsOn(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    public class HighCurrentRangeIsOn : ObjectModelControlItemBoolean, IHighCurrentRangeIsOn
    {
        public HighCurrentRangeIsOn(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    public class SpecimenCurrentValue : ObjectModelControlItemFloat<Current>, ISpecimenCurrentValue
    {
        public SpecimenCurrentValue(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    public class IsSpecimenCurrentValid : ObjectModelParameterBoolean, IIsSpecimenCurrentValid
    {
        public IsSpecimenCurrentValid(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
