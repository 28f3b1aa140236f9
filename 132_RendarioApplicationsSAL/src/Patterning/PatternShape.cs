/*
 * Abstract base for patterns drawn as server shapes. It holds optional beam, dose, sputter and
 * endpoint settings, where null means "leave the server value alone". AssignPatternParameters runs
 * the base Pattern assignment first and then copies these values onto the server shape. Volume per
 * dose is inverted and scaled by the application's correction factor, and gas duty cycles are
 * packed into one setpoint string. Static helpers convert dose between SAL and platform units with
 * a factor of 1e12.
 */
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Patterning
{
    internal abstract class PatternShape : Pattern
    {
        /// <summary>
        /// These fields are protected so subclasses such as the cross-section pattern can read them
        /// directly when filling server properties.
        /// </summary>
        protected Time totalTime;
        protected VolumeChargeDensity volumePerDose;
        protected double? saturationSputterRate;
        protected Length interactionDiameter;
        protected Length totalDiameter;
        protected ElectricFluxDensity maximumDosePerArea;
        protected SurfaceCurrentDensity saturationCurrentDensity;
        protected VolumeFlowRate totalVolumeSputterRate;
        protected ElectricFluxDensity dose;
        protected string gisNeedlePosition;
        protected bool? endpointDetectionEnabled;
        protected int? layerCount;
        protected EndpointDetectionSignalType patternSignalType;
        protected EndpointDetectionEndpointType endpointType;

        public bool? EndpointDetectionEnabled
        {
            get
            {
                return endpointDetectionEnabled;
            }
            set
            {
                endpointDetectionEnabled = value;
            }
        }

        public int? LayerCount
        {
            get
            {
                return layerCount;
            }
            set
            {
                layerCount = value;
            }
        }

        public EndpointDetectionEndpointType EndpointType
        {
            get
            {
                return this.endpointType;
            }
            set
            {
                this.endpointType = value;
            }
        }

        public EndpointDetectionSignalType PatternSignalType
        {
            get
            {
                return this.patternSignalType;
            }
            set
            {
                this.patternSignalType = value;
            }
        }

        public ElectricFluxDensity Dose
        {
            get { return dose; }
            set { dose = value; }
        }

        public string GISNeedlePosition
        {
            get { return gisNeedlePosition; }
            set { gisNeedlePosition = value; }
        }

        public Time TotalTime
        {
            get
            {
                return totalTime;
            }
            set
            {
                totalTime = value;
            }
        }

        public VolumeChargeDensity VolumePerDose
        {
            get 
            {
                return volumePerDose; 
            }
            set
            {
                volumePerDose = value; 
            }
        }

        public double? SaturationSputterRate
        {
            get
            {
                return this.saturationSputterRate;
            }
            set
            {
                this.saturationSputterRate = value;
            }
        }

        public Length InteractionDiameter
        {
            get
            {
                return this.interactionDiameter;
            }
            set
            {
                this.interactionDiameter = value;
            }
        }

        public Length TotalDiameter
        {
            get
            {
                return this.totalDiameter;
            }
            set
            {
                this.totalDiameter = value;
            }
        }

        public ElectricFluxDensity MaximumDosePerArea
        {
            get
            {
                return this.maximumDosePerArea;
            }
            set
            {
                this.maximumDosePerArea = value;
            }
        }

        public SurfaceCurrentDensity SaturationCurrentDensity
        {
            get
            {
                return this.saturationCurrentDensity;
            }
            set
            {
                this.saturationCurrentDensity = value;
            }
        }

        public VolumeFlowRate TotalVolumeSputterRate
        {
            get
            {
                return this.totalVolumeSputterRate;
            }
            set
            {
                this.totalVolumeSputterRate = value;
            }
        }

        /// <summary>
        /// These endpoint thresholds are only stored here; AssignPatternParameters in this class
        /// does not send them.
        /// </summary>
        public double? InitialThreshold { get; set; }
        public double? PeakThresholdCoefficient { get; set; }
        public double? TimeAveragingInterval { get; set; }
        public double? TroughThresholdCoefficient { get; set; }

        protected PatternShape(
            PatterningApplicationManager patterningApplicationManager,
            BeamType beamType,
            IPatterningApplication patterningApplication) :
            base(patterningApplicationManager, beamType, patterningApplication)
        {
        }

        /// <summary>
        /// Writes each non-null optional value to the server shape. Only a MaximumDosePerArea
        /// failure is swallowed; the other writes let exceptions reach the caller.
        /// </summary>
        protected override void AssignPatternParameters(SDBPATTERNEXLIBLib.IPatternShapeEx serverPattern)
        {
            base.AssignPatternParameters(serverPattern);

            // These are not supported by all pattern shapes
            if (interactionDiameter != null)
                serverPattern.InteractionDiameter.Value = interactionDiameter.Value;
            try
            {
                // maximumDosePerArea is not supported by every pattern, failures are ignored.
                if (maximumDosePerArea != null)
                    serverPattern.MaximumDosePerArea.Value = maximumDosePerArea.Value;
            }
            catch
            {
            }

            if (saturationCurrentDensity != null)
                serverPattern.SaturationCurrentDensity.Value = saturationCurrentDensity.Value;
            if (saturationSputterRate != null)
                serverPattern.SaturationSputterRate.Value = (double)saturationSputterRate;
            if (totalVolumeSputterRate != null)
                serverPattern.TotalVolumeSputterRate.Value = totalVolumeSputterRate.Value;

            // This is stored inverted in server
            if (VolumePerDose == null)
            {
                VolumePerDose = new VolumeChargeDensity(1.0 / serverPattern.VolumePerDose.Value);
            }
            serverPattern.VolumePerDose.Value = ((double)VolumePerDose.Invert()) * (PatterningApplication == null ? 1.0 : PatterningApplication.CorrectionFactor);

            // The setpoint is sent only for a non-empty duty-cycle collection. The shape is then
            // cast to IPatternShapeControlEx, so it must support that interface.
            if (GasDutyCycles != null && GasDutyCycles.GetValue().Count > 0)
            {
                string gasDutyCycles = GetGasDutyCycles();
                if (!string.IsNullOrEmpty(gasDutyCycles))
                {
                    ((SDBPATTERNEXLIBLib.IPatternShapeControlEx)serverPattern).GasSetpoint.Value = gasDutyCycles;
                }
            }

            // Called last, but its body is empty, so nothing more is written here.
            AssignPatternParametersServerSpecific(serverPattern);
        }

        /// <summary>
        /// Multiplies by 1e-12; for example, 5 becomes 5e-12. ConvertDoseToSALUnits reverses it.
        /// </summary>
        internal static double ConvertDoseFromSALUnits(double salDose)
        {
            return salDose * 1e-12;
        }

        internal static ElectricFluxDensity ConvertDoseToSALUnits(double platformDose)
        {
            return new ElectricFluxDensity(platformDose * 1e12);
        }

        /// <summary>
        /// Builds "count:v1, v2, ..." with each duty cycle as a percentage to two decimals in
        /// invariant culture. Example: 25% and 50% give "2:25.00, 50.00". Returns an empty string
        /// when the values are not available, and the caller then skips the write.
        /// </summary>
        private string GetGasDutyCycles()
        {
            string gasDutyCycleStr = string.Empty;
            List<string> gasDutyCycleList = new List<string>(GasDutyCycles.GetValue().Count);

            if (GasDutyCycles != null && GasDutyCycles.IsAvailable)
            {
                foreach (KeyValuePair<string, Percent> gasDutyCycles in GasDutyCycles.GetValue())
                {
                    gasDutyCycleList.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00}", gasDutyCycles.Value.GetValue(PercentType.Percentage)));
                }

                gasDutyCycleStr = string.Format("{0}:{1}", gasDutyCycleList.Count, string.Join(", ", gasDutyCycleList.ToArray()));
            }

            return gasDutyCycleStr;
        }

        private void AssignPatternParametersServerSpecific(SDBPATTERNEXLIBLib.IPatternShapeEx serverPattern)
        {
        }
    }
}
