/*
 * Exposes plasma cleaning as an action that also holds the cleaning mode, the specimen and chamber
 * cleaning times, and the flag that allows chamber cleaning with the stage inserted. These four
 * child objects are bound to fixed absolute object-model names rather than to the objectName
 * passed in.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Gui.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// Implementation of plasma cleaning enabling and disabling
    /// </summary>
    public class PlasmaCleaning : ObjectModelAction, IPlasmaCleaning
    {

        /// <summary>
        /// These paths are absolute, so the children always bind to the same objects, whatever name
        /// the action itself is given.
        /// </summary>
        const string plasmaCleaningTypeName = "Instrument.Vacuum.Compartments.Chamber.PlasmaCleaning.CleaningType";
        const string specimenCleaningTimeName = "Instrument.Vacuum.Compartments.Chamber.PlasmaCleaning.SpecimenCleaningTime";
        const string chamberCleaningTimeName = "Instrument.Vacuum.Compartments.Chamber.PlasmaCleaning.ChamberCleaningTime";
        /// <summary>
        /// This flag's path sits under CleaningType rather than directly under PlasmaCleaning.
        /// </summary>
        const string allowCompustageInsertedName = "Instrument.Vacuum.Compartments.Chamber.PlasmaCleaning.CleaningType.AllowCompustageInsertedForChamberCleaning";

       
        private readonly OMObjectPlasmaCleaningType cleaningType;
        private readonly IChamberCleaningTime chamberCleaningTime;
        private readonly ISpecimenCleaningTime specimenCleaningTime;
        private readonly IAllowCompustageInsertedChamberCleaning allowCleaningCompustageInserted;

        public PlasmaCleaning(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            // The children are built with new rather than through SalLogger.Create, unlike the
            // other compartments' children.
            cleaningType = new OMObjectPlasmaCleaningType(sessionInfo, plasmaCleaningTypeName);
            specimenCleaningTime = new SpecimenCleaningTime(sessionInfo, specimenCleaningTimeName);
            chamberCleaningTime = new ChamberCleaningTime(sessionInfo, chamberCleaningTimeName);
            allowCleaningCompustageInserted =  new AllowCompustageInsertedChamberCleaning(sessionInfo, allowCompustageInsertedName);

        }

        /// <summary>
        /// The property is write-only, so callers can set the mode but cannot read it back through
        /// this property.
        /// </summary>
        public PlasmaCleaningMode CleaningType
        {
            set
            {
                // Only SpecimenCleaning maps to the specimen mode, and every other
                // PlasmaCleaningMode value maps to ChamberCleaning. For example, a caller passing
                // ChamberCleaning, or any further enum value, ends up in chamber mode.
                enPlasmaCleaningMode Value = value == PlasmaCleaningMode.SpecimenCleaning ? enPlasmaCleaningMode.SpecimenCleaning : enPlasmaCleaningMode.ChamberCleaning;
                cleaningType.SetValue(Value);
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
    }

}
