/*
 * Binds named server object-model items to beam and scan settings. Each class passes the session
 * and object name to a control-item or parameter base typed as Length, Angle, Time, integer,
 * boolean, float or string state, and most add nothing more. A few change behaviour. The ion-beam
 * on switch and blanking raise callbacks around writes, and blanking then pauses. Field width sets
 * a logical-limits flag. Scan interlacing pairs its value with a second applied-value object, and
 * plasma gas caches a one-time availability probe.
 */
using System;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>
    /// Unlike the other Length control items here, this derives from the NoDegauss variant of the
    /// float control item base.
    /// </summary>
    class MuiWorkingDistance : ObjectModelControlItemFloatNoDegauss<Length>, IMuiWorkingDistance
    {
        public MuiWorkingDistance(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    class EucentricWorkingDistance : ObjectModelParameterFloat<Length>, IEucentricWorkingDistance
    {
        public EucentricWorkingDistance(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    class ScanRotation : ObjectModelControlItemFloat<Angle>, IScanRotation
    {
        public ScanRotation(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    class BeamIsOn : ObjectModelControlItemBoolean, IBeamIsOn
    {
        public BeamIsOn(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Same IBeamIsOn contract as BeamIsOn, but lets internal code react when a write switches the
    /// beam from off to on.
    /// </summary>
    class BeamIsOnIonBeam : ObjectModelControlItemBoolean, IBeamIsOn
    {
        /// <summary>
        /// A plain delegate field rather than an event, so any code in the assembly can assign or
        /// invoke it; null means no listener.
        /// </summary>
        internal EventHandler BeamTurnedOn;

        public BeamIsOnIonBeam(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public override bool TargetValue
        {
            get
            {
                return base.TargetValue;
            }
            set
            {
                // The old value is read before the write so a transition can be detected: false
                // then true fires BeamTurnedOn, while true to true or any write of false does not.
                // If the base write throws, nothing fires.
                bool prevValue = base.TargetValue;
                base.TargetValue = value;
                if (value == true && prevValue == false && BeamTurnedOn != null)
                {
                    // Passes null as the event arguments, so handlers must not dereference them.
                    BeamTurnedOn(this, null);
                }
            }
        }
    }

    class ATubeOvercurrentProtectionIsActivated : ObjectModelParameterBoolean, IATubeOvercurrentProtectionIsActivated
    {
        public ATubeOvercurrentProtectionIsActivated(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    class BeamDiameter : ObjectModelParameterFloat<Length>, IBeamDiameter
    {
        public BeamDiameter(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    class BeamBlanking : ObjectModelControlItemBoolean, IBeamBlanking
    {
        public event EventHandler<EventArgs<bool>> PreBeamBlank;

        public BeamBlanking(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public override bool TargetValue
        {
            get
            {
                return base.TargetValue;
            }
            set
            {
                // Raised on every write, including writes that repeat the current value, and
                // before the value reaches the base, so handlers receive the requested state while
                // the old one is still in place.
                if(PreBeamBlank!=null)
                {
                    PreBeamBlank(this, new EventArgs<bool>(value));
                }
                base.TargetValue = value;
                // Blocks the calling thread with Sleeping.Sleep(300) after each write, so every
                // caller of this setter pays that delay even when the value did not change.
                Sleeping.Sleep(300);
            }
        }
    }

    class HorizontalFieldWidth : ObjectModelControlItemFloat<Length>, IHorizontalFieldWidth
    {
        public HorizontalFieldWidth(ISessionInformation sessionInfo, string objectModelObjectName)
            : base(sessionInfo, objectModelObjectName)
        {
            // Sets the base class's canUseLogicalLimits flag; this is the only item in this file
            // that sets it.
            canUseLogicalLimits = true;
        }
    }

    /// <summary>
    /// Holds two object-model integers: the interlacing setting itself through the base, and an
    /// optional second object, named by appliedObjectName, that reports the value actually applied.
    /// </summary>
    class ScanInterlacing : ObjectModelParameterInteger, IScanInterlacing
    {
        /// <summary>
        /// Null whenever the applied object could not be created or reported itself unavailable;
        /// AppliedValue checks this before reading.
        /// </summary>
        private ObjectModelParameterInteger appliedValueImplementation;

        public int AppliedValue
        {
            get
            {
                if (IsAppliedValueAvailable() == true)
                {
                    return appliedValueImplementation.ActualValue;
                }
                // With no applied object, reading fails with SALException rather than returning a
                // default value.
                throw new SALException("Applied value functionality is not available");
            }
        }

        public bool IsApplied
        {
            get
            {
                // Goes through AppliedValue, so it throws the same SALException when no applied
                // object exists; for example, applied 2 and actual 2 gives true, while applied 1
                // and actual 2 gives false.
                return this.AppliedValue == this.ActualValue;
            }
        }

        public event EventHandler<EventArgs<int>> AppliedValueChanged;

        public ScanInterlacing(ISessionInformation sessionInfo, string objectName, string appliedObjectName)
            : base(sessionInfo, objectName)
        {
            // Any exception while building the applied object is swallowed and leaves it null, so
            // a missing applied object never prevents construction of the setting itself.
            try
            {
                appliedValueImplementation = new ObjectModelParameterInteger(sessionInfo, appliedObjectName);
                if (appliedValueImplementation.IsAvailable == false)
                {
                    appliedValueImplementation = null;
                }
                else
                {
                    // Subscribes only to an available object, so AppliedValueChanged never fires
                    // when the applied value is missing.
                    appliedValueImplementation.ActualValueChanged += new EventHandler<EventArgs<int>>(AppliedValueImplementation_ActualValueChanged);
                }
            }
            catch (Exception)
            {
                appliedValueImplementation = null;
            }
        }

        void AppliedValueImplementation_ActualValueChanged(object sender, EventArgs<int> e)
        {
            if (this.AppliedValueChanged != null)
            {
                // Re-raises with this object as sender but passes the applied object's arguments
                // through unchanged.
                this.AppliedValueChanged(this, e);
            }
        }

        private bool IsAppliedValueAvailable()
        {
            return (appliedValueImplementation != null);
        }
    }

    class LineIntegration : ObjectModelParameterInteger, ILineIntegration
    {
        public LineIntegration(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    class DwellTime : ObjectModelParameterFloat<Time>, IDwellTime
    {
        public DwellTime(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {

        }
    }

    class FrameTime : ObjectModelParameterFloat<Time>, IFrameTime
    {
        public FrameTime(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {

        }
    }

    class ExternalScanSyncEnabled : ObjectModelControlItemBoolean, IExternalScanSyncEnabled
    {
        public ExternalScanSyncEnabled(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {

        }
    }

    /// <summary>
    /// Derives from the non-generic float parameter base, unlike the Length, Angle and Time items
    /// here, so the ratio is not bound to a quantity type.
    /// </summary>
    class PixelRatioWidthOverHeight : ObjectModelParameterFloat, IPixelRatioWidthOverHeight
    {
        public PixelRatioWidthOverHeight(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {

        }
    }

    class ExpectedLifeTimeLeft : ObjectModelParameterInteger<Time>, IExpectedLifeTimeLeft
    {
        public ExpectedLifeTimeLeft(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {

        }
    }

    class OperatingTimeSinceLastHeat : ObjectModelParameterFloat<Time>, IOperatingTimeSinceLastHeat
    {
        public OperatingTimeSinceLastHeat(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {

        }
    }

    class PlasmaGas : ObjectModelControlItemStringState, IPlasmaGas
    {
        /// <summary>
        /// haveQueried and isAvailable cache the outcome of the first IsAvailable read for the
        /// lifetime of this object.
        /// </summary>
        private bool haveQueried;
        private bool isAvailable;

        public PlasmaGas(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public override bool IsAvailable
        {
            get
            {
                // Probes availability once by reading State, and any exception there counts as
                // unavailable. The flag is set before the probe, so a failed probe is never
                // retried and later changes on the server are not seen.
                if (haveQueried == false)
                {
                    haveQueried = true;
                    try
                    {
                        string state = this.State;
                        isAvailable = true;
                    }
                    catch (Exception)
                    {
                        isAvailable = false;
                    }
                }
                return isAvailable;
            }
        }
    }

    class BrightFieldIsOn : ObjectModelControlItemBoolean, IBrightFieldIsOn
    {
        public BrightFieldIsOn(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    class BrightField : ObjectModelControlItemFloat, IBrightField
    {
        public BrightField(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    class DarkFieldIsOn : ObjectModelControlItemBoolean, IDarkFieldIsOn
    {
        public DarkFieldIsOn(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    class DarkField : ObjectModelControlItemFloat, IDarkField
    {
        public DarkField(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
