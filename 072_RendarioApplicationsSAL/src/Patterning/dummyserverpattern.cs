using System;

using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using Rendario.XT.ViewServer.gen;

using IInteractionShape = Rendario.XT.Instrument.gen.IInteractionShape;
using IPattern = Rendario.XT.Instrument.gen.IPattern;
using IPatternBitmap = Rendario.XT.Instrument.gen.IPatternBitmap;
using ISeedPoint = Rendario.XT.Instrument.gen.ISeedPoint;

namespace Rendario.Applications.SAL.Patterning
{
	/// <summary>
	/// Dummy pattern that matches the specification of BackEnd Server in order to be able to use the pattern shaping tools for patterning without
	/// getting pattern shapes exchanged with ViewServer.
	/// </summary>
	public class DummyServerPattern : IPatternShapeEx
	{
		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="patternShapeType">Pattern shape type.</param>
		/// <param name="beamType">Beam type.</param>
		public DummyServerPattern(PatternShapeType patternShapeType, Common.Metadata.BeamType beamType)
		{
			// Stored once here; the server pattern type cannot change later through the
			// constructor path, only through the Type setter.
			Type = ConvertPatternType(patternShapeType);

			// The nested subclass is used so that Beam.Value can be written later by
			// AssignPatternParameters and SetServerPatternProperties on this dummy.
			Beam = new DummyServerBeamType(BeamTypeHelper.GetPlatformBeamType(beamType));
		}
		#endregion Constructors

		#region IPattern
		/// <summary>
		/// ID.
		/// </summary>
		/// <remarks>Dummy</remarks>
		public int ID { get; } = 0;

		/// <summary>
		/// Type.
		/// </summary>
		public enPatternType Type { get; set; }

		/// <summary>
		/// Beam.
		/// </summary>
		public ParameterDBBeamType Beam { get; set; }

		/// <summary>
		/// Dwell time.
		/// </summary>
		public ParameterFloat DwellTime { get; }

		/// <summary>
		/// Center x.
		/// </summary>
		public ParameterFloat CenterX { get; }

		/// <summary>
		/// Center y.
		/// </summary>
		public ParameterFloat CenterY { get; }

		/// <summary>
		/// Rotation.
		/// </summary>
		public ParameterFloat Rotation { get; }

		/// <summary>
		/// Gas type.
		/// </summary>
		public ParameterString GasType { get; }

		/// <summary>
		/// Defocus.
		/// </summary>
		public ParameterFloat Defocus { get; }

		/// <summary>
		/// Point count.
		/// </summary>
		public ParameterInteger PointCount { get; }

		/// <summary>
		/// Refresh time.
		/// </summary>
		public ParameterFloat RefreshTime { get; }

		/// <summary>
		/// Total beam time.
		/// </summary>
		public ParameterFloat TotalBeamTime { get; }

		/// <summary>
		/// Pass count.
		/// </summary>
		public ParameterInteger PassCount { get; }

		/// <summary>
		/// Loop time.
		/// </summary>
		public ParameterFloat LoopTime { get; }

		/// <summary>
		/// Total time.
		/// </summary>
		public ParameterFloat TotalTime { get; }

		/// <summary>
		/// Sequence.
		/// </summary>
		public ParameterInteger Sequence { get; }

		/// <summary>
		/// Enable.
		/// </summary>
		public ParameterBoolean Enable { get; }

		/// <summary>
		/// State.
		/// </summary>
		public enPatternState State { get; }
		#endregion IPattern

		#region IPatternShape
		/// <summary>
		/// Blur.
		/// </summary>
		public ParameterFloat Blur { get; }

		/// <summary>
		/// Interaction diameter.
		/// </summary>
		public ParameterFloat InteractionDiameter { get; }

		/// <summary>
		/// Total diameter.
		/// </summary>
		public ParameterFloat TotalDiameter { get; }

		/// <summary>
		/// Volume per dose.
		/// </summary>
		public ParameterFloat VolumePerDose { get; }

		/// <summary>
		/// Saturation sputter rate.
		/// </summary>
		public ParameterFloat SaturationSputterRate { get; }

		/// <summary>
		/// Depth.
		/// </summary>
		public ParameterFloat Depth { get; }

		/// <summary>
		/// Total volume/sputter rate.
		/// </summary>
		public ParameterFloat TotalVolumeSputterRate { get; }

		/// <summary>
		/// Saturation current density.
		/// </summary>
		public ParameterFloat SaturationCurrentDensity { get; }

		/// <summary>
		/// Maximum dose per area.
		/// </summary>
		public ParameterFloat MaximumDosePerArea { get; }

