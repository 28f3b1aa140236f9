/*
 * Thin typed wrappers for plasma cleaning settings: two integer control items for the specimen and
 * chamber cleaning times, and a boolean parameter that allows chamber cleaning with the compustage
 * inserted. Each constructor passes the session and object name unchanged to its base class, and
 * PlasmaCleaning creates all three.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Machines.Extensions;

namespace Rendario.Applications.SAL.Vacuum
{
    internal class SpecimenCleaningTime : ObjectModelControlItemInteger, ISpecimenCleaningTime
    {
        public SpecimenCleaningTime(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {

        }
    }

    internal class ChamberCleaningTime : ObjectModelControlItemInteger, IChamberCleaningTime
    {
        public ChamberCleaningTime(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)        {        }
    }

    internal class AllowCompustageInsertedChamberCleaning : ObjectModelParameterBoolean, IAllowCompustageInsertedChamberCleaning
    {
        public AllowCompustageInsertedChamberCleaning(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName) 
        {        }
    }
}
