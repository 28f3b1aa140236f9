using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;

namespace Rendario.Applications.SAL.Beams
{
    internal class IonBeam : Beam, IIonBeam
    {
        private readonly OMObjectIonBeam objectModelIonBeam;
        private readonly IIonBeamSource ionBeamSource;
        private readonly SAL.IStigmator stigmator;
        private readonly SAL.IMuiStigmator muiStigmator;
        private readonly ObjectModelAction applyFocusStabilization;
        private readonly IIonTiltCorrection tiltCorrection;
        private readonly IIonFastMillMode fastMillMode;
        private readonly IFocusStabilizationEnabled focusStabilizationEnabled;
        private readonly IColumnControl columnControl;
        private readonly OMObjectIonFinalLens omObjectIonFinalLens;
        private EventHandler<EventArgs<bool>> beamBlankHandler;
        private bool beamIsOnTargetValue;
        private ActionState autoStartupState;
        private IonSourceState ionSourceState;

        public IIonTiltCorrection TiltCorrection
        {
            get
            {
                return tiltCorrection;
            }
        }

        public IFocusStabilizationEnabled FocusStabilizationEnabled => this.focusStabilizationEnabled;

        public IIonFastMillMode FastMillMode
        {
            get
            {
                return this.fastMillMode;
            }
        }

        public event EventHandler<EventArgs<bool>> BeamBlank
        {
            add
            {
                // The handler subscribes to beamIsBlanked only while at least one listener exists,
                // and unsubscribes when the last one is removed.
                if (this.beamBlankHandler == null)
                {
                    this.beamIsBlanked.ActualValueChanged += beamIsBlanked_ValueChanged;
                }
                this.beamBlankHandler += value;
            }
            remove
            {
                this.beamBlankHandler -= value;
                if (this.beamBlankHandler == null)
                {
                    this.beamIsBlanked.ActualValueChanged -= beamIsBlanked_ValueChanged;
                }
            }
        }

        /// <summary>
        /// Forwards events with checking for null.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="e">The <see cref="EventArgs{Boolean}" /> instance containing the event data.</param>
        private void beamIsBlanked_ValueChanged(object source, EventArgs<bool> e)
        {
            if (this.beamBlankHandler != null)
            {
                // Forwarded with a null sender and new event args that copy only the Data flag.
                this.beamBlankHandler(null, new EventArgs<bool>(e.Data));
            }
        }

        public IonBeam(ISessionInformation sessionInfo, IBeamSettings beamSettings, string beamObjectModelName)
            : base(sessionInfo, beamSettings, beamObjectModelName)
        {
            this.tiltCorrection = SalLogger.Create<TiltCorrection, IIonTiltCorrection>(sessionInfo, beamObjectModelName);
            this.objectModelIonBeam = new OMObjectIonBeam(sessionInfo, beamObjectModelName);

            // Construction stops here if the ion beam object model is not available, before any
            // child object is created.
            if (!this.objectModelIonBeam.IsAvailable)
            {
                throw new SALBeamsException("No Ion Beam");
            }

            string newObjectModelName = string.Format("{0}.{1}", beamObjectModelName, beamScanningObjectModelName);
            this.Scanning = SalLogger.Create<BeamScanningIon, IBeamScanning>(sessionInfo, newObjectModelName);

            newObjectModelName = string.Format("{0}.{1}", beamObjectModelName, "ColumnControl");
            this.columnControl = SalLogger.Create<ColumnControl, IColumnControl>(sessionInfo, newObjectModelName);

            newObjectModelName = string.Format("{0}.{1}", beamObjectModelName, "Source");
            this.ionBeamSource = SalLogger.Create<IonBeamSource, IIonBeamSource>(sessionInfo, newObjectModelName, this);

            newObjectModelName = string.Format("{0}.{1}", beamObjectModelName, stigmatorObjectModelName);
            this.stigmator = SalLogger.Create<Stigmator, SAL.IStigmator>(sessionInfo, newObjectModelName, "X", "Y");

            newObjectModelName = string.Format("{0}.{1}", beamObjectModelName, muiStigmatorObjectModelName);
            this.muiStigmator = SalLogger.Create<MuiStigmator, SAL.IMuiStigmator>(sessionInfo, newObjectModelName, "X", "Y");

            newObjectModelName = string.Format("{0}.{1}", beamObjectModelName, beamIsOnObjectModelName);
            // The beam-on wrapper is created here so the turn-on handler can be attached;
            // BeamTurnedOn waits for the beam and then adjusts the working distance.
            this.beamIsOn = new BeamIsOnIonBeam(sessionInfo, newObjectModelName);
            ((BeamIsOnIonBeam)this.beamIsOn).BeamTurnedOn += this.BeamTurnedOn;

            newObjectModelName = string.Format("{0}.{1}", beamObjectModelName, beamCurrentObjectModelName);
            string measuredBeamCurrentObjectModelName = string.Format("{0}.{1}", beamObjectModelName, "BeamCurrentMeasured");
            this.beamCurrentObject = SalLogger.Create<IonBeamCurrent, IBeamCurrent>(sessionInfo, newObjectModelName, this, measuredBeamCurrentObjectModelName);

            newObjectModelName = string.Format("{0}.{1}", beamObjectModelName, "FastMillMode");
            this.fastMillMode = SalLogger.Create<IonFastMillMode, IIonFastMillMode>(sessionInfo, newObjectModelName);

            this.focusStabilizationEnabled = SalLogger.Create<FocusStabilizationEnabled, IFocusStabilizationEnabled>(sessionInfo, $"{beamObjectModelName}.FocusStabilizationEnabled");
            newObjectModelName = string.Format("{0}.{1}", beamObjectModelName, "ApplyFocusStabilization");

            this.applyFocusStabilization = new ObjectModelAction(sessionInfo, newObjectModelName);

            //Fib Voltages must be >=500
            var minHighVoltageValue = this.HighVoltage.LogicalLimits.Min.Value;
            // The voltage list is static, so every constructed IonBeam filters the same shared
            // list in place of the original; the result depends on the smallest HighVoltage
            // minimum seen so far, and a later instance with a lower minimum cannot bring removed
            // voltages back.
            voltages = voltages.Where(x => x.Value >= minHighVoltageValue).ToList();

            this.omObjectIonFinalLens = new OMObjectIonFinalLens(sessionInfo);
        }

