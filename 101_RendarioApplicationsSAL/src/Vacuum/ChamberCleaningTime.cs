/*
 * Wraps an integer control item for the chamber plasma cleaning time, bound to the object-model
 * name passed in, with no behaviour beyond its base.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// Chamber plasma cleaning time.
    /// </summary>
    internal class ChamberCleaningTime : ObjectModelControlItemInteger, IChamberCleaningTime
    {
        public ChamberCleaningTime(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
