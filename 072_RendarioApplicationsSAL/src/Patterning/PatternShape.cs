/*
 * Abstract base for beam-shape patterns. It stores optional beam and sputter parameters on the
 * client and writes them onto a server shape. AssignPatternParameters runs after the base class's
 * assignment and copies only the values that are set. When no volume-per-dose value is stored, it
 * derives one from the server, and it sends gas duty cycles as one formatted string. The class
 * also supplies the dose scale conversion between SAL and server units, which subclasses use when
 * writing Dose. Endpoint detection settings are held here as plain properties.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.XT.ViewServer.gen;

namespace Rendario.Applications.SAL.Patterning
{
    internal abstract class PatternShape : Pattern
    {
        #region private members

        /// <summary>
        /// Reference-typed quantities use null to mean unset, and AssignPatternParameters skips
        /// null ones. The exception is volumePerDose, which is filled from the server when it is
        /// null.
        /// </summary>
        protected Time totalTime;
        protected VolumeChargeDensity volumePerDose;
        protected double? saturationSputterRate;
        protected Length interactionDiameter;
        protected Length totalDiameter;
        protected ElectricFluxDensity maximumDosePerArea;
        protected SurfaceCurrentDensity saturationCurrentDensity;
        protected VolumeFlowRate totalVolumeSputterRate;
        /// <summary>
        /// Stored in SAL units. Subclasses convert it with ConvertDoseFromSALUnits before writing
        /// it to the server.
        /// </summary>
        protected ElectricFluxDensity dose;
        protected string gisNeedlePosition;
        protected bool? endpointDetectionEnabled;
        protected int? layerCount;
        protected EndpointDetectionSignalType patternSignalType;
        protected EndpointDetectionEndpointType endpointType;
        #endregion

        #region Protected Methods
        /// <summary>
        /// This method is for assigning the parameters that are
        /// server specific.
        /// </summary>
        /// <param name="serverPattern">Corresponding server shape to assign the parameters to.</param>
        private void AssignPatternParametersServerSpecific(IPatternShapeEx serverPattern)
        {
        }
        #endregion

        #region IEndpointDetectionPattern

        public bool? EndpointDetectionEnabled
        {
            get { return endpointDetectionEnabled; }
            set { endpointDetectionEnabled = value; }
        }

        public int? LayerCount
        {
            get { return layerCount; }
            set { layerCount = value; }
        }

        public EndpointDetectionEndpointType EndpointType
        {
            get { return endpointType; }
            set { endpointType = value; }
        }

        public EndpointDetectionSignalType PatternSignalType
        {
            get { return patternSignalType; }
            set { patternSignalType = value; }
        }
        #endregion

        #region IPatternShape Members

        public ElectricFluxDensity Dose
        {
            get => dose;
            set => dose = value;
        }

        public string GISNeedlePosition
        {
            get => gisNeedlePosition;
            set => gisNeedlePosition = value;
        }

        #endregion

        #region IPatternShapeControl Members

        /// <summary>
        /// The total amount of time spent deliverying beam to a pattern.
        /// </summary>
        public Time TotalTime
        {
            get => totalTime;
            set => totalTime = value;
        }

        /// <summary>
        /// The amount of volume sputtered per unit dose.
        /// </summary>
        public VolumeChargeDensity VolumePerDose
        {
            get => volumePerDose;
            set => volumePerDose = value;
        }

        /// <summary>
        /// The volume removed by a flux at rate a saturation rate.
        /// </summary>
        public double? SaturationSputterRate
        {
            get => saturationSputterRate;
            set => saturationSputterRate = value;
        }

        public Length InteractionDiameter
        {
            get => interactionDiameter;
            set => interactionDiameter = value;
        }

        public Length TotalDiameter
        {
            get => totalDiameter;
            set => totalDiameter = value;
        }

        public ElectricFluxDensity MaximumDosePerArea
        {
            get => maximumDosePerArea;
            set => maximumDosePerArea = value;
        }

        public SurfaceCurrentDensity SaturationCurrentDensity
        {
            get => saturationCurrentDensity;
            set => saturationCurrentDensity = value;
        }

        /// <summary>
        /// Total amount of volumed sputter over the course of multiple passes.
        /// </summary>
        public VolumeFlowRate TotalVolumeSputterRate
        {
            get => totalVolumeSputterRate;
            set => totalVolumeSputterRate = value;
        }

        public double? InitialThreshold { get; set; }

        public double? PeakThresholdCoefficient { get; set; }

        public double? TimeAveragingInterval { get; set; }

        public double? TroughThresholdCoefficient { get; set; }
        #endregion

        //-------------------------------------------------------------------------
        #region Constructor

        protected PatternShape(PatterningApplicationManager patterningApplicationManager, BeamType beamType, IPatterningApplication patterningApplication) :
            base(patterningApplicationManager, beamType, patterningApplication)
        {
        }
        #endregion

        #region protected functions
        /// <summary>
        /// The base assignment runs first. Each later write depends on its field being set, except
        /// VolumePerDose, which is always written.
        /// </summary>
        protected override void AssignPatternParameters(IPatternShapeEx serverPattern)
        {
            base.AssignPatternParameters(serverPattern);

            if (interactionDiameter != null)
            {
                serverPattern.InteractionDiameter.Value = interactionDiameter;
            }

            // Any exception from the MaximumDosePerArea write is discarded, so the remaining
            // assignments still run.
            try
            {
                if (maximumDosePerArea != null)
                {
                    serverPattern.MaximumDosePerArea.Value = maximumDosePerArea;
                }
            }
            catch { }


            if (saturationCurrentDensity != null)
            {
                serverPattern.SaturationCurrentDensity.Value = saturationCurrentDensity;
            }

            if (saturationSputterRate.HasValue)
            {
                serverPattern.SaturationSputterRate.Value = saturationSputterRate.Value;
            }

            if (totalVolumeSputterRate != null)
            {
                serverPattern.TotalVolumeSputterRate.Value = totalVolumeSputterRate;
            }

            // With no stored value, the server's current figure is read and its reciprocal is
            // kept; for example, 0.5 is stored as 2. Later calls reuse this field instead of
            // reading the server again.
            if (volumePerDose == null)
            {
                var platformVolumePerDose = serverPattern.VolumePerDose.Value;
                volumePerDose = new VolumeChargeDensity(1 / platformVolumePerDose);
            }
            // The server receives the result of Invert on the stored value, multiplied by the
            // application's correction factor. That factor is 1 when there is no application.
            var storedVolumePerDose = volumePerDose.Invert();
            var appCorrectionFactor = PatterningApplication == null ? 1 : PatterningApplication.CorrectionFactor;
            serverPattern.VolumePerDose.Value = (double)(storedVolumePerDose * appCorrectionFactor);

            // Only a non-empty duty cycle list is sent. The cast to IPatternShapeControlEx throws
            // InvalidCastException if the server shape does not implement it.
            if (GasDutyCycles != null && GasDutyCycles.GetValue().Count > 0)
            {
                var formattedGasDutyCycleData = GetGasDutyCycles();
                if (!string.IsNullOrEmpty(formattedGasDutyCycleData))
                {
                    ((IPatternShapeControlEx)serverPattern).GasSetpoint.Value = formattedGasDutyCycleData;
                }
            }

            AssignPatternParametersServerSpecific(serverPattern);
        }
        #endregion

        #region internal functions
        /// <summary>
        /// This method converts the dose from SAL units to Server.
        /// </summary>
        /// <param name="salDose">Dose in SAL units</param>
        /// <returns>Converted dose (double) in units that Server expects</returns>
        internal static double ConvertDoseFromSALUnits(double salDose)
        {
            // Example: a SAL dose of 3 becomes 3e-12 for the server.
            return salDose * 1e-12;
        }

        /// <summary>
        /// This method converts the dose from Server Units to SAL.
        /// </summary>
        /// <param name="platformDose">Dose in units that Server expects</param>
        /// <returns>Converted dose (ElectricFluxDensity) in SAL units</returns>
        internal static ElectricFluxDensity ConvertDoseToSALUnits(double platformDose)
        {
            // The inverse of ConvertDoseFromSALUnits; for example, 3e-12 from the server becomes
            // 3.
            return new ElectricFluxDensity(platformDose * 1e+12);
        }
        #endregion

        #region Private Functions

        /// <summary>
        /// Builds "count:values", with each value in percent to two decimals using the invariant
        /// culture. For example, 12.5% and 40% give "2:12.50, 40.00". It returns an empty string
        /// when GasDutyCycles is not available, and AssignPatternParameters then sends nothing.
        /// </summary>
        private string GetGasDutyCycles()
        {
            string gasGutyCycleData = string.Empty;
            var listgasDutyCycles = new List<string>(GasDutyCycles.GetValue().Count);
            if (GasDutyCycles != null && GasDutyCycles.IsAvailable)
            {
                foreach (var dutyCycle in GasDutyCycles.GetValue())
                {
                    listgasDutyCycles.Add(string.Format(CultureInfo.InvariantCulture, "{0:0.00}", dutyCycle.Value.GetValue(PercentType.Percent)));
                }
                gasGutyCycleData = string.Format("{0}:{1}", listgasDutyCycles.Count, string.Join(", ", listgasDutyCycles.ToArray()));
            }
            return gasGutyCycleData;
        }

        /// <summary>
        /// Same "count:values" layout, but the interpolated format uses the current culture and
        /// does not check IsAvailable.
        /// </summary>
        private string GetFormattedGasDutyCycleData()
        {
            var formattedDutyCycleData = string.Empty;
            var dutyCycles = GasDutyCycles.GetValue();
            var formattedDutyCycles = dutyCycles.Select(dutyCycle => $"{dutyCycle.Value.GetValue(PercentType.Percent):0.00}");
            return $"{dutyCycles.Count}:{string.Join(", ", formattedDutyCycles)}";
        }
        #endregion
    }
}
