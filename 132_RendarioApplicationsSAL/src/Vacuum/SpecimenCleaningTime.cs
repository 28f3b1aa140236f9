/*
 * Exposes the named object-model entry as an integer control item behind ISpecimenCleaningTime,
 * with all behavior inherited from the base class.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    internal class SpecimenCleaningTime : ObjectModelControlItemInteger, ISpecimenCleaningTime
    {
        public SpecimenCleaningTime(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
