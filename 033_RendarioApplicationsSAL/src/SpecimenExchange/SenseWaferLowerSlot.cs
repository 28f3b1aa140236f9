/*
 * The lower slot's sensing point, created under ".LowerSlotOccupied" and otherwise identical to
 * SenseWaferElement.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class SenseWaferLowerSlot : SenseWaferElement, ISenseWaferLowerSlot
    {
        public SenseWaferLowerSlot(ISessionInformation sessionInfo, string objectName)
                   : base(sessionInfo, objectName)
        {
        }
    }
}
