using System;
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>
    /// Object Model class for tilt correction.
    /// </summary>
    class TiltCorrection : ITiltCorrection, IIonTiltCorrection
    {
        #region Readonly Properties

        /// <summary>Access point for a TiltCorrectionAngle object model instance used for accessing the tilt correction angle.</summary>
        public ITiltCorrectionAngle TiltCorrectionAngle
        {
            get { return this.tiltCorrectionAngleObject; }
        }
        /// <summary>Access point for a TiltCorrectionIsOn object model instance used for accessing if the tilt correction is on.</summary>
        public ITiltCorrectionIsOn TiltCorrectionIsOn
        {
            get { return this.tiltCorrectionIsOn; }
        }

        /// <summary>Access point for a TiltCorrectionManualMode object model instance used for accessing if the Tilt Correction control manual mode is on.</summary>
        public ITiltCorrectionManualMode TiltCorrectionManualMode
        {
            get { return this.tiltCorrectionManualMode; }
        }

        /// <summary>Access point for a TiltCorrectionPreTilt object model instance.</summary>
        public ITiltCorrectionPreTilt TiltCorrectionPreTilt
        {
            get { return this.tiltCorrectionPreTilt; }
        }

        /// <summary>Access point for a TiltCorrectionCrossSectionTilt object model instance.</summary>
        public ITiltCorrectionCrossSectionTilt TiltCorrectionCrossSectionTilt
        {
            get { return this.tiltCorrectionCrossSectionTilt; }
        }

        /// <summary>Access point for a DynamicFocusIsOn object model instance.</summary>
        public IDynamicFocusIsOn DynamicFocusIsOn
        {
            get { return this.dynamicFocusIsOn; }
        }

        /// <summary>Access point for a DynamicFocusIsValid object model instance.</summary>
        public IDynamicFocusIsValid DynamicFocusIsValid
        {
            get { return this.dynamicFocusIsValid; }
        }
        #endregion

        #region Constructors and Destructor

        /// <summary>Initializes a new instance of the <see cref="TiltCorrection"/> class with the
        /// specified arguments.</summary>
        /// <param name="sessionInfo">Interface object to communicate with the object model.</param>
        /// <param name="objectModelObjectName">Path name to start in the object model.</param>
        public TiltCorrection(ISessionInformation sessionInfo, string objectModelObjectName)
        {
            // The manual-mode object is created first because the IsOn object below is given it
            // when constructed.
            this.tiltCorrectionManualMode = new TiltCorrectionManualMode(sessionInfo, objectModelObjectName + ".TiltCorrectionAngleManualMode");
            this.tiltCorrectionAngleObject = new TiltCorrectionAngle(sessionInfo, objectModelObjectName + ".TiltCorrectionAngle");
            // IsOn is the only child that is handed a sibling; every other child depends only on
            // its own name.
            this.tiltCorrectionIsOn = new TiltCorrectionIsOn(sessionInfo, objectModelObjectName + ".TiltCorrectionIsOn", this.tiltCorrectionManualMode);
            // The object model names differ from the property names: PreTilt maps to
            // "TiltCorrectionAngleSpecimenPreTilt" and ManualMode maps to
            // "TiltCorrectionAngleManualMode".
            this.tiltCorrectionPreTilt = new TiltCorrectionPreTilt(sessionInfo, objectModelObjectName + ".TiltCorrectionAngleSpecimenPreTilt");
            // CrossSectionTilt maps to the object model name "TiltCorrectionAngleXSectionTilt".
            this.tiltCorrectionCrossSectionTilt = new TiltCorrectionCrossSectionTilt(sessionInfo, objectModelObjectName + ".TiltCorrectionAngleXSectionTilt");
            this.dynamicFocusIsOn = new DynamicFocusIsOn(sessionInfo, objectModelObjectName + ".DynamicFocusIsOn");
            this.dynamicFocusIsValid = new DynamicFocusIsValid(sessionInfo, objectModelObjectName + ".DynamicFocusIsValid");
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// All children are readonly and built once in the constructor, so the getters never return
        /// null.
        /// </summary>
        private readonly ITiltCorrectionAngle tiltCorrectionAngleObject;
        private readonly ITiltCorrectionIsOn tiltCorrectionIsOn;
        private readonly ITiltCorrectionManualMode tiltCorrectionManualMode;
        private readonly ITiltCorrectionPreTilt tiltCorrectionPreTilt;
        private readonly ITiltCorrectionCrossSectionTilt tiltCorrectionCrossSectionTilt;
        private readonly IDynamicFocusIsOn dynamicFocusIsOn;
        private readonly IDynamicFocusIsValid dynamicFocusIsValid;

        #endregion
    }
}
