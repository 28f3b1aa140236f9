/*
 * Holds the beam and endpoint-detection values shared by the line, polygon and rectangular
 * patterns, on top of the beam type and application kept by Pattern. Every property is a plain
 * read and write of its field with no checks. Values are stored exactly as given, and nothing here
 * derives one value from another. Nullable fields stay null until a caller sets them.
 */
namespace Rendario.Applications.SAL.Patterning
{
	using Rendario.Common.Metadata;
	using Rendario.Common.Quantities;

	/// <summary>
    /// When it is line, spot, rectangle, circle or polygon pattern.
    /// </summary>
    internal abstract class PatternShape : Pattern
    {
	    /// <summary>
	    /// These are the physical results of the pattern: time, per-dose volume, diameters, dose
	    /// limits, sputter rates and dose. Nothing in this class fills them, so each holds whatever
	    /// a caller last assigned, or its type default.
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

        /// <summary>
        /// Nullable so that "not set" can be told apart from false and zero.
        /// </summary>
        protected bool? endpointDetectionEnabled;
        protected int? layerCount;
		/// <summary>
		/// Non-nullable enum fields start at the enum's zero value until assigned.
		/// </summary>
		protected EndpointDetectionEndpointType endpointType;
		protected EndpointDetectionSignalType patternSignalType;

	    public bool? EndpointDetectionEnabled
	    {
		    get { return this.endpointDetectionEnabled; }
		    set { this.endpointDetectionEnabled = value; }
	    }

	    public int? LayerCount
	    {
		    get { return this.layerCount; }
		    set { this.layerCount = value; }
	    }

	    public EndpointDetectionEndpointType EndpointType
	    {
		    get { return this.endpointType; }
		    set { this.endpointType = value; }
	    }

	    public EndpointDetectionSignalType PatternSignalType
	    {
		    get { return this.patternSignalType; }
		    set { this.patternSignalType = value; }
	    }

	    /// <summary>
	    /// Stored as given. The class does not compute dose from time, area or any other value.
	    /// </summary>
	    public ElectricFluxDensity Dose
	    {
		    get { return this.dose; }
		    set { this.dose = value; }
	    }

		public Time TotalTime
	    {
		    get { return this.totalTime; }
		    set { this.totalTime = value; }
	    }

	    public VolumeChargeDensity VolumePerDose
	    {
		    get { return this.volumePerDose; }
		    set { this.volumePerDose = value; }
	    }

	    /// <summary>
	    /// Time averaging interval. Not yet supported.
	    /// </summary>
	    public double? TimeAveragingInterval { get; set; }

	    /// <summary>
	    /// Peak threshold coefficient. Not yet supported.
	    /// </summary>
	    public double? PeakThresholdCoefficient { get; set; }

	    /// <summary>
	    /// Trough threshold coefficient. Not yet supported.
	    /// </summary>
	    public double? TroughThresholdCoefficient { get; set; }

	    /// <summary>
	    /// Initial While milling. Not yet supported.
	    /// </summary>
	    public double? InitialThreshold { get; set; }

	    /// <summary>
	    /// Saturation sputter rate
	    /// </summary>
	    public double? SaturationSputterRate
	    {
		    get { return this.saturationSputterRate; }
		    set { this.saturationSputterRate = value; }
	    }

        /// <summary>
        /// No relation to TotalDiameter or to a subclass's RelativeInteractionDiameter is kept
        /// here. Each value is stored on its own.
        /// </summary>
        public Length InteractionDiameter
        {
            get { return interactionDiameter; }
            set { interactionDiameter = value; }
        }

        public Length TotalDiameter
        {
            get { return totalDiameter; }
            set { totalDiameter = value; }
        }

        public ElectricFluxDensity MaximumDosePerArea
        {
            get { return maximumDosePerArea; }
            set { maximumDosePerArea = value; }
        }

        public SurfaceCurrentDensity SaturationCurrentDensity
        {
            get { return saturationCurrentDensity; }
            set { saturationCurrentDensity = value; }
        }

        public VolumeFlowRate TotalVolumeSputterRate
        {
            get { return totalVolumeSputterRate; }
            set { totalVolumeSputterRate = value; }
        }

		/// <summary>
		/// Creates a pattern shape with the specified beam.
		/// </summary>
        protected PatternShape(PatterningApplicationManager patterningApplicationManager, BeamType beamType,
            IPatterningApplication patterningApplication)
			: base(patterningApplicationManager, beamType, patterningApplication)
		{
		}
	}

}
