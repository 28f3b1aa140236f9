/*
 * Groups the tilt correction and dynamic focus objects. Each is a wrapper built in the constructor
 * from the parent object-model name plus a fixed suffix, and each is exposed through a read-only
 * property. One instance serves both ITiltCorrection and IIonTiltCorrection. The manual mode
 * object is built first because the is-on object takes it as a constructor argument, so both share
 * that single instance.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    class TiltCorrection : ITiltCorrection, IIonTiltCorrection
    {
        private ITiltCorrectionAngle tiltCorrectionAngleObject;
        private ITiltCorrectionIsOn tiltCorrectionIsOn;
        private ITiltCorrectionManualMode tiltCorrectionManualMode;
        private ITiltCorrectionPreTilt tiltCorrectionPreTilt;
        private ITiltCorrectionCrossSectionTilt tiltCorrectionCrossSectionTilt;
        private IDynamicFocusIsOn dynamicFocusIsOn;
        private IDynamicFocusIsValid dynamicFocusIsValid;

        public TiltCorrection(ISessionInformation sessionInfo, string objectModelObjectName)
        {
            // This must come before the is-on construction below, which receives this instance.
            // Moving it later would pass null.
            tiltCorrectionManualMode = new TiltCorrectionManualMode(sessionInfo, objectModelObjectName + ".TiltCorrectionAngleManualMode");
            tiltCorrectionAngleObject = new TiltCorrectionAngle(sessionInfo, objectModelObjectName + ".TiltCorrectionAngle");
            // Only this wrapper receives another member as an argument. The other six take just
            // the session and the name.
            tiltCorrectionIsOn = new TiltCorrectionIsOn(sessionInfo, objectModelObjectName + ".TiltCorrectionIsOn", tiltCorrectionManualMode);
            // The suffixes differ from the property names. The pre-tilt and cross-section objects
            // live under ".TiltCorrectionAngleSpecimenPreTilt" and
            // ".TiltCorrectionAngleXSectionTilt".
            tiltCorrectionPreTilt = new TiltCorrectionPreTilt(sessionInfo, objectModelObjectName +".TiltCorrectionAngleSpecimenPreTilt");
            tiltCorrectionCrossSectionTilt = new TiltCorrectionCrossSectionTilt(sessionInfo, objectModelObjectName + ".TiltCorrectionAngleXSectionTilt");
            dynamicFocusIsOn = new DynamicFocusIsOn(sessionInfo, objectModelObjectName + ".DynamicFocusIsOn");
            dynamicFocusIsValid = new DynamicFocusIsValid(sessionInfo, objectModelObjectName + ".DynamicFocusIsValid");
        }

        /// <summary>
        /// The getters hand out the instances made at construction. No getter creates or replaces
        /// an object.
        /// </summary>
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
    }
}
