/*
 * Groups the chamber plasma cleaning settings under one object-model action: the cleaning type,
 * the specimen and chamber cleaning times, and the flag allowing chamber cleaning with the
 * compustage inserted. The constructor builds each child wrapper against a fixed object path from
 * the constants below, independent of the objectName given to the base action. The times and the
 * flag are exposed read-only through their interfaces, while the cleaning type is write-only.
 */
using Rendario.Applications.SAL.Infrastructure;
using xTInstrument;

namespace Rendario.Applications.SAL.Vacuum
{
    public class PlasmaCleaning : ObjectModelAction, IPlasmaCleaning
    {
        #region Constructor

        public PlasmaCleaning(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            cleaningType = new OMObjectPlasmaCleaningType(sessionInfo, plasmaCleaningTypeName);
            specimenCleaningTime = new SpecimenCleaningTime(sessionInfo, specimenCleaningTimeName);
            chamberCleaningTime = new ChamberCleaningTime(sessionInfo, chamberCleaningTimeName);
            allowCleaningCompustageInserted = new AllowCompustageInsertedChamberCleaning(sessionInfo, allowCompustageInsertedName);
        }

        #endregion

        #region IPlasmaCleaning Members

        public PlasmaCleaningMode CleaningType
        {
            set 
            {
                // EVGA selects reactive ion cleaning, and every other PlasmaCleaningMode value
                // falls to radical cleaning. SetValue throws if the platform object lacks the
                // plasma cleaning mode interface.
                var val = (PlasmaCleaningMode.EVGA == value) ? enPlasmaCleaningMode.enPlasmaCleaningModeReactiveIonCleaning : enPlasmaCleaningMode.enPlasmaCleaningModeRadicalCleaning;
                cleaningType.SetValue(val);
            }
        }

        public ISpecimenCleaningTime SpecimenCleaningTime
        {
            get { return specimenCleaningTime; }
        }


        public IChamberCleaningTime ChamberCleaningTime
        {
            get { return chamberCleaningTime; }
        }

        public IAllowCompustageInsertedChamberCleaning AllowCompustageInserted
        {
            get { return allowCleaningCompustageInserted; }
        }
        #endregion

        #region Fields

        private const string plasmaCleaningTypeName = "Instrument.Vacuum.Compartments.Chamber.PlasmaCleaning.CleaningType";
        private const string specimenCleaningTimeName = "Instrument.Vacuum.Compartments.Chamber.PlasmaCleaning.SpecimenCleaningTime";
        private const string chamberCleaningTimeName = "Instrument.Vacuum.Compartments.Chamber.PlasmaCleaning.ChamberCleaningTime";
        /// <summary>
        /// This path sits one level below the CleaningType path.
        /// </summary>
        private const string allowCompustageInsertedName = "Instrument.Vacuum.Compartments.Chamber.PlasmaCleaning.CleaningType.AllowCompustageInsertedForChamberCleaning";

        private readonly OMObjectPlasmaCleaningType cleaningType;
        private readonly IChamberCleaningTime chamberCleaningTime;
        private readonly ISpecimenCleaningTime specimenCleaningTime;
        private readonly IAllowCompustageInsertedChamberCleaning allowCleaningCompustageInserted;

        #endregion
    }
}
