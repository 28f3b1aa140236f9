/*
 * The upper slot's sensing point, created under ".UpperSlotOccupied" and otherwise identical to
 * SenseWaferElement.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class SenseWaferUpperSlot : SenseWaferElement, ISenseWaferUpperSlot
    {
        public SenseWaferUpperSlot(ISessionInformation sessionInfo, string objectName)
                   : base(sessionInfo, objectName)
        {
        }
    }
}