        public override IStigmator Stigmator
        {
            get
            {
                return this.stigmator;
            }
        }

        public override IMuiStigmator MuiStigmator
        {
            get
            {
                return this.muiStigmator;
            }
        }

        /// <summary>
        /// Get the beam current values.
        /// The result depends on tool hardware configuration.
        /// </summary>
        /// <remarks>The tool model has Fib L2 Voltage fixed to 500V.</remarks>
        /// <returns></returns>
        public override IList<Current> GetBeamCurrents()
        {
            // A voltage of -1 ignores any Fib L2 Voltage dependency.
            return GetBeamCurrents(new Voltage(-1));
        }

        /// <summary>
        /// Get the beam current values.
        /// The result depends on tool hardware configuration.
        /// </summary>
        /// <remarks>The tool model has Fib L2 Voltage fixed to 500V.</remarks>
        /// <param name="voltage">Specified high voltage value. The results might be incorrect with incorrect Fib L2 Voltage.
        /// If -1, ignore any FibL2Voltage dependency</param>
        /// <returns></returns>
        public override IList<Current> GetBeamCurrents(Voltage voltage)
        {
            try
            {
                return DoGetBeamCurrents(voltage);
            }
            catch (Exception ex)
            {
                // Any failure is wrapped, logged and rethrown, so callers see only
                // SALBeamsException with the cause as inner exception.
                var beamsException = new SALBeamsException("Cannot get ion beam currents", ex);
                SalLogger.LogException(beamsException, $"");
                throw beamsException;
            }
        }

        /// <summary>
        /// The source.
        /// </summary>
        public override IBeamSource Source
        {
            get
            {
                return ionBeamSource;
            }
        }

        /// <summary>
        /// Get a list of capabilities for a beam. 
        /// The available high voltages for Ion.
        /// </summary>
        /// <value>
        /// A list of Voltages. The type of the elements in this list is <see cref="Rendario.Common.Quantities.Voltage"/>.
        /// </value>
        public override IList<Voltage> PredefinedVoltages
        {
            get
            {
                return voltages;
            }
        }

        /// <summary>
        /// Sets the beam current.
        /// Could fail on single aperture systems for some beam currents
        /// </summary>
        /// <param name="beamCurrent">The beam current. The closest available beam current is set.</param>
        protected override void DoSetBeamCurrent(Current beamCurrent)
        {
            // Focus stabilization runs only after the aperture change and only where the object
            // model exposes the action.
            this.apertures.SelectApertureByBeamCurrent(beamCurrent);
            if (this.applyFocusStabilization.IsAvailable)
            {
                this.applyFocusStabilization.Start();
            }
        }

