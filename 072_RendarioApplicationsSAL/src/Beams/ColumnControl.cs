/*
 * Implements IColumnControl with IsAvailable always false, and SetBeamCurrentIndexAndHighVoltage
 * throws NotSupportedException whatever current and voltage are passed.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    internal class ColumnControl : ObjectModelObject, IColumnControl
    {
        public ColumnControl(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        public override bool IsAvailable => false;

        public void SetBeamCurrentIndexAndHighVoltage(Current beamCurrent, Voltage highVoltage)
        {
            throw new System.NotSupportedException();
        }
    }
}
