/*
 * Float-pair control item with memory-table auto-save behavior from its base class. It can only be
 * built from a session and an object path.
 */
using Rendario.Applications.SAL.Infrastructure;
using System.Windows;

namespace Rendario.Applications.SAL.Instrument
{
    class ControlItemFloatPairMemoryTableAutoSave : ObjectModelControlItemFloatPairMemoryTableAutoSave, OM.IControlItemFloatPair
    {
        public ControlItemFloatPairMemoryTableAutoSave(ISessionInformation sessionInfo, string objectName, string first, string second)
            : base(sessionInfo, objectName, first, second) { }
    }
}
