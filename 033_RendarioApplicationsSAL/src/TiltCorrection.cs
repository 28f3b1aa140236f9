/*
 * Bundles the tilt correction and dynamic focus controls under one object model prefix and serves
 * both ITiltCorrection and IIonTiltCorrection from one instance. The constructor creates seven
 * child objects, each named by appending a suffix to objectModelObjectName. The manual mode object
 * is shared with the on/off object, so the two see the same instance. Each property returns the
 * instance created in the constructor.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common;
using Rendario.Common.Quantities;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;


namespace Rendario.Applications.SAL
{
    class TiltCorrection : ITiltCorrection, IIonTiltCorrection
    {
        /// <summary>
        /// All fields are readonly and set only in the constructor.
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
            // Created first because the on/off object below takes it as a constructor argument;
            // moving this line later would pass a null field.
            tiltCorrectionManualMode = new TiltCorrectionManualMode(sessionInfo, objectModelObjectName + ".TiltCorrectionAngleManualMode");
            tiltCorrectionAngleObject = new TiltCorrectionAngle(sessionInfo, objectModelObjectName + ".TiltCorrectionAngle");
            // Receives the manual mode instance, so this object and TiltCorrectionManualMode refer
            // to the same object.
            tiltCorrectionIsOn = new TiltCorrectionIsOn(sessionInfo, objectModelObjectName + ".TiltCorrectionIsOn", tiltCorrectionManualMode);
            // Several property names differ from their object model suffixes: PreTilt maps to
            // "TiltCorrectionAngleSpecimenPreTilt" and CrossSectionTilt to
            // "TiltCorrectionAngleXSectionTilt". Renaming a suffix changes which instrument item
            // is bound.
            tiltCorrectionPreTilt = new TiltCorrectionPreTilt(sessionInfo, objectModelObjectName + ".TiltCorrectionAngleSpecimenPreTilt");
            tiltCorrectionCrossSectionTilt = new TiltCorrectionCrossSectionTilt(sessionInfo, objectModelObjectName + ".TiltCorrectionAngleXSectionTilt");
            // For objectModelObjectName "Ion", these resolve to "Ion.DynamicFocusIsOn" and
            // "Ion.DynamicFocusIsValid".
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