        /// <summary>
        /// Get the beam current values.
        /// The available beam currents (and their availability) can depend on the value of the Fib L2 Voltage.
        /// </summary>
        /// <param name="voltage">Specified high voltage value.
        /// If -1, ignore any FibL2Voltage dependency</param>
        /// <returns></returns>
        private IList<Current> DoGetBeamCurrents(Voltage voltage)
        {
            List<Current> result = new List<Current>();
            // Aperture indexes are walked in order; duplicate expected currents and unavailable
            // apertures are dropped, and the remaining currents are sorted ascending before being
            // returned read-only.
            for (int i = 0; i < this.apertures.Count; i++)
            {
                Current targetBC = GetExpectedBeamCurrent(i, voltage);
                if (!result.Contains(targetBC) && this.apertures.GetApertureAvailabilityByIndex(i))
                {
                    result.Add(targetBC);
                }
            }

            result.Sort();
            return new ReadOnlyCollection<Current>(result);
        }

        private void BeamTurnedOn(object sender, System.EventArgs eventArgs)
        {
            // Blocks the event thread for up to one hour, polling until the beam, auto-startup and
            // source state all agree the beam is on.
            SpinWait.SpinUntil(() => this.BeamIsActuallyOn(), new TimeSpan(0, 1, 0, 0));

            // Checked again after the wait because SpinUntil returns false on timeout; this call
            // also refreshes the state fields used in the log line.
            if (!this.BeamIsActuallyOn())
            {
                SalLogger.Log($"Wait for beam to turn on timed out. BeamIsOn.ActualValue = {beamIsOnTargetValue} | Source.AutoStartup.State = {autoStartupState} | Source.State = {ionSourceState}.");

                throw new SALBeamsException("Wait for beam to turn on timed out.");
            }

            this.CheckAndSetFibL2Voltage(this.HighVoltage.TargetValue);
        }

        /// <summary>
        /// Caches the three readings in fields so the timeout message reports exactly the values
        /// from the last check.
        /// </summary>
        private bool BeamIsActuallyOn()
        {
            beamIsOnTargetValue = this.beamIsOn.ActualValue;
            autoStartupState = ionBeamSource.AutoStartup.State;
            ionSourceState = ionBeamSource.IonSourceState;

            // Auto-startup only has to avoid Failed, but the source must be Ready or OnLocal; any
            // other source state counts as not on.
            return beamIsOnTargetValue && autoStartupState != ActionState.Failed &&
                (ionSourceState == IonSourceState.Ready || ionSourceState == IonSourceState.OnLocal);
        }

