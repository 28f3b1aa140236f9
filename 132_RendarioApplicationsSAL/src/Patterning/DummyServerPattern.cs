using Rendario.Applications.SAL.Infrastructure;
using xTInstrument;

namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>
    /// A dummy server pattern class
    /// </summary>
    public class DummyServerPattern : SDBPATTERNEXLIBLib.IPatternShapeEx
    {
        /// <summary>
        /// Cloning is not supported on this placeholder pattern.
        /// </summary>
        public IPatternShape Clone()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Main constructor
        /// </summary>
        public DummyServerPattern(PatternShapeType patternShapeType, Rendario.Common.Metadata.BeamType beamType)
        {
            this.Type = ConvertPatternType(patternShapeType);
            this.Beam = new DummyServerBeamType(BeamTypeHelper.GetPlatformBeamType(beamType));
        }

        #region Implementation of IPatternShapeEx

        /// <summary>
        ///     ID
        /// </summary>
        public int ID { get; }

        /// <summary>
        ///     Pattern type
        /// </summary>
        public enPatternType Type { get; set; }

        /// <summary>
        ///     Beam that generates events
        /// </summary>
        public ParameterDBBeamType Beam { get; set; }

        /// <summary>
        ///     Dwell time in seconds
        /// </summary>
        public global::Common.ParameterFloat DwellTime { get; }

        /// <summary>
        ///     Center X in percent
        /// </summary>
        public global::Common.ParameterFloat CenterX { get; }

        /// <summary>
        ///     Center Y in percent
        /// </summary>
        public global::Common.ParameterFloat CenterY { get; }

        /// <summary>
        ///     Rotation in degrees
        /// </summary>
        public global::Common.ParameterFloat Rotation { get; }

        /// <summary>
        ///     Gas type
        /// </summary>
        public global::Common.ParameterString GasType { get; }

        /// <summary>
        ///     Defocus in meters
        /// </summary>
        public global::Common.ParameterFloat Defocus { get; }

        /// <summary>
        ///     Pattern point count
        /// </summary>
        public global::Common.ParameterInteger PointCount { get; }

        /// <summary>
        ///     Refesh time in seconds
        /// </summary>
        public global::Common.ParameterFloat RefreshTime { get; }

        /// <summary>
        ///     Total beam time
        /// </summary>
        public global::Common.ParameterFloat TotalBeamTime { get; }

        /// <summary>
        ///     Pass count
        /// </summary>
        public global::Common.ParameterInteger PassCount { get; }

        /// <summary>
        ///     Loop time in seconds
        /// </summary>
        public global::Common.ParameterFloat LoopTime { get; }

        /// <summary>
        ///     Total pattern time in seconds
        /// </summary>
        public global::Common.ParameterFloat TotalTime { get; }

        /// <summary>
        ///     Pattern's sequence ID
        /// </summary>
        public global::Common.ParameterInteger Sequence { get; }

        /// <summary>
        ///     Is true if patterning is enabled
        /// </summary>
        public global::Common.ParameterBoolean Enable { get; }

        /// <summary>
        ///     Pattern current state
        /// </summary>
        public enPatternState State { get; }

        /// <summary>
        ///     Blur distance
        /// </summary>
        public global::Common.ParameterFloat Blur { get; }

        /// <summary>
        ///     Interaction diameter
        /// </summary>
        public global::Common.ParameterFloat InteractionDiameter { get; }

        /// <summary>
        ///     Total diameter
        /// </summary>
        public global::Common.ParameterFloat TotalDiameter { get; }

        /// <summary>
        ///     Sputter volume per dose
        /// </summary>
        public global::Common.ParameterFloat VolumePerDose { get; }

        /// <summary>
        ///     Saturation sputter rate
        /// </summary>
        public global::Common.ParameterFloat SaturationSputterRate { get; }

        /// <summary>
        ///     Depth of cut for a pattern
        /// </summary>
        public global::Common.ParameterFloat Depth { get; }

        /// <summary>
        ///     Total volume sputter rate
        /// </summary>
        public global::Common.ParameterFloat TotalVolumeSputterRate { get; }

        /// <summary>
        ///     Saturation current density
        /// </summary>
        public global::Common.ParameterFloat SaturationCurrentDensity { get; }

        /// <summary>
        ///     Maximum dose per area
        /// </summary>
        public global::Common.ParameterFloat MaximumDosePerArea { get; }

        /// <summary>
        ///     Volume etch rate
        /// </summary>
        public global::Common.ParameterFloat VolumeEtchRate { get; }

        /// <summary>
        ///     Volume gas assisted rate
        /// </summary>
        public global::Common.ParameterFloat VolumeGasAssistedRate { get; }

        /// <summary>
        ///     Volume dose limited rate
        /// </summary>
        public global::Common.ParameterFloat VolumeDoseLimitedRate { get; }

        /// <summary>
        ///     Total linear sputter rate
        /// </summary>
        public global::Common.ParameterFloat TotalLinearSputterRate { get; }

        /// <summary>
        ///     Total beam area
        /// </summary>
        public global::Common.ParameterFloat TotalBeamArea { get; }

        /// <summary>
        ///     Depth per pass
        /// </summary>
        public global::Common.ParameterFloat DepthPerPass { get; }

        /// <summary>
        ///     Patterning application
        /// </summary>
        public SDBPATTERNEXLIBLib.PatternApplication Application { get; set; }

        public global::Common.ParameterFloat RelativeInteractionDiameter { get; }

        public double MinimumBeamCurrent { get; }

        public double MaximumHFW { get; }

        #endregion Implementation of IPatternShapeEx

        #region Local Functions/Methods

        /// <summary>
        ///     This function converts the pattern type.
        /// </summary>
        /// <param name="patternShapeType">The pattern shape type.</param>
        /// <returns>An enPatternType for the requested pattern.</returns>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when there is no mapping between the requested pattern type and enPatternType.</exception>
        public static enPatternType ConvertPatternType(PatternShapeType patternShapeType)
        {
            switch (patternShapeType)
            {
                case PatternShapeType.Line: return enPatternType.enPatternType_Line;
                case PatternShapeType.Rectangle: return enPatternType.enPatternType_Rectangle;
                case PatternShapeType.Circle: return enPatternType.enPatternType_Circle;
                case PatternShapeType.Polygon: return enPatternType.enPatternType_Polygon;
                case PatternShapeType.Arc: return enPatternType.enPatternType_Arc;
                case PatternShapeType.Bitmap: return enPatternType.enPatternType_Bitmap;
                case PatternShapeType.Free: return enPatternType.enPatternType_Free;
                case PatternShapeType.Spot: return enPatternType.enPatternType_Spot;
                default: throw new System.ArgumentOutOfRangeException(nameof(patternShapeType), patternShapeType, null);
            }
        }

        #endregion Local Functions/Methods


        /// <summary>
        /// Minimal beam parameter that only holds a value, used to carry the beam type for the
        /// placeholder pattern.
        /// </summary>
        private sealed class DummyServerBeamType : ParameterDBBeamType
        {
            public DummyServerBeamType(enDBBeamType beamType)
            {
                this.Value = beamType;
            }

            /// <summary>
            /// This hides the base Value, so only code that sees this type reads this property, not
            /// code that goes through the base type.
            /// </summary>
            public new enDBBeamType Value { get; set; }

            /// <summary>
            /// Subscribing throws, because this holder never raises value changes; unsubscribing is
            /// silently allowed.
            /// </summary>
            public new event IParameterDBBeamTypeEvents_OnValueChangedEventHandler OnValueChanged
            {
                add { throw new System.NotSupportedException(); }
                remove { }
            }
        }
    }
}
