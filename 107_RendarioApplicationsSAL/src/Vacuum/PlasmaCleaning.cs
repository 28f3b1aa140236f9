/*
 * Exposes plasma cleaning as an object model action that also carries its settings. The
 * constructor builds the two cleaning time items and the compustage flag against fixed object
 * model paths. These paths do not depend on the objectName given to the base. The interface
 * properties return those same instances, so repeated reads share one object.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Machines.Extensions;

namespace Rendario.Applications.SAL.Vacuum
{
    public class PlasmaCleaning : ObjectModelAction, IPlasmaCleaning
    {
        private ChamberCleaningTime chamberCleaningTime;
        private SpecimenCleaningTime specimenCleaningTime;
        private AllowCompustageInsertedChamberCleaning allowCompustageInserted;
        private const string specimenCleaningTimeName = "Instrument.Vacuum.Compartments.Chamber.PlasmaCleaning.SpecimenCleaningTime";
        private const string chamberCleaningTimeName = "Instrument.Vacuum.Compartments.Chamber.PlasmaCleaning.ChamberCleaningTime";
        private const string allowCompustageInsertedName = "Instrument.Vacuum.Compartments.Chamber.PlasmaCleaning.CleaningType.AllowCompustageInsertedForChamberCleaning";
        public PlasmaCleaning(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            // The getters below only return these fields, so the three items must be built here in
            // the constructor.
            chamberCleaningTime = new ChamberCleaningTime(sessionInfo, chamberCleaningTimeName);
            specimenCleaningTime = new SpecimenCleaningTime(sessionInfo, specimenCleaningTimeName);
            allowCompustageInserted = new AllowCompustageInsertedChamberCleaning(sessionInfo, allowCompustageInsertedName);
        }
        #region IPlasmaCleaning Members

        /// <summary>
        /// Reports the action as unavailable for every instance, whatever the object model state
        /// is.
        /// </summary>
        public override bool IsAvailable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Plain auto-property: the mode is kept on this object only and is not passed to any of
        /// the object model items.
        /// </summary>
        public PlasmaCleaningMode CleaningType
        {
            get;
            set;
        }

        public IChamberCleaningTime ChamberCleaningTime
        {
            get
            {
                return chamberCleaningTime;
            }
        }

        public IAllowCompustageInsertedChamberCleaning AllowCompustageInserted
        {
            get
            {
                return allowCompustageInserted;
            }
        }

        public ISpecimenCleaningTime SpecimenCleaningTime
        {
            get
            {
                return specimenCleaningTime;
            }
        }
        #endregion
    }
}
