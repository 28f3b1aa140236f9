/*
 * Reads and writes the platform's plasma cleaning mode by casting the object-model object to
 * IControlItemPlasmaCleaningMode on each call.
 */
using Rendario.Applications.SAL.Infrastructure;
using xTInstrument;

namespace Rendario.Applications.SAL.Vacuum
{
    internal class OMObjectPlasmaCleaningType : ObjectModelObject
    {
        public OMObjectPlasmaCleaningType(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public void SetValue(enPlasmaCleaningMode mode)
        {
            // The as cast yields null when the object lacks that interface, and both methods then
            // throw SALVacuumException instead of a cast error; writes use enCallType.Normal.
            IControlItemPlasmaCleaningMode plasmaCleaningMode = OMObject as IControlItemPlasmaCleaningMode;
            if (plasmaCleaningMode != null)
            {
                plasmaCleaningMode.SetTargetValue(mode, global::Common.enCallType.Normal);
                return;
            }
            throw new SALVacuumException("Plasma cleaning type object doesn't exist");
        }

        public enPlasmaCleaningMode GetValue()
        {
            IControlItemPlasmaCleaningMode plasmaCleaningMode = OMObject as IControlItemPlasmaCleaningMode;
            if (plasmaCleaningMode != null)
                return plasmaCleaningMode.Value;
            throw new SALVacuumException("Plasma cleaning type object doesn't exist");
        }
    }
}
