/*
 * Wraps tilt correction settings: an on switch, the correction angle, pre-tilt and cross-section
 * tilt angles, and a manual mode flag. The on switch receives the manual mode object through its
 * constructor and sets it to true whenever correction is switched on; a null one would fail at
 * that point. Manual mode replaces base parameter access with direct COM reads and a write that
 * retries once, then only logs.
 */
using System;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using System.Runtime.InteropServices;

namespace Rendario.Applications.SAL.Beams
{
    class TiltCorrectionIsOn : ObjectModelControlItemBoolean, ITiltCorrectionIsOn
    {
        /// <summary>
        /// The manual mode wrapper passed in at construction; only writes of true to this switch
        /// touch it.
        /// </summary>
        private ITiltCorrectionManualMode tiltCorrectionManualMode;
        public TiltCorrectionIsOn(ISessionInformation sessionInfo, string objectName, ITiltCorrectionManualMode tiltCorrectionManualMode)
            : base(sessionInfo, objectName)
        {
            this.tiltCorrectionManualMode = tiltCorrectionManualMode;
        }

        public override bool TargetValue
        {
            get
            {
                return base.TargetValue;
            }
            set
            {
                base.TargetValue = value;

                // Runs after the base write, so if that write throws, manual mode is left as it
                // was. Writing false never resets manual mode here.
                if (value == true)
                {
                    this.tiltCorrectionManualMode.ActualValue = value;
                }
            }
        }
    }

    class TiltCorrectionAngle : ObjectModelControlItemFloat<Angle>, ITiltCorrectionAngle
    {
        public TiltCorrectionAngle(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            // Sets the base class's canUseLogicalLimits flag, as do the pre-tilt and cross-section
            // tilt parameters below.
            this.canUseLogicalLimits = true;
        }
    }

    class TiltCorrectionManualMode : ObjectModelParameterBoolean, ITiltCorrectionManualMode
    {
        public TiltCorrectionManualMode(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public override bool ActualValue
        {
            get
            {
                try
                {
                    // Reads the COM parameter directly; COMException is wrapped in SALException
                    // and other exceptions pass through.
                    return ((IParameterBoolean)OMObject).Value;
                }
                catch (COMException e)
                {
                    throw new SALException(String.Format("Cannot get the target value of: {0}.", this.GetType().Name), e);
                }
            }
            set
            {
                try
                {
                    ((IParameterBoolean)OMObject).Value = value;
                }
                catch
                {
                    // Any first failure gets one retry after Sleeping.Sleep(1000); a second
                    // failure is only logged. As a result this setter never throws, and the manual
                    // mode write in TiltCorrectionIsOn cannot fail after the main value has been
                    // written.
                    try
                    {
                        Sleeping.Sleep(1000);
                        ((IParameterBoolean)OMObject).Value = value;
                    }
                    catch (Exception e)
                    {
                        SalLogger.LogException(e, "Unable to set tilt correction manual mode.");
                    }
                }
            }
        }
    }

    class TiltCorrectionPreTilt : ObjectModelParameterFloat<Angle>, ITiltCorrectionPreTilt
    {
        public TiltCorrectionPreTilt(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            this.canUseLogicalLimits = true;
        }
    }

    class TiltCorrectionCrossSectionTilt : ObjectModelParameterFloat<Angle>, ITiltCorrectionCrossSectionTilt
    {
        public TiltCorrectionCrossSectionTilt(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            this.canUseLogicalLimits = true;
        }
    }
}
