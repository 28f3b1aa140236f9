/*
 * Wraps beam, tilt-correction, specimen-current and mode-control items of the instrument object
 * model. Each item is bound to a dotted object name made from a parent name plus a fixed suffix.
 * Most classes only pass the session information and that name to an object-model base class, and
 * the few with logic add coupling or error handling. TiltCorrection builds the manual-mode item
 * before the IsOn item and passes it in, so switching tilt correction on also writes manual mode.
 * Some setters retry a failed write once and then log instead of throwing, UbsCorrection wraps
 * each failure in SALBeamsException, logs it and rethrows, and the mode controls refuse writes
 * while their item is not controllable.
 */
namespace Rendario.Applications.SAL.Beams
{
    using System;
    using System.Runtime.InteropServices;
    using Common.Quantities;
    using Infrastructure;
    using XT.Common.gen;

    /// <inheritdoc />
    public class StigmatorDCX : ObjectModelControlItemFloat<Length>, BeamLowerOctupole.IStigmatorDCX
    {
        /// <inheritdoc />
        public StigmatorDCX(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <inheritdoc />
    public class StigmatorDCY : ObjectModelControlItemFloat<Length>, BeamLowerOctupole.IStigmatorDCY
    {
        /// <inheritdoc />
        public StigmatorDCY(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Boolean control item for tilt correction that also drives the manual-mode parameter it is
    /// given. A write of true reaches both server items, and a write of false reaches only this
    /// one.
    /// </summary>
    internal class TiltCorrectionIsOn : ObjectModelControlItemBoolean, ITiltCorrectionIsOn
    {
        // The Scan Illumination team have indicated that if we switch
        // this parameter to ON without the manual tilt mode being ON,
        // then the system will behave as though the manual  tilt mode
        // is selected as well as the values of the limits 
        // remaining what was set before its done on the Server.
        // Since we will use this as a "pre-configuration" of the tilt,
        // we will need to switch the manual tilt mode at the same time this
        // is switched, otherwise we might just be modifying the limits of the tilt...
        private ITiltCorrectionManualMode tiltCorrectionManualMode;

        /// <summary>
        /// The manual-mode instance is injected rather than created here, so the TiltCorrection
        /// group and this item share one object for the same server parameter.
        /// </summary>
        public TiltCorrectionIsOn(ISessionInformation sessionInfo, string objectName, ITiltCorrectionManualMode tiltCorrectionManualMode)
            : base(sessionInfo, objectName)
        {
            this.tiltCorrectionManualMode = tiltCorrectionManualMode;
        }

        /// <summary>
        /// Only the setter adds behaviour; reads go straight to the base control item.
        /// </summary>
        public override bool TargetValue
        {
            get
            {
                // Returns the base target value unchanged, with no extra call to the manual-mode
                // item.
                return base.TargetValue;
            }

            set
            {
                // The base write happens first, so if it throws, manual mode is left untouched.
                base.TargetValue = value;
                // Only true is forwarded. Writing false turns tilt correction off but leaves
                // manual mode in whatever state it was already in. The cast is explicit, so the
                // injected manual-mode object must support IWritableActualValue<bool>, or the cast
                // throws after the base write has already been made.
                if (value)
                {
                    ((IWritableActualValue<bool>)tiltCorrectionManualMode).ActualValue = value;
                }
            }
        }
    }

    /// <summary>
    /// Float control item for the tilt correction angle, handled as an Angle quantity.
    /// </summary>
    internal class TiltCorrectionAngle : ObjectModelControlItemFloat<Angle>, ITiltCorrectionAngle
    {
        public TiltCorrectionAngle(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            // Sets the inherited canUseLogicalLimits flag. The base class decides what the flag
            // changes.
            canUseLogicalLimits = true;
        }
    }

    /// <summary>
    /// Boolean parameter for the tilt correction manual mode. It overrides ActualValue so that a
    /// failed write is retried once and, if it fails again, is only logged.
    /// </summary>
    internal class TiltCorrectionManualMode : ObjectModelParameterBoolean, ITiltCorrectionManualMode
    {
        public TiltCorrectionManualMode(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Reads and writes go through the IParameterBoolean Value of the object-model object, not
        /// through any base-class logic.
        /// </summary>
        public override bool ActualValue
        {
            get
            {
                try
                {
                    // A failed COM read is not retried. It is wrapped in a SALException that keeps
                    // the COM exception as its inner exception.
                    return ((IParameterBoolean)OMObject).Value;
                }
                catch (COMException e)
                {
                    // The message names the runtime type through GetType().Name, so a derived type
                    // would show its own name here.
                    throw new SALException(
                        $"Cannot get the target value of: {GetType().Name}.", 
                        e);
                }
            }

            // The first attempt catches every exception type, not just COMException. A caller
            // never learns whether the write succeeded, because the second failure is logged and
            // swallowed.
            set
            {
                try
                {
                    ((IParameterBoolean)OMObject).Value = value;
                }
                catch
                {
                    // The second attempt sends the same value once more. There is no loop, so
                    // there are two tries at most.
                    try
                    {
                        // Pauses before the retry via Sleeping.Sleep(1000), which blocks the
                        // calling thread on each failed first attempt.
                        Sleeping.Sleep(1000);
                        ((IParameterBoolean)OMObject).Value = value;
                    }
                    catch (Exception e)
                    {
                        // The exception from the retry is logged and not rethrown. The exception
                        // from the first attempt is discarded without being logged.
                        SalLogger.LogException(e, "Unable to set tilt correction manual mode.");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Float parameter holding the specimen pre-tilt angle used by tilt correction.
    /// </summary>
    internal class TiltCorrectionPreTilt : ObjectModelParameterFloat<Angle>, ITiltCorrectionPreTilt
    {
        public TiltCorrectionPreTilt(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            // Enables the inherited logical-limits flag, as the angle control item does.
            canUseLogicalLimits = true;
        }
    }

    /// <summary>
    /// Float parameter holding the cross-section tilt angle used by tilt correction.
    /// </summary>
    internal class TiltCorrectionCrossSectionTilt : ObjectModelParameterFloat<Angle>, ITiltCorrectionCrossSectionTilt
    {
        public TiltCorrectionCrossSectionTilt(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            // Enables the inherited logical-limits flag, as the other tilt angle items do.
            canUseLogicalLimits = true;
        }
    }

    /// <summary>
    /// Boolean control item for dynamic focus. It carries its own hint item and overrides
    /// TargetValue with a single retry on a failed write.
    /// </summary>
    internal class DynamicFocusIsOn : ObjectModelControlItemBoolean, IDynamicFocusIsOn
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so Hint always returns the same
        /// instance.
        /// </summary>
        private IHint hint;

        /// <summary>
        /// The hint's object name is this item's name with ".Hint" appended. For example,
        /// "Beam.DynamicFocusIsOn" gives "Beam.DynamicFocusIsOn.Hint".
        /// </summary>
        public DynamicFocusIsOn(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            // Only the name is composed here; the Hint class decides when the server object is
            // accessed.
            hint = new Hint(sessionInfo, objectName + ".Hint");
        }

        /// <summary>
        /// Both accessors go straight to IControlItemBoolean on the object-model object and bypass
        /// the base TargetValue.
        /// </summary>
        public override bool TargetValue
        {
            get
            {
                try
                {
                    // A failed COM read surfaces as a SALException with the COM exception kept as
                    // its inner exception, and there is no retry.
                    return ((IControlItemBoolean)OMObject).TargetValue;
                }
                catch (COMException e)
                {
                    // The message uses the runtime type name, so it reads "DynamicFocusIsOn" for
                    // this class.
                    throw new SALException(
                        $"Cannot get the target value of: {GetType().Name}.", 
                        e);
                }
            }

            // Writes use enCallType.ctNormal on both attempts. Any exception on the first attempt
            // triggers the retry path.
            set
            {
                // On success the setter returns at once and the retry block is skipped.
                try
                {
                    ((IControlItemBoolean)OMObject).SetTargetValue(value, enCallType.ctNormal);
                }
                catch
                {
                    // The retry makes the same SetTargetValue call again, once.
                    try
                    {
                        // Waits via Sleeping.Sleep(1000) before the second try, which blocks the
                        // caller.
                        Sleeping.Sleep(1000);
                        ((IControlItemBoolean)OMObject).SetTargetValue(value, enCallType.ctNormal);
                    }
                    catch (Exception e)
                    {
                        // A second failure is logged and swallowed, so the setter never throws to
                        // its caller.
                        SalLogger.LogException(e, "Unable to set dynamic focus.");
                    }
                }
            }
        }

        /// <summary>
        /// Exposes the hint created in the constructor.
        /// </summary>
        public IHint Hint
        {
            get { return hint; }
        }
    }

    /// <summary>
    /// Boolean control item reporting whether dynamic focus is valid. It keeps the base TargetValue
    /// behaviour and only adds a hint item.
    /// </summary>
    internal class DynamicFocusIsValid : ObjectModelControlItemBoolean, IDynamicFocusIsValid
    {
        /// <summary>
        /// Fixed at construction, in the same way as the hint of DynamicFocusIsOn.
        /// </summary>
        private IHint hint;

        public DynamicFocusIsValid(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            // The hint name is this item's name plus ".Hint", built with the same rule as for
            // DynamicFocusIsOn.
            hint = new Hint(sessionInfo, objectName + ".Hint");
        }

        /// <summary>
        /// Returns the same hint instance on every call.
        /// </summary>
        public IHint Hint
        {
            get { return hint; }
        }
    }

    /// <summary>
    /// Float parameter for the source emission current, held as a Current quantity. All behaviour
    /// comes from the base class.
    /// </summary>
    internal class BeamSourceEmissionCurrent : ObjectModelParameterFloat<Current>, IBeamSourceEmissionCurrent
    {
        public BeamSourceEmissionCurrent(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Implements the same interface as BeamSourceEmissionCurrent with an identical body, so the
    /// two differ only in type name and in the object name each is given.
    /// </summary>
    internal class FibBeamSourceEmissionCurrent : ObjectModelParameterFloat<Current>, IBeamSourceEmissionCurrent
    {
        public FibBeamSourceEmissionCurrent(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Boolean control item for the ion fast mill mode. Only the constructor is added to the base
    /// class.
    /// </summary>
    public class IonFastMillMode : ObjectModelControlItemBoolean, IIonFastMillMode
    {
        public IonFastMillMode(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
    
    /// <inheritdoc />
    public class FocusStabilizationEnabled : ObjectModelControlItemBoolean, IFocusStabilizationEnabled
    {
        /// <inheritdoc />
        public FocusStabilizationEnabled(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Groups the four specimen-current items under the fixed root "Instrument.SpecimenCurrent".
    /// Each item is created once in the constructor, and the properties have private setters, so
    /// the instances never change after construction.
    /// </summary>
    public class SpecimenCurrentFunctionGroup : FunctionGroup, ISpecimenCurrent
    {
        #region Constants

        /// <summary>
        /// Root object name shared by all four items. The full names are built as root + "." +
        /// suffix.
        /// </summary>
        private const string specimenCurrentObjectModelName = "Instrument.SpecimenCurrent";
        /// <summary>
        /// Suffix for the measured value, which gives "Instrument.SpecimenCurrent.Value".
        /// </summary>
        private const string valueObjectModelName = "Value";
        /// <summary>
        /// Suffix for the external measurement flag, which gives
        /// "Instrument.SpecimenCurrent.ExternalMeasurementIsOn".
        /// </summary>
        private const string externalMeasurementIsOnObjectModelName = "ExternalMeasurementIsOn";
        /// <summary>
        /// Suffix for the high current range flag, which gives
        /// "Instrument.SpecimenCurrent.HighCurrentRangeIsOn".
        /// </summary>
        private const string highCurretRangeIsOnObjectModelName = "HighCurrentRangeIsOn";
        /// <summary>
        /// Suffix for the validity flag, which gives "Instrument.SpecimenCurrent.IsValid".
        /// </summary>
        private const string IsValidOnObjectModelName = "IsValid";

        #endregion

        /// <summary>
        /// Set only in the constructor.
        /// </summary>
        public SpecimenCurrent.IExternalMeasurementIsOn ExternalMeasurementIsOn { get; private set; }


        /// <summary>
        /// Set only in the constructor.
        /// </summary>
        public SpecimenCurrent.IHighCurrentRangeIsOn HighCurrentRangeIsOn { get; private set; }


        /// <summary>
        /// Set only in the constructor. Its object name uses the "IsValid" suffix.
        /// </summary>
        public SpecimenCurrent.IIsSpecimenCurrentValid IsSpecimenCurrentValid { get; private set; }


        /// <summary>
        /// Set only in the constructor. Its object name uses the "Value" suffix.
        /// </summary>
        public SpecimenCurrent.ISpecimenCurrentValue Value { get; private set; }


        /// <summary>
        /// Builds each full object name and constructs the matching item. Some locals have the same
        /// names as the constants, and their initializers qualify the constant with the class name
        /// so that they read the constant and not the local being declared.
        /// </summary>
        public SpecimenCurrentFunctionGroup(
            ISALConfiguration configuration, 
            ISessionInformation sessionInfo)
            : base(configuration, sessionInfo)
        {
            // set external measurement
            var externalMeasurementIsOnObjectModelName = string.Format(
                "{0}.{1}", 
                specimenCurrentObjectModelName, 
                SpecimenCurrentFunctionGroup.externalMeasurementIsOnObjectModelName);
            // Receives "Instrument.SpecimenCurrent.ExternalMeasurementIsOn".
            this.ExternalMeasurementIsOn = new ExternalMeasurementIsOn(sessionInfo, externalMeasurementIsOnObjectModelName);

            // set high current range
            var highCurretRangeIsOnObjectModelName = string.Format(
                "{0}.{1}", 
                specimenCurrentObjectModelName, 
                SpecimenCurrentFunctionGroup.highCurretRangeIsOnObjectModelName);
            // Receives "Instrument.SpecimenCurrent.HighCurrentRangeIsOn".
            this.HighCurrentRangeIsOn = new HighCurrentRangeIsOn(sessionInfo, highCurretRangeIsOnObjectModelName);

            // Set specimen current value
            var specimenCurrentValueObjectModelName = string.Format(
                "{0}.{1}",
                specimenCurrentObjectModelName,
                valueObjectModelName);
            // Receives "Instrument.SpecimenCurrent.Value".
            this.Value = new SpecimenCurrentValue(sessionInfo, specimenCurrentValueObjectModelName);

            // Set specimen current valid
            var isSpecimenCurrentValidObjectModelName = string.Format(
                "{0}.{1}",
                specimenCurrentObjectModelName,
                IsValidOnObjectModelName);
            // Receives "Instrument.SpecimenCurrent.IsValid".
            this.IsSpecimenCurrentValid = new IsSpecimenCurrentValid(sessionInfo, isSpecimenCurrentValidObjectModelName);
        }

        /// <summary>
        /// Left empty, because all items are already created in the constructor.
        /// </summary>
        protected override void Initialize()
        {
        }
    }

    /// <summary>
    /// Groups the seven tilt-correction and dynamic-focus items under one parent object name. It
    /// serves both the electron and ion tilt-correction interfaces with the same instances.
    /// </summary>
    internal class TiltCorrection : ITiltCorrection, IIonTiltCorrection
    {
        /// <summary>
        /// All seven fields are readonly and set only in the constructor.
        /// </summary>
        readonly ITiltCorrectionAngle tiltCorrectionAngleObject;
        readonly ITiltCorrectionIsOn tiltCorrectionIsOn;
        /// <summary>
        /// This is the same instance that is passed into the IsOn item, so both views share one
        /// manual-mode object.
        /// </summary>
        readonly ITiltCorrectionManualMode tiltCorrectionManualMode;
        readonly ITiltCorrectionPreTilt tiltCorrectionPreTilt;
        readonly ITiltCorrectionCrossSectionTilt tiltCorrectionCrossSectionTilt;
        readonly IDynamicFocusIsOn dynamicFocusIsOn;
        readonly IDynamicFocusIsValid dynamicFocusIsValid;

        /// <summary>
        /// Appends a fixed suffix to the parent name for each item. For example, the parent "Beam"
        /// gives "Beam.TiltCorrectionAngleManualMode" and "Beam.TiltCorrectionIsOn".
        /// </summary>
        public TiltCorrection(ISessionInformation sessionInfo, string objectModelObjectName)
        {
            // Must be created before the IsOn item. Otherwise the IsOn item would receive a null
            // manual-mode reference and its setter would fail when turning correction on.
            tiltCorrectionManualMode = new TiltCorrectionManualMode(sessionInfo, objectModelObjectName + ".TiltCorrectionAngleManualMode");
            // The angle item uses the suffix "TiltCorrectionAngle".
            tiltCorrectionAngleObject = new TiltCorrectionAngle(sessionInfo, objectModelObjectName + ".TiltCorrectionAngle");
            // Receives the manual-mode instance created above, which couples the two items.
            tiltCorrectionIsOn = new TiltCorrectionIsOn(sessionInfo, objectModelObjectName + ".TiltCorrectionIsOn", tiltCorrectionManualMode);
            // The pre-tilt item uses the server suffix "TiltCorrectionAngleSpecimenPreTilt", which
            // does not match its class name.
            tiltCorrectionPreTilt = new TiltCorrectionPreTilt(sessionInfo, objectModelObjectName + ".TiltCorrectionAngleSpecimenPreTilt");
            // The cross-section tilt item uses the server suffix
            // "TiltCorrectionAngleXSectionTilt".
            tiltCorrectionCrossSectionTilt = new TiltCorrectionCrossSectionTilt(sessionInfo, objectModelObjectName + ".TiltCorrectionAngleXSectionTilt");
            // The dynamic focus items are created under the same parent name as the tilt items.
            dynamicFocusIsOn = new DynamicFocusIsOn(sessionInfo, objectModelObjectName + ".DynamicFocusIsOn");
            // The validity item also builds its own ".Hint" child name.
            dynamicFocusIsValid = new DynamicFocusIsValid(sessionInfo, objectModelObjectName + ".DynamicFocusIsValid");
        }

        /// <summary>
        /// Returns the angle item created in the constructor.
        /// </summary>
        public ITiltCorrectionAngle TiltCorrectionAngle
        {
            get { return tiltCorrectionAngleObject; }
        }

        /// <summary>
        /// Returns the IsOn item, the one that also writes manual mode when set to true.
        /// </summary>
        public ITiltCorrectionIsOn TiltCorrectionIsOn
        {
            get
            {
                return tiltCorrectionIsOn;
            }
        }
        /// <summary>
        /// Returns the shared manual-mode item. Writing it directly does not change the IsOn item.
        /// </summary>
        public ITiltCorrectionManualMode TiltCorrectionManualMode
        {
            get { return tiltCorrectionManualMode; }
        }
        /// <summary>
        /// Returns the pre-tilt item.
        /// </summary>
        public ITiltCorrectionPreTilt TiltCorrectionPreTilt
        {
            get { return tiltCorrectionPreTilt; }
        }
        /// <summary>
        /// Returns the cross-section tilt item.
        /// </summary>
        public ITiltCorrectionCrossSectionTilt TiltCorrectionCrossSectionTilt
        {
            get { return tiltCorrectionCrossSectionTilt; }
        }
        /// <summary>
        /// Returns the dynamic focus item, whose setter retries once.
        /// </summary>
        public IDynamicFocusIsOn DynamicFocusIsOn
        {
            get { return dynamicFocusIsOn; }
        }
        /// <summary>
        /// Returns the dynamic focus validity item.
        /// </summary>
        public IDynamicFocusIsValid DynamicFocusIsValid
        {
            get { return dynamicFocusIsValid; }
        }
    }

    /// <summary>
    /// Dynamic correction settings.
    /// </summary>
    public class UbsCorrection : IUbsCorrection
    {
        #region Constants

        /// <summary>
        /// Child name appended to the given parent. The parent "Beam" yields "Beam.UbsCorrection".
        /// </summary>
        private const string UbsCorrectionObjectModelName = "UbsCorrection";

        #endregion

        /// <summary>
        /// Each member of this class delegates to this object. Readonly, so it is fixed after
        /// construction.
        /// </summary>
        private readonly OMObjectUbsCorrection ubsCorrection;

        /// <summary>
        /// A constructor for initializing a new instance of the <see cref="UbsCorrection"/> class.
        /// </summary>
        /// <param name="sessionInfo">The shared session information reference.</param>
        /// <param name="ubsCorrectionObjectName">The shared dynamic correction object name in the object tree.</param>
        public UbsCorrection(ISessionInformation sessionInfo, string ubsCorrectionObjectName)
        {
            // The parent name is used as given, so an empty parent would yield ".UbsCorrection".
            var ubsCorrectionObjectModelName = $"{ubsCorrectionObjectName}.{UbsCorrectionObjectModelName}";
            // Every accessor below wraps its call in the same way. Any exception becomes a
            // SALBeamsException with the original as its inner exception, is logged with an empty
            // message, and is then rethrown.
            this.ubsCorrection = new OMObjectUbsCorrection(sessionInfo, ubsCorrectionObjectModelName);
        }

        /// <inheritdoc />
        public bool Enabled
        {
            // Reads the enabled flag from the wrapped object.
            get
            {
                // Catches every exception type, so callers only ever see SALBeamsException from
                // this getter.
                try
                {
                    // Returns the wrapped value with no caching.
                    return ubsCorrection.Enabled;
                }
                catch (Exception ex)
                {
                    // The original exception is kept as the inner exception so its details survive
                    // the wrapping.
                    var salException = new SALBeamsException("Cannot get the enabled flag.", ex);
                    // Logging happens before the throw, so the failure is recorded even if the
                    // caller catches it.
                    SalLogger.LogException(salException, "");
                    // Throws the new wrapper exception, not the original one, so the stack trace
                    // starts here.
                    throw salException;
                }
            }

            // Writes the enabled flag.
            set
            {
                // Any failure in the write is wrapped, logged and rethrown.
                try
                {
                    // Passes the value through without any check.
                    ubsCorrection.Enabled = value;
                }
                catch (Exception ex)
                {
                    // Uses "Failed to set" in the message, which tells write failures apart from
                    // read failures in the log.
                    var salException = new SALBeamsException("Failed to set the enabled flag.", ex);
                    // Logged before the throw, the same as every other accessor.
                    SalLogger.LogException(salException, "");
                    // Rethrows the wrapper exception.
                    throw salException;
                }
            }
        }

        /// <inheritdoc />
        public Common.Quantities.Time UpdatePeriod
        {
            // Reads the update period as a Time quantity.
            get
            {
                try
                {
                    // Returns the wrapped Time value as it is.
                    return ubsCorrection.UpdatePeriod;
                }
                catch (Exception ex)
                {
                    var salException = new SALBeamsException("Cannot get the update period.", ex);
                    SalLogger.LogException(salException, "");
                    throw salException;
                }
            }

            // Writes the update period. No range check is done here.
            set
            {
                try
                {
                    // Any limit on the value is left to the wrapped object.
                    ubsCorrection.UpdatePeriod = value;
                }
                catch (Exception ex)
                {
                    var salException = new SALBeamsException("Failed to set the update period.", ex);
                    SalLogger.LogException(salException, "");
                    throw salException;
                }
            }
        }

        /// <inheritdoc />
        public double XCorrectionScalar
        {
            // Reads the scalar applied to x corrections.
            get
            {
                try
                {
                    // Returns the wrapped x scalar.
                    return ubsCorrection.XCorrectionScalar;
                }
                catch (Exception ex)
                {
                    var salException = new SALBeamsException("Cannot get the x correction scalar.", ex);
                    SalLogger.LogException(salException, "");
                    throw salException;
                }
            }

            // Writes the x scalar without validation.
            set
            {
                try
                {
                    // Failures are wrapped with the message "Failed to set the x correction
                    // scalar."
                    ubsCorrection.XCorrectionScalar = value;
                }
                catch (Exception ex)
                {
                    var salException = new SALBeamsException("Failed to set the x correction scalar.", ex);
                    SalLogger.LogException(salException, "");
                    throw salException;
                }
            }
        }

        /// <inheritdoc />
        public double YCorrectionScalar
        {
            // Reads the scalar applied to y corrections.
            get
            {
                try
                {
                    // Returns the wrapped y scalar.
                    return ubsCorrection.YCorrectionScalar;
                }
                catch (Exception ex)
                {
                    var salException = new SALBeamsException("Cannot get the y correction scalar.", ex);
                    SalLogger.LogException(salException, "");
                    throw salException;
                }
            }

            // Writes the y scalar without validation.
            set
            {
                try
                {
                    // Failures are wrapped with the y-specific message.
                    ubsCorrection.YCorrectionScalar = value;
                }
                catch (Exception ex)
                {
                    var salException = new SALBeamsException("Failed to set the y correction scalar.", ex);
                    SalLogger.LogException(salException, "");
                    throw salException;
                }
            }
        }

        /// <inheritdoc />
        public double XCorrectionOffset
        {
            // Reads the x correction offset.
            get
            {
                try
                {
                    // Returns the wrapped x offset.
                    return ubsCorrection.XCorrectionOffset;
                }
                catch (Exception ex)
                {
                    var salException = new SALBeamsException("Cannot get the x correction offset.", ex);
                    SalLogger.LogException(salException, "");
                    throw salException;
                }
            }

            // Writes the x correction offset.
            set
            {
                try
                {
                    // Failures are wrapped, logged and rethrown.
                    ubsCorrection.XCorrectionOffset = value;
                }
                catch (Exception ex)
                {
                    var salException = new SALBeamsException("Failed to set the x correction offset.", ex);
                    SalLogger.LogException(salException, "");
                    throw salException;
                }
            }
        }

        /// <inheritdoc />
        public double YCorrectionOffset
        {
            // Reads the y correction offset.
            get
            {
                try
                {
                    // Returns the wrapped y offset.
                    return ubsCorrection.YCorrectionOffset;
                }
                catch (Exception ex)
                {
                    var salException = new SALBeamsException("Cannot get the y correction offset.", ex);
                    SalLogger.LogException(salException, "");
                    throw salException;
                }
            }

            // Writes the y correction offset.
            set
            {
                try
                {
                    // Failures are wrapped, logged and rethrown.
                    ubsCorrection.YCorrectionOffset = value;
                }
                catch (Exception ex)
                {
                    var salException = new SALBeamsException("Failed to set the y correction offset.", ex);
                    SalLogger.LogException(salException, "");
                    throw salException;
                }
            }
        }

        /// <inheritdoc />
        public double XCorrectionPhase
        {
            // Reads the x correction phase.
            get
            {
                try
                {
                    // Returns the wrapped x phase.
                    return ubsCorrection.XCorrectionPhase;
                }
                catch (Exception ex)
                {
                    var salException = new SALBeamsException("Cannot get the x correction phase.", ex);
                    SalLogger.LogException(salException, "");
                    throw salException;
                }
            }

            // Writes the x correction phase.
            set
            {
                try
                {
                    // Failures are wrapped, logged and rethrown.
                    ubsCorrection.XCorrectionPhase = value;
                }
                catch (Exception ex)
                {
                    var salException = new SALBeamsException("Failed to set the x correction phase.", ex);
                    SalLogger.LogException(salException, "");
                    throw salException;
                }
            }
        }

        /// <inheritdoc />
        public double YCorrectionPhase
        {
            // Reads the y correction phase.
            get
            {
                try
                {
                    // Returns the wrapped y phase.
                    return ubsCorrection.YCorrectionPhase;
                }
                catch (Exception ex)
                {
                    var salException = new SALBeamsException("Cannot get the y correction phase.", ex);
                    SalLogger.LogException(salException, "");
                    throw salException;
                }
            }

            // Writes the y correction phase.
            set
            {
                try
                {
                    // Failures are wrapped, logged and rethrown.
                    ubsCorrection.YCorrectionPhase = value;
                }
                catch (Exception ex)
                {
                    var salException = new SALBeamsException("Failed to set the y correction phase.", ex);
                    SalLogger.LogException(salException, "");
                    throw salException;
                }
            }
        }

        /// <inheritdoc />
        public SharedDataTypes.DCSCorrectionTable GetCorrectionTable()
        {
            // Returns the table object from the wrapped object as it is.
            try
            {
                // Any failure is reported as "Failed to get the DCS correction table."
                return ubsCorrection.GetCorrectionTable();
            }
            catch (Exception ex)
            {
                var salException = new SALBeamsException("Failed to get the DCS correction table.", ex);
                SalLogger.LogException(salException, "");
                throw salException;
            }
        }

        /// <inheritdoc />
        public void SetCorrectionTable(double[] xCorrections, double[] yCorrections, double[] xCorrectionPeriods, double[] yCorrectionPeriods)
        {
            // The four arrays are passed through unchecked. Null or mismatched lengths are left to
            // the wrapped object, and any exception it throws comes back wrapped.
            try
            {
                // The arguments keep their order: x values, y values, x periods, y periods.
                ubsCorrection.SetCorrectionTable(xCorrections, yCorrections, xCorrectionPeriods, yCorrectionPeriods);
            }
            catch (Exception ex)
            {
                var salException = new SALBeamsException("Failed to set the DCS correction table.", ex);
                SalLogger.LogException(salException, "");
                throw salException;
            }
        }

        /// <inheritdoc />
        public bool IsAvailable { get { return ubsCorrection != null && ubsCorrection.IsAvailable; } }
    }

    /// <summary>
    /// Exposes the UC mode as a boolean target value backed by one mode-control object, plus a
    /// separate auto beam mode item. Availability, the current target and controllability are all
    /// read from the mode-control object.
    /// </summary>
    internal class UCModeControl : IUCModeControl
    {
        /// <summary>
        /// Child name for the auto mode item. The parent "Beam.UCMode" gives
        /// "Beam.UCMode.AutoBeamMode".
        /// </summary>
        private const string electronAutoBeamModeControlObjectModelName = "AutoBeamMode";

        /// <summary>
        /// Created in the constructor and never replaced.
        /// </summary>
        private readonly IElectronBeamAutoBeamMode electronAutoBeamMode;

        /// <summary>
        /// The mode-control object is created with the parent name itself, not with a child name,
        /// and also receives the electron beam instance.
        /// </summary>
        private OMObjectUCModeControl electronBeamModeControlObject;

        /// <summary>
        /// Builds the mode-control object first, then the auto mode item under the child name.
        /// </summary>
        public UCModeControl(ISessionInformation sessionInfo, string objectModelObjectName, ElectronBeam electronBeam)
        {
            // Create UC mode object
            electronBeamModeControlObject = new OMObjectUCModeControl(sessionInfo, objectModelObjectName, electronBeam);
            
            // Create auto UC mode
            var electronAutoBeamModeObjectModelName = $"{objectModelObjectName}.{electronAutoBeamModeControlObjectModelName}";
            // The auto mode item is built through SalLogger.Create with the concrete type and the
            // interface type as its type arguments.
            electronAutoBeamMode = SalLogger.Create<ElectronBeamAutoBeamMode, IElectronBeamAutoBeamMode>(sessionInfo, electronAutoBeamModeObjectModelName);
        }

        /// <inheritdoc />
        public virtual bool IsAvailable
        {
            // Availability comes only from the mode-control object. The auto mode item is not
            // consulted.
            get { return electronBeamModeControlObject.IsAvailable; }
        }

        /// <summary>
        /// Reads are never refused. Writes are allowed only while the mode-control object reports
        /// that it is controllable.
        /// </summary>
        public bool TargetValue
        {
            get
            {
                // Returns the current target with no controllability check.
                return electronBeamModeControlObject.TargetValue;
            }

            set
            {
                // Controllability is checked on every write, so the result can differ from one
                // call to the next.
                if (electronBeamModeControlObject.IsControllable)
                {
                    // The value is forwarded only when the mode-control object is controllable.
                    electronBeamModeControlObject.TargetValue = value;
                }
                else
                {
                    // A write to a non-controllable system fails at once with
                    // NotSupportedException and sends nothing.
                    throw new NotSupportedException("UC Mode is not controllable on this system. Cannot directly change value.");
                }
            }
        }

        /// <summary>
        /// Raised only through OnTargetValueChanged.
        /// </summary>
        public event EventHandler<EventArgs<bool>> TargetValueChanged;

        /// <summary>
        /// Copies the delegate into a local first, so a handler removed by another thread between
        /// the null check and the call cannot lead to a null invocation.
        /// </summary>
        protected void OnTargetValueChanged(EventArgs<bool> e)
        {
            EventHandler<EventArgs<bool>> handler = TargetValueChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Returns the auto beam mode item created in the constructor.
        /// </summary>
        public IElectronBeamAutoBeamMode ElectronBeamAutoBeamMode
        {
            get { return electronAutoBeamMode; }
        }

        /// <summary>
        /// Reads controllability from the mode-control object on each call. It is the same check
        /// the TargetValue setter uses.
        /// </summary>
        public bool IsControllable
        {
            get { return electronBeamModeControlObject.IsControllable; }
        }

        /// <summary>
        /// Raised only through OnControllableChanged.
        /// </summary>
        public event EventHandler<EventArgs<bool>> ControllableChanged;

        /// <summary>
        /// Uses the same local copy of the delegate before invoking it, for the same reason as
        /// OnTargetValueChanged.
        /// </summary>
        protected void OnControllableChanged(EventArgs<bool> e)
        {
            EventHandler<EventArgs<bool>> handler = ControllableChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }

    /// <summary>
    /// Exposes the metrology mode in the same shape as UCModeControl. It is backed by a plain
    /// boolean "TurnOn" control item, and its auto mode item has the same interface type as the UC
    /// auto beam mode.
    /// </summary>
    internal class MetrologyModeControl : IMetrologyModeControl
    {
        /// <summary>
        /// Child name for the auto metrology mode item.
        /// </summary>
        private const string autoMetrologyModeControlObjectModelName = "AutoMetrologyMode";

        /// <summary>
        /// Child name for the control item that holds the on/off state, for example
        /// "Metrology.TurnOn".
        /// </summary>
        private const string turnOnName = "TurnOn";

        /// <summary>
        /// Typed as IElectronBeamAutoBeamMode, so the auto metrology mode is handled with the same
        /// interface as the UC auto beam mode.
        /// </summary>
        private readonly IElectronBeamAutoBeamMode autoMetrologyMode;

        /// <summary>
        /// Availability, the target value and controllability all delegate to this one item.
        /// </summary>
        private ObjectModelControlItemBoolean turnOn;

        /// <summary>
        /// Builds both child names with string.Format and the pattern "{0}.{1}".
        /// </summary>
        public MetrologyModeControl(ISessionInformation sessionInfo, string objectModelObjectName)
        {
            // Create turn on object
            var turnOnObjectModelName = string.Format("{0}.{1}", objectModelObjectName, turnOnName);
            // A generic boolean control item is enough here; no subclass adds behaviour.
            this.turnOn = new ObjectModelControlItemBoolean(sessionInfo, turnOnObjectModelName);

            // Create auto metrology mode object
            var autoMetrologyModeObjectModelName = string.Format("{0}.{1}", objectModelObjectName, autoMetrologyModeControlObjectModelName);
            // Built through SalLogger.Create in the same way as the UC auto beam mode.
            this.autoMetrologyMode = SalLogger.Create<ElectronBeamAutoBeamMode, IElectronBeamAutoBeamMode>(sessionInfo, autoMetrologyModeObjectModelName);
        }

        /// <inheritdoc />
        public virtual bool IsAvailable
        {
            // Reports the TurnOn item's availability only.
            get { return this.turnOn.IsAvailable; }
        }

        /// <summary>
        /// Reads the TurnOn target directly. Writes go through a controllability check.
        /// </summary>
        public bool TargetValue
        {
            get
            {
                // No controllability check on read.
                return this.turnOn.TargetValue;
            }

            set
            {
                // Checked on every write, like the UC mode setter.
                if (turnOn.IsControllable)
                {
                    // Forwards the value only while TurnOn is controllable.
                    turnOn.TargetValue = value;
                }
                else
                {
                    // Throws NotSupportedException without touching the server when TurnOn is not
                    // controllable.
                    throw new NotSupportedException("Metrology Mode is not controllable on this system. Cannot directly change value.");
                }
            }
        }

        /// <summary>
        /// Raised only through OnTargetValueChanged.
        /// </summary>
        public event EventHandler<EventArgs<bool>> TargetValueChanged;

        /// <summary>
        /// Copies the delegate into a local before the null check, so the call cannot hit a handler
        /// list that was cleared in between.
        /// </summary>
        protected void OnTargetValueChanged(EventArgs<bool> e)
        {
            EventHandler<EventArgs<bool>> handler = this.TargetValueChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Returns the auto metrology mode item.
        /// </summary>
        public IElectronBeamAutoBeamMode AutoMetrologyMode
        {
            get { return this.autoMetrologyMode; }
        }

        /// <summary>
        /// Controllability of the TurnOn item, the same check the setter uses.
        /// </summary>
        public bool IsControllable
        {
            get { return this.turnOn.IsControllable; }
        }

        /// <summary>
        /// Raised only through OnControllableChanged.
        /// </summary>
        public event EventHandler<EventArgs<bool>> ControllableChanged;

        /// <summary>
        /// Same local-copy pattern as OnTargetValueChanged before the handler is invoked.
        /// </summary>
        protected void OnControllableChanged(EventArgs<bool> e)
        {
            EventHandler<EventArgs<bool>> handler = ControllableChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