		/// <summary>
		/// Volume etch rate.
		/// </summary>
		public ParameterFloat VolumeEtchRate { get; }

		/// <summary>
		/// Volume gas assisted rate.
		/// </summary>
		public ParameterFloat VolumeGasAssistedRate { get; }

		/// <summary>
		/// Volume dose limited rate.
		/// </summary>
		public ParameterFloat VolumeDoseLimitedRate { get; }

		/// <summary>
		/// Total linear sputter rate.
		/// </summary>
		public ParameterFloat TotalLinearSputterRate { get; }

		/// <summary>
		/// Total beam area.
		/// </summary>
		public ParameterFloat TotalBeamArea { get; }

		/// <summary>
		/// Depth per pass.
		/// </summary>
		public ParameterFloat DepthPerPass { get; }
		#endregion IPatternShape

		#region IPatternShapeEx
		/// <summary>
		/// Application.
		/// </summary>
		public PatternApplication Application { get; set; }

		/// <summary>
		/// Relative interaction diameter.
		/// </summary>
		public ParameterFloat RelativeInteractionDiameter { get; }

		/// <summary>
		/// Minimum bean current.
		/// </summary>
		public double MinimumBeamCurrent { get; } = 0;

		/// <summary>
		/// Maximum HFW.
		/// </summary>
		public double MaximumHFW { get; } = 0;

		/// <summary>
		/// Clone.
		/// </summary>
		/// <returns>IPatternShape.</returns>
		/// <exception cref="NotImplementedException">Not implemented exception.</exception>
		public IPatternShape Clone()
		{
			// Callers that clone server patterns must not pass this dummy; the call always throws.
			throw new NotImplementedException();
		}
		#endregion IPatternShapeEx

		/// <summary>
		/// Convert pattern shape type to platform pattern type.
		/// </summary>
		/// <param name="patternShapeType">Pattern shape type.</param>
		/// <returns>Platform pattern type.</returns>
		public static enPatternType ConvertPatternType(PatternShapeType patternShapeType)
		{
			// Only these eight shape types map to a server pattern type; any other value,
			// including one added to PatternShapeType later, throws instead of falling back to a
			// default.
			switch (patternShapeType)
			{
				case PatternShapeType.Bitmap:
					return enPatternType.Bitmap;
				case PatternShapeType.Line:
					return enPatternType.Line;
				case PatternShapeType.PatternGroup:
					return enPatternType.PatternGroup;
				case PatternShapeType.RasterLine:
					return enPatternType.RasterLine;
				case PatternShapeType.Rectangle:
					return enPatternType.Rectangle;
				case PatternShapeType.RedepositionSpaceMap:
					return enPatternType.RedepositionSpaceMap;
				case PatternShapeType.StreamFileList:
					return enPatternType.StreamFileList;
				case PatternShapeType.VectorCell:
					return enPatternType.VectorCell;
				default:
					// The offending value is carried in the exception so the caller can see which
					// shape type had no mapping.
					throw new ArgumentOutOfRangeException(nameof(patternShapeType), patternShapeType, null);
			}
		}

		/// <summary>
		/// Dummy server data beam type.
		/// </summary>
		/// <remarks>/!\ Need to add this class because it overrides 'Value' to allow set & get operations ('get' is sealed in parent class).</remarks>
		private sealed class DummyServerBeamType : ParameterDBBeamType
		{
			#region Constructors
			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="beamType">Beam type.</param>
			public DummyServerBeamType(enDBBeamType beamType)
			{
				// Assigns the hiding property declared below, not the base Value, so later reads
				// through this type return what was set here.
				Value = beamType;
			}
			#endregion Constructors

			#region IParameterDBBeamType
			/// <summary>
			/// Value.
			/// </summary>
			public new enDBBeamType Value { get; set; }

			/// <summary>
			/// On value changed.
			/// </summary>
			public new event IParameterDBBeamTypeEvents_OnValueChangedEventHandler OnValueChanged
			{
				// Subscribing always throws because this dummy never raises value-change
				// notifications; unsubscribing is a no-op so teardown code that removes handlers
				// does not fail.
				add { throw new NotSupportedException(); }
				// ReSharper disable once ValueParameterNotUsed
				remove
				{
					// ignored
				}
			}

			/// <summary>
			/// The dummy's beam parameter is read and written by the pattern shaping tools only, under the
			/// pattern's own name for it.
			/// </summary>
			public enAccessType GetAccess() { return enAccessType.eatRW; }

			public string GetName() { return "Beam"; }

			public new enParameterType GetType() { return default(enParameterType); }
			#endregion IParameterDBBeamType
		}
	}
}
