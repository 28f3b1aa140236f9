/*
 * Reads and writes the plasma cleaning mode through the platform control item. Both methods cast
 * OMObject with "as", so an object that is not an IControlItemPlasmaCleaningMode, or is null,
 * throws SALVacuumException. SetValue starts an asynchronous move and returns without waiting for
 * the mode to change.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Vacuum
{
    internal class OMObjectPlasmaCleaningType : ObjectModelObject
    {
        public OMObjectPlasmaCleaningType(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        public void SetValue(enPlasmaCleaningMode mode)
        {
            var controlItem = OMObject as IControlItemPlasmaCleaningMode;
            if (controlItem != null)
            {
                controlItem.SetTargetValue(mode, enCallType.enAsync_Move);
            }
            else
            {
                throw new SALVacuumException("Plasma cleaning type object doesn't exist");
            }
        }

        public enPlasmaCleaningMode GetValue()
        {
            var controlItem = OMObject as IControlItemPlasmaCleaningMode;
            if (controlItem != null)
            {
                return controlItem.Value;
            }
            throw new SALVacuumException("Plasma cleaning type object doesn't exist");
        }
    }
}