        //VTFEIS-23785: Maintain tension between the working distance and the FIB L2 Voltage to ensure optimal focus of the gun.
        //ZENVETO Bug: 52699 - How to maintain tension between the working distance and the FIB L2 Voltage during the ion beam turn on
        //The workaround for the Custom FIB tools.
        //For tools that allow changing Fib L2 Voltage.
        //After turning on the FIB we need to check the Fib L2 Voltage and adjust the work distance accordingly
        //in order to have the correct Fib L2 voltage.
        protected override void CheckAndSetFibL2Voltage(Voltage targetVoltage)
        {
            var V = new Voltage(500);//Assume high voltage is 500 V.
            var source = this.Source as IIonBeamSource;
            // Skipped when the high voltage target is 500 V or when the source has no
            // LensC2Voltage, so those configurations never adjust the working distance.
            if (source != null && source.LensC2Voltage.IsAvailable && targetVoltage != V)
            {
                //Wait for voltage to stabilize.
                Sleeping.Sleep(0);
                var lensTargetV = source.LensC2Voltage.TargetValue;
                // The accepted window is the target plus or minus 25% of its magnitude, so a
                // target of -8000 V gives a range of -10000 V to -6000 V; Math.Abs keeps the
                // window ordered for negative targets.
                var lensUpperEnd = new Voltage(Math.Abs(lensTargetV.Value) * 0.25);//arbitrary 25% of target value = upper boundKV.
                var lensLowerEnd = lensTargetV - lensUpperEnd;
                var lensHigherEnd = lensTargetV + lensUpperEnd;

                SalLogger.Log($"Checking if LensC2Voltage is within correct target range of {lensLowerEnd} to {lensHigherEnd}. " +
                    $"\nLensC2Voltage Actual Value = {source.LensC2Voltage.ActualValue}" +
                    $"LensC2Voltage Target Value = {lensTargetV}");
                var tries = 0;
                var quarterStep = new Length(0.1, Rendario.Common.Types.SIPrefix.Micro);//At times a quarter step is not enough on its own. Therefore we also add 0.1 um up and down.
                // Retries at most 5 times; bounds are recomputed after each try because the lens
                // target value can change while the working distance moves, so the range check
                // always uses the latest target.
                while ((source.LensC2Voltage.ActualValue < lensLowerEnd || source.LensC2Voltage.ActualValue > lensHigherEnd) && tries < 5)
                {
                    SalLogger.Log("LensC2Voltage(" + source.LensC2Voltage.ActualValue + ") not within the desired limits of " +
                        lensLowerEnd + " -> " + lensHigherEnd + ". Retrying working distance adjustment of " + quarterStep);

                    // The working distance is nudged up by 0.1 um and restored, so the net target
                    // is unchanged; the move itself is what gives the lens voltage a chance to
                    // settle into range.
                    this.WorkingDistance.TargetValue += quarterStep;//Move up
                    Sleeping.Sleep(500);//Wait for things to stabilize.
                    this.WorkingDistance.TargetValue -= quarterStep;//Move back done

                    // The long pause lets the lens voltage settle before the loop condition reads
                    // ActualValue again; each failed try costs about 5.5 s.
                    Sleeping.Sleep(5000);//Wait for things to stabilize.

                    tries++;
                    //Update boundaries
                    lensTargetV = source.LensC2Voltage.TargetValue;
                    lensUpperEnd = new Voltage(Math.Abs(lensTargetV.Value) * 0.25);//arbitrary 25% of target value = upper bound KV.
                    lensLowerEnd = lensTargetV - lensUpperEnd;
                    lensHigherEnd = lensTargetV + lensUpperEnd;
                }
                //Log and throw if still out of range after we tried 5 times.
                if (tries == 5 && (source.LensC2Voltage.ActualValue < lensLowerEnd || source.LensC2Voltage.ActualValue > lensHigherEnd))
                {
                    var s = "Could not get the LensC2Voltage(" + source.LensC2Voltage.ActualValue + ") to within the target range of: " +
                        lensLowerEnd + " < LensC2Voltage < " + lensHigherEnd;
                    SalLogger.Log(s);
                    throw new SALBeamsException(s);
                }
            }
        }

        protected override void WaitSettlingTime(double settlingTime)
        {
            // Settling time is skipped only when the final lens object model is available and
            // reports "Phoenix"; if the model is unavailable or reports an empty name, the base
            // wait applies.
            if (this.omObjectIonFinalLens.IsAvailable)
            {
                if (string.IsNullOrEmpty(this.omObjectIonFinalLens.IonFinalLens) || !this.omObjectIonFinalLens.IonFinalLens.Equals("Phoenix"))
                {
                    base.WaitSettlingTime(settlingTime);
                }
            }
            else
            {
                base.WaitSettlingTime(settlingTime);
            }
        }
        /// <summary>
        /// Get the expected beam diameter for a beam configuration.
        /// The method works for spot indices, even if spot sizes are not available for a beam.
        /// </summary>
        /// <param name="voltage">The high voltage index.</param>
        /// <param name="spot">The spot index.</param>
        /// <param name="apertureIndex">The beam current index.</param>
        /// <returns>The expected beam diameter.</returns>
        public override Length GetExpectedBeamDiameter(Voltage voltage, double spot, int apertureIndex)
        {
            // Multi-aperture systems are addressed by beam current index, passed here wrapped in a
            // Length; single-aperture systems use the aperture's initial diameter.
            if (!isSingleAperture)
            {
                return this.objectModelIonBeam.GetExpectedBeamDiameter(
                    voltage, spot, new Length(ConvertApertureIndexToBeamCurrentIndex(apertureIndex)));
            }

            return this.objectModelIonBeam.GetExpectedBeamDiameter(
                voltage, spot, this.apertures.GetApertureByIndex(apertureIndex).InitialDiameter);
        }

