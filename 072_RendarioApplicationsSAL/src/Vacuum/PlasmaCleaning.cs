using Rendario.Applications.SAL.Infrastructure;
using AppSal = Rendario.Applications.SAL;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// This object controls cleaning the microscope using an electron plasma.
    /// </summary>
    public class PlasmaCleaning : ObjectModelAction, IPlasmaCleaning
    {
        #region Private Fields

        /// <summary>
        /// The vacuum.PlasmaCleaning.CleaningType
        /// </summary>
        private const string plasmaCleaningTypeName = "Instrument.Vacuum.Compartments.Chamber.PlasmaCleaning.CleaningType";
        /// <summary>
        /// The vacuum.PlasmaCleaning.SpecimenCleaningTime
        /// </summary>
        private const string specimenCleaningTimeName = "Instrument.Vacuum.Compartments.Chamber.PlasmaCleaning.SpecimenCleaningTime";
        /// <summary>
        /// The vacuum.PlasmaCleaning.ChamberCleaningTime
        /// </summary>
        private const string chamberCleaningTimeName = "Instrument.Vacuum.Compartments.Chamber.PlasmaCleaning.ChamberCleaningTime";
        /// <summary>
        /// The vacuum.PlasmaCleaning.CleaningType.AllowCompustageInsertedForChamberCleaning
        /// </summary>
        private const string allowCompustageInsertedName = "Instrument.Vacuum.Compartments.Chamber.PlasmaCleaning.CleaningType.AllowCompustageInsertedForChamberCleaning";
        /// <summary>
        /// The PlasmaCleaningMode object for this object.
        /// </summary>
        private readonly OMObjectPlasmaCleaningType cleaningType;
        /// <summary>
        /// The ChamberCleaningTime object for this object.
        /// </summary>
        private readonly IChamberCleaningTime chamberCleaningTime;
        /// <summary>
        /// The SpecimenCleaningTime object for this object.
        /// </summary>
        private readonly ISpecimenCleaningTime specimenCleaningTime;

        /// <summary>
        /// The AllowCompustageInsertedChamberCleaning object for this object.
        /// </summary>
        private readonly IAllowCompustageInsertedChamberCleaning allowCleaningCompustageInserted;
        #endregion

        #region Public Constructors

        /// <summary>
        /// Constructs an instance of the <see cref="PlasmaCleaning"/> object.
        /// </summary>
        /// <param name="sessionInfo">The session information to use to communicate with the backend microscope.</param>
        /// <param name="objectName">The name of the microscope object that represents this object.</param>
        public PlasmaCleaning(SessionInformation sessionInfo, string objectName) :
            base(sessionInfo, objectName)
        {
            // The four child objects are bound to fixed platform names under the chamber's
            // PlasmaCleaning node, independent of objectName.
            this.cleaningType = new OMObjectPlasmaCleaningType(sessionInfo, plasmaCleaningTypeName);
            this.specimenCleaningTime = new SpecimenCleaningTime(sessionInfo, specimenCleaningTimeName);
            this.chamberCleaningTime = new ChamberCleaningTime(sessionInfo, chamberCleaningTimeName);
            this.allowCleaningCompustageInserted = new AllowCompustageInsertedChamberCleaning(sessionInfo, allowCompustageInsertedName);
        }

        #endregion

        #region IPlasmaCleaning Members

        /// <summary>
        /// Sets the vacuum.PlasmaCleaning.CleaningType value.
        /// </summary>
        public AppSal.PlasmaCleaningMode CleaningType
        {
            // Write-only. The current type can be read only through
            // OMObjectPlasmaCleaningType.GetValue.
            set
            {
                // Any value other than Sample selects chamber cleaning, including values added to
                // PlasmaCleaningMode later.
                enPlasmaCleaningMode mode = (PlasmaCleaningMode.Sample == value) ? enPlasmaCleaningMode.enPlasmaCleaningMode_Sample : enPlasmaCleaningMode.enPlasmaCleaningMode_Chamber;
                this.cleaningType.SetValue(mode);
            }
        }

        /// <summary>
        /// Gets the instance of the <see cref="ISpecimenCleaningTime" />.
        /// </summary>
        /// <value>The specimen cleaning time.</value>
        public ISpecimenCleaningTime SpecimenCleaningTime
        {
            // Returns the same instance every time; it is created once in the constructor.
            get { return this.specimenCleaningTime; }
        }

        /// <summary>
        /// Gets the instance of the <see cref="IChamberCleaningTime" />.
        /// </summary>
        /// <value>The chamber cleaning time.</value>
        public IChamberCleaningTime ChamberCleaningTime
        {
            // Returns the same instance every time; it is created once in the constructor.
            get { return this.chamberCleaningTime; }
        }
        #endregion

        #region IAllowCompustageInsertedChamberCleaning Members
        #region IPlasmaCleaning Members

        /// <summary>
        /// Gets the instance of the <see cref="IAllowCompustageInsertedChamberCleaning" />.
        /// </summary>
        /// <value>The allow compustage inserted.</value>
        public IAllowCompustageInsertedChamberCleaning AllowCompustageInserted
        {
            // Returns the same instance every time; it is created once in the constructor.
            get { return this.allowCleaningCompustageInserted; }
        }
        #endregion
        #endregion
    }
}
