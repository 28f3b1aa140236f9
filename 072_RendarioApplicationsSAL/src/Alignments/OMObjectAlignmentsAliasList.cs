using System.Runtime.InteropServices;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Alignments
{
    /// <summary>
    /// This object is the common base object for all alignment objects
    /// accessible via the alignment service.
    /// </summary>
    public class OMObjectAlignmentsAliasList : ObjectModelObject
    {
        #region Members

        /// <summary>
        /// Holds the alias list as an IInterfaceList. The cast gives null if the object has another
        /// type.
        /// </summary>
        private readonly IInterfaceList aliases;

        // **********************************************************
        // OMObject names for this service class
        // **********************************************************

        private const string lineXCorrectionObjectModelName = "DeflectionCorrLineX";             // float
        /// <summary>
        /// The alias names below are looked up by string inside the alias list. They must match the
        /// object model names exactly.
        /// </summary>
        private const string lineYCorrectionObjectModelName = "DeflectionCorrLineY";             // float
        private const string frameXCorrectionObjectModelName = "DeflectionCorrFrameX";           // float
        private const string frameYCorrectionObjectModelName = "DeflectionCorrFrameY";           // float
        private const string saveAlignmentsObjectModelName = "SaveAlignment27";              // boolean
        private const string stigmatorCalXInnObjectModelName = "CorrStigXInn";               // float
        private const string stigmatorCalXOutObjectModelName = "CorrStigXOut";               // float
        private const string stigmatorCalYInnObjectModelName = "CorrStigYInn";               // float
        private const string stigmatorCalYOutObjectModelName = "CorrStigYOut";               // float
        private const string lensCurrentObjectModelName = "LensRef";                       // float
        private const string focusObjectModelName = "ObjectiveLens";                     // float

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="OMObjectAlignmentsAliasList" /> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="objectName">Name of the AliasList object in the object model.</param>
        public OMObjectAlignmentsAliasList(ISessionInformation sessionInfo,
                                           string objectName)
            : base(sessionInfo, objectName)
        {
            // throws exception if ObjectModel Object does not exist
            try
            {
                // A missing object surfaces as SALException from the base class when OMObject is
                // read. It is rethrown here with advice to use platform procedures.
                aliases = OMObject as IInterfaceList;
            }
            catch (SALException ex)
            {
                throw new SALException("The service alignment alias list does not exist. " +
                    "It probably has been deprecated. Use platform procedures to correct alignment.",
                    ex);
            }
        }

        #region ControlItem Properties

        /// <summary>
        /// For determining if settings should be saved
        /// </summary>
        public IControlItemBoolean SaveAlignmentsControlItem
        {
            // The item is cast with as, so a wrong item type gives null instead of throwing.
            get { return aliases[saveAlignmentsObjectModelName] as IControlItemBoolean; }
        }

        /// <summary>
        /// Lens Deflector Coil Y correction.
        /// Designed to correct the angle of the left most edge of the scan.
        /// </summary>
        public IControlItemFloat CorrectionLineXControlItem
        {
            get { return aliases[lineXCorrectionObjectModelName] as IControlItemFloat; }
        }

        /// <summary>
        /// Lens Deflector Coil Y correction.
        /// Designed to shift the left edge of the frame up and down.
        /// </summary>
        public IControlItemFloat CorrectionLineYControlItem
        {
            get { return aliases[lineYCorrectionObjectModelName] as IControlItemFloat; }
        }

        /// <summary>
        /// Lens Deflector Coil X correction.
        /// </summary>
        public IControlItemFloat CorrectionFrameXControlItem
        {
            get { return aliases[frameXCorrectionObjectModelName] as IControlItemFloat; }
        }

        /// <summary>
        /// Lens Deflector Coil Y correction
        /// </summary>
        public IControlItemFloat CorrectionFrameYControlItem
        {
            get { return aliases[frameYCorrectionObjectModelName] as IControlItemFloat; }
        }

        /// <summary>
        /// Stigmator Inner Deflection Coil X correction.
        /// </summary>
        public IControlItemFloat StigmatorCalXInn
        {
            get { return aliases[stigmatorCalXInnObjectModelName] as IControlItemFloat; }
        }

        /// <summary>
        /// Stigmator Inner Deflection Coil Y correction
        /// </summary>
        public IControlItemFloat StigmatorCalYInn
        {
            get { return aliases[stigmatorCalYInnObjectModelName] as IControlItemFloat; }
        }

        /// <summary>
        /// Stigmator Outer Deflection Coil X correction.
        /// </summary>
        public IControlItemFloat StigmatorCalXOut
        {
            get { return aliases[stigmatorCalXOutObjectModelName] as IControlItemFloat; }
        }

        /// <summary>
        /// Stigmator Outer Deflection Coil Y correction
        /// </summary>
        public IControlItemFloat StigmatorCalYOut
        {
            get { return aliases[stigmatorCalYOutObjectModelName] as IControlItemFloat; }
        }

        /// <summary>
        /// Returns the Lens current
        /// </summary>
        public IControlItemFloat LensCurrent
        {
            get
            {
                try
                {
                    // An alias missing from the list raises COMException, which is mapped to null.
                    // Callers must therefore expect null from this property.
                    return aliases[lensCurrentObjectModelName] as IControlItemFloat;
                }
                catch (COMException)
                {
                    // In some systems it may not exist
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns the focus
        /// </summary>
        public IControlItemFloat Focus
        {
            get
            {
                try
                {
                    // Same rule as LensCurrent: a missing alias gives null rather than an
                    // exception.
                    return aliases[focusObjectModelName] as IControlItemFloat;
                }
                catch (COMException)
                {
                    // In some systems it may not exist
                    return null;
                }
            }
        }
        #endregion
    }
}