        /// <summary>
        /// Get the expected beam current for a beam configuration.
        /// </summary>
        /// <param name="voltage">The high voltage index.</param>
        /// <param name="spot">The spot index.</param>
        /// <param name="apertureDiameter">The diameter of the aperture.</param>
        /// <returns>The expected beam current.</returns>
        /// <exception cref="Rendario.Applications.SAL.SALBeamsException">Invalid method call on multi aperture system.</exception>
        public override Current GetExpectedBeamCurrent(Voltage voltage, double spot, Length apertureDiameter)
        {
            // Diameter-based lookups are valid only on single-aperture systems; multi-aperture
            // callers must use the index overloads.
            if (!isSingleAperture)
            {
                throw new SALBeamsException("Aperture diameter parameter is valid only for single aperture systems. Use method GetExpectedBeamCurrent with aperture index in parameter list instead.");
            }

            return this.objectModelIonBeam.GetExpectedBeamCurrent(apertureDiameter, voltage);
        }

        /// <summary>
        /// Get the expected beam current for a beam configuration.
        /// </summary>
        /// <param name="voltage">The high voltage index.</param>
        /// <param name="spot">The spot index.</param>
        /// <param name="apertureIndex">The beam current index.</param>
        /// <returns>The expected beam current.</returns>
        public override Current GetExpectedBeamCurrent(Voltage voltage, double spot, int apertureIndex)
        {
            if (!isSingleAperture)
            {
                return this.objectModelIonBeam.GetExpectedBeamCurrentForBCIndex(voltage, ConvertApertureIndexToBeamCurrentIndex(apertureIndex));
            }

            return this.objectModelIonBeam.GetExpectedBeamCurrent(
                this.apertures.GetApertureByIndex(apertureIndex).InitialDiameter, voltage);
        }

        /// <summary>
        /// Converts the aperture index to beam current index.
        /// </summary>
        /// <param name="apertureIndex">Index of the aperture.</param>
        /// <returns></returns>
        private int ConvertApertureIndexToBeamCurrentIndex(int apertureIndex)
        {
            // The aperture index is offset by the minimum beam current index, so with a minimum of
            // 1, aperture 0 maps to beam current index 1; the result must stay within the logical
            // limits or this throws.
            int value = apertureIndex + this.BeamCurrentIndex.LogicalLimits.Min;
            if (value < this.BeamCurrentIndex.LogicalLimits.Min || this.BeamCurrentIndex.LogicalLimits.Max < value)
            {
                throw new ArgumentOutOfRangeException($"The requested index value of {value} is not within the valid range of {this.BeamCurrentIndex.LogicalLimits.Min} to {this.BeamCurrentIndex.LogicalLimits.Max}");
            }
            return value;
        }

        /// <summary>
        /// Get the expected beam current for a beam configuration.
        /// </summary>
        /// <param name="apertureIndex">The beam current index.</param>
        /// <returns>The expected beam current.</returns>
        public override Current GetExpectedBeamCurrent(int apertureIndex)
        {
            if (!isSingleAperture)
            {
                // A voltage of -1 requests the current without a specific high voltage.
                return this.objectModelIonBeam.GetExpectedBeamCurrentForBCIndex(new Voltage(-1), ConvertApertureIndexToBeamCurrentIndex(apertureIndex));
            }

            return this.objectModelIonBeam.GetExpectedBeamCurrent(this.apertures.GetApertureByIndex(apertureIndex).InitialDiameter);
        }

        /// <summary>
        /// Get the expected beam current for a beam configuration.
        /// </summary>
        /// <param name="apertureDiameter">The diameter of the aperture.</param>
        /// <returns>The expected beam current.</returns>
        /// <exception cref="Rendario.Applications.SAL.SALBeamsException">Invalid method call on multi aperture system.</exception>
        public override Current GetExpectedBeamCurrent(Length apertureDiameter)
        {
            if (!isSingleAperture)
            {
                throw new SALBeamsException("Aperture diameter parameter is valid only for single aperture systems. Use method GetExpectedBeamCurrent with aperture index in parameter list instead.");
            }

            return this.objectModelIonBeam.GetExpectedBeamCurrent(apertureDiameter);
        }

