/*
 * Generic float control item for a pressure, built either from a session and object name or from
 * an existing object model object and a name.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Vacuum
{
    internal class VacuumPressure : ObjectModelControlItemFloat<Pressure>
    {
        public VacuumPressure(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public VacuumPressure(object objectModelObject, string objectName)
            : base(objectModelObject, objectName)
        { }
    }
}
