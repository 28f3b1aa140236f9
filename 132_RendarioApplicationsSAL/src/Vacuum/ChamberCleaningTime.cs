/*
 * Exposes the named object-model entry as an integer control item behind IChamberCleaningTime,
 * with all behavior inherited from the base class.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    internal class ChamberCleaningTime : ObjectModelControlItemInteger, IChamberCleaningTime
    {
        public ChamberCleaningTime(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