        /// <summary>
        /// Get the aperture index for a beam current and voltage.
        /// </summary>
        /// <param name="beamCurrent">A beam current value.
        /// If the beam current is zero, a boundary error will be reported in the method GetExpectedBeamCurrent(), 
        /// so handle the out of range exception.</param>
        /// <returns>Beam current index.</returns>
        public int GetApertureIndex(Current beamCurrent, Voltage voltage)
        {
            // Zero and negative currents are rejected here, so the zero-current warning further
            // down cannot be reached from this method.
            if (beamCurrent <= 0.0)
            {
                throw new ArgumentOutOfRangeException($"Invalid beam current of '{beamCurrent.ToString()}'");
            }

            int bestBcIndex = -1;
            double minDiff = double.MaxValue;
            Current closestBeamCurrent = new Current(-1.0, 0);

            // Picks the available aperture whose expected current is closest in absolute
            // difference; on a tie the lowest index wins. Returns -1 when no aperture is
            // available.
            for (int i = 0; i < this.apertures.Count; i++)
            {
                Current beamCurrentFromPlateau = GetExpectedBeamCurrent(i, voltage);
                double difference = Math.Abs(beamCurrent - beamCurrentFromPlateau);
                if (difference < minDiff && this.apertures.GetApertureAvailabilityByIndex(i))
                {
                    bestBcIndex = i;
                    minDiff = difference;
                    closestBeamCurrent = beamCurrentFromPlateau; // This is only to support logging, below
                }
            }

            if (beamCurrent == 0.0)
            {
                SalLogger.LogWarning($"IonBeam.GetApertureIndex(requestedCurrent={beamCurrent:0.###}); Closest available current = {closestBeamCurrent:0.###}; Notification: A non-zero, positive request value is more meaningful than zero for a Quantity with an exponential range such as Current.");
            }
            else
            {
                // The ratio of closest to requested current; anything more than 10 times or less
                // than one tenth of the request is logged as a warning, otherwise as plain
                // information.
                double currentRequestRatio = closestBeamCurrent / beamCurrent;
                if ((currentRequestRatio > 10) || (currentRequestRatio < 0.1)) SalLogger.LogWarning($"IonBeam.GetApertureIndex(requestedCurrent={beamCurrent:0.###}); Closest available current = {closestBeamCurrent:0.###}; Return-to-Request-ratio = {currentRequestRatio:0.##E+0}; Notification: This ratio of requested Current to returned Current may indicate an issue in the application, recipe, or tool configuration.");
                else SalLogger.Log($"IonBeam.GetApertureIndex(requestedCurrent={beamCurrent:0.###}); Closest available current = {closestBeamCurrent:0.###}; Return-to-Request-ratio = {currentRequestRatio:0.##};");
            }

            return bestBcIndex;
        }

        /// <summary>
        /// Gets the column control object model.
        /// </summary>
        public IColumnControl ColumnControl => this.columnControl;

        /// <summary>
        /// Get the expected beam current for a beam configuration.
        /// </summary>
        /// <param name="apertureIndex">The beam current index.</param>
        /// <param name="voltage">The high voltage index.</param>
        /// <returns>The expected beam current.</returns>
        private Current GetExpectedBeamCurrent(int apertureIndex, Voltage voltage)
        {
            if (!isSingleAperture)
            {
                // The return value is discarded; only the lookup by index is performed before the
                // beam current index conversion.
                this.apertures.GetApertureByIndex(apertureIndex);
                return this.objectModelIonBeam.GetExpectedBeamCurrentForBCIndex(voltage, ConvertApertureIndexToBeamCurrentIndex(apertureIndex));
            }

            return this.objectModelIonBeam.GetExpectedBeamCurrent(
                this.apertures.GetApertureByIndex(apertureIndex).InitialDiameter, voltage);
        }

        /// <summary>
        /// Get the expected beam diameter for a beam configuration.
        /// </summary>
        /// <param name="voltage">The high voltage index.</param>
        /// <param name="spot">The spot index.</param>
        /// <param name="apertureDiameter">The diameter of the aperture.</param>
        /// <returns>The expected beam diameter.</returns>
        /// <exception cref="Rendario.Applications.SAL.SALBeamsException">Invalid method call on multi aperture system.</exception>
        public override Length GetExpectedBeamDiameter(Voltage voltage, double spot, Length apertureDiameter)
        {
            if (!isSingleAperture)
            {
                throw new SALBeamsException("Aperture diameter parameter is valid only for single aperture systems. Use method GetExpectedBeamCurrent with aperture index in parameter list instead.");
            }

            return this.objectModelIonBeam.GetExpectedBeamDiameter(voltage, spot, apertureDiameter);
        }

        /// <summary>
        /// The 500 V entry is the lowest value; the constructor removes any value below the
        /// HighVoltage logical minimum from this shared list.
        /// </summary>
        private static IList<Voltage> voltages = new List<Voltage>() {
            new Voltage(500),
            new Voltage(875),
            new Voltage(1000),
            new Voltage(2000),
            new Voltage(3000),
            new Voltage(5000),
            new Voltage(8000),
            new Voltage(16000),
            new Voltage(30000)
        };

    }
}
