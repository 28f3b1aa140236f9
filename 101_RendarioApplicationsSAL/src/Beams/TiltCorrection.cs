/*
 * Bundles the tilt correction and dynamic focus items of one beam behind both ITiltCorrection and
 * IIonTiltCorrection, so a single instance can serve either interface. The constructor builds
 * seven items, each at the given object name plus its own suffix. The properties only return those
 * instances.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    internal class TiltCorrection : ITiltCorrection, IIonTiltCorrection
    {
        public TiltCorrection(ISessionInformation sessionInfo, string objectModelObjectName)
        {
            // The manual mode item must be built first because the is-on item below takes it as a
            // constructor argument. If the order were swapped, that argument would still be null.
            tiltCorrectionManualMode = new TiltCorrectionManualMode(sessionInfo, objectModelObjectName+".TiltCorrectionAngleManualMode");
            tiltCorrectionAngleObject = new TiltCorrectionAngle(sessionInfo, objectModelObjectName + ".TiltCorrectionAngle");
            tiltCorrectionIsOn = new TiltCorrectionIsOn(sessionInfo, objectModelObjectName + ".TiltCorrectionIsOn", tiltCorrectionManualMode);
            // Object model names do not match the property names one to one. Pre-tilt lives under
            // "TiltCorrectionAngleSpecimenPreTilt", cross-section tilt under
            // "TiltCorrectionAngleXSectionTilt", and manual mode under
            // "TiltCorrectionAngleManualMode".
            tiltCorrectionPreTilt = new TiltCorrectionPreTilt(sessionInfo, objectModelObjectName + ".TiltCorrectionAngleSpecimenPreTilt");
            tiltCorrectionCrossSectionTilt = new TiltCorrectionCrossSectionTilt(sessionInfo, objectModelObjectName + ".TiltCorrectionAngleXSectionTilt");
            // Dynamic focus "on" and "valid" are separate items, and like the tilt items they are
            // created directly rather than through SalLogger.Create.
            dynamicFocusIsOn = new DynamicFocusIsOn(sessionInfo, objectModelObjectName + ".DynamicFocusIsOn");
            dynamicFocusIsValid = new DynamicFocusIsValid(sessionInfo, objectModelObjectName + ".DynamicFocusIsValid");
        }

        /// <summary>
        /// All fields are readonly and set once, so the same item objects are returned for the
        /// lifetime of this instance.
        /// </summary>
        private readonly ITiltCorrectionAngle tiltCorrectionAngleObject;
        private readonly ITiltCorrectionIsOn tiltCorrectionIsOn;
        private readonly ITiltCorrectionManualMode tiltCorrectionManualMode;
        private readonly ITiltCorrectionPreTilt tiltCorrectionPreTilt;
        private readonly ITiltCorrectionCrossSectionTilt tiltCorrectionCrossSectionTilt;
        private readonly IDynamicFocusIsOn dynamicFocusIsOn; 
        private readonly IDynamicFocusIsValid dynamicFocusIsValid;


        #region ITiltCorrection Members

        public ITiltCorrectionAngle TiltCorrectionAngle
        {
            get
            {
                return tiltCorrectionAngleObject;
            }
        }

        public ITiltCorrectionIsOn TiltCorrectionIsOn
        {
            get
            {
                return tiltCorrectionIsOn;
            }
        }

        public ITiltCorrectionManualMode TiltCorrectionManualMode
        {
            get
            {
                return tiltCorrectionManualMode;
            }
        }

        public ITiltCorrectionPreTilt TiltCorrectionPreTilt
        {
            get
            {
                return tiltCorrectionPreTilt;
            }
        }

        public ITiltCorrectionCrossSectionTilt TiltCorrectionCrossSectionTilt
        {
            get
            {
                return tiltCorrectionCrossSectionTilt;
            }
        }

        public IDynamicFocusIsOn DynamicFocusIsOn
        {
            get
            {
                return dynamicFocusIsOn;
            }
        }

        public IDynamicFocusIsValid DynamicFocusIsValid
        {
            get
            {
                return dynamicFocusIsValid;
            }
        }
        #endregion
    }
}
