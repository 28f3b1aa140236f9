/*
 * Wraps an integer control item for the specimen plasma cleaning time, bound to the given
 * object-model name, and adds nothing to its base.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// Specimen plasma cleaning time.
    /// </summary>
    internal class SpecimenCleaningTime : ObjectModelControlItemInteger, ISpecimenCleaningTime
    {
        public SpecimenCleaningTime(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
