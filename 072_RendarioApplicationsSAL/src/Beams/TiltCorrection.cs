/*
 * Builds the tilt correction items and the two dynamic focus items for one object-model object.
 * Each is named by appending a fixed suffix to the given object name and is exposed read-only. A
 * single instance implements both ITiltCorrection and IIonTiltCorrection, so callers using either
 * interface get the same item objects.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    internal class TiltCorrection : ITiltCorrection, IIonTiltCorrection
    {
        /// <summary>
        /// All the fields are readonly and assigned once in the constructor, so each property
        /// always returns the same instance.
        /// </summary>
        private readonly ITiltCorrectionAngle tiltCorrectionAngleObject;
        private readonly ITiltCorrectionIsOn tiltCorrectionIsOn;
        private readonly ITiltCorrectionManualMode tiltCorrectionManualMode;
        private readonly ITiltCorrectionPreTilt tiltCorrectionPreTilt;
        private readonly ITiltCorrectionCrossSectionTilt tiltCorrectionCrossSectionTilt;
        private readonly IDynamicFocusIsOn dynamicFocusIsOn;
        private readonly IDynamicFocusIsValid dynamicFocusIsValid;

        public TiltCorrection(ISessionInformation sessionInfo, string objectModelObjectName)
        {
            // Manual mode has to be created first, because the TiltCorrectionIsOn constructor
            // below receives it as an argument.
            tiltCorrectionManualMode = new TiltCorrectionManualMode(sessionInfo, objectModelObjectName + ".TiltCorrectionAngleManualMode");
            // Example: for the object name "A" this item is "A.TiltCorrectionAngle". The manual
            // mode, pre-tilt and cross-section items use longer names that begin with the same
            // TiltCorrectionAngle prefix.
            tiltCorrectionAngleObject = new TiltCorrectionAngle(sessionInfo, objectModelObjectName + ".TiltCorrectionAngle");
            // The on/off item gets a reference to the manual mode object itself, not just its
            // name, so both work on the same instance.
            tiltCorrectionIsOn = new TiltCorrectionIsOn(sessionInfo, objectModelObjectName + ".TiltCorrectionIsOn", tiltCorrectionManualMode);
            tiltCorrectionPreTilt = new TiltCorrectionPreTilt(sessionInfo, objectModelObjectName + ".TiltCorrectionAngleSpecimenPreTilt");
            tiltCorrectionCrossSectionTilt = new TiltCorrectionCrossSectionTilt(sessionInfo, objectModelObjectName + ".TiltCorrectionAngleXSectionTilt");
            dynamicFocusIsOn = new DynamicFocusIsOn(sessionInfo, objectModelObjectName + ".DynamicFocusIsOn");
            dynamicFocusIsValid = new DynamicFocusIsValid(sessionInfo, objectModelObjectName + ".DynamicFocusIsValid");
        }

        public ITiltCorrectionAngle TiltCorrectionAngle
        {
            get { return tiltCorrectionAngleObject; }
        }

        public ITiltCorrectionIsOn TiltCorrectionIsOn
        {
            get { return tiltCorrectionIsOn; }
        }

        public ITiltCorrectionManualMode TiltCorrectionManualMode
        {
            get { return tiltCorrectionManualMode; }
        }

        public ITiltCorrectionPreTilt TiltCorrectionPreTilt
        {
            get { return tiltCorrectionPreTilt; }
        }

        public ITiltCorrectionCrossSectionTilt TiltCorrectionCrossSectionTilt
        {
            get { return tiltCorrectionCrossSectionTilt; }
        }

        public IDynamicFocusIsOn DynamicFocusIsOn
        {
            get { return dynamicFocusIsOn; }
        }

        public IDynamicFocusIsValid DynamicFocusIsValid
        {
            get { return dynamicFocusIsValid; }
        }
    }
}
