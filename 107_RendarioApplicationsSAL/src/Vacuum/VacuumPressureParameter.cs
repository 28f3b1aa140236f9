/*
 * Typed pressure parameters, the parameter counterparts of the control items. Each is a float
 * parameter of Pressure tagged with one interface, and each passes the session and object name to
 * the base unchanged.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// VacuumPressures returns this type for ElectronColumnSourcePressure, the one pressure it
    /// offers only through a typed property.
    /// </summary>
    internal class VacuumPressureParameter : ObjectModelParameterFloat<Pressure>, IElectronColumnSourcePressure
    {
        public VacuumPressureParameter(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    internal class VacuumCompartmentPressure : ObjectModelParameterFloat<Pressure>, IVacuumCompartmentPressure
    {
        public VacuumCompartmentPressure(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// EColumnPressure and IColumnPressure in VacuumPressures are read through these two parameter
    /// classes rather than through control items.
    /// </summary>
    internal class EColumnPressureParameter : ObjectModelParameterFloat<Pressure>, IEColumnPressure
    {
        public EColumnPressureParameter(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    internal class IColumnPressureParameter : ObjectModelParameterFloat<Pressure>, IIColumnPressure
    {
        public IColumnPressureParameter(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
