/*
 * A client-side line pattern holds start and end points, depth and optional milling parameters,
 * and copies them onto a platform line shape. PatterningServerList.Add calls CreateServerPattern,
 * then UpdateServerPatternBeforeAddToServerList, adds the shape to the platform list, then calls
 * UpdateServerPatternAfterAddToServerList and optionally ValidateServerPattern. Both update calls
 * run the same property copy, and only the second pauses before writing depth. Optional parameters
 * left null are not written, so the platform shape keeps its own value for them.
 */
using System;

using common = Rendario.Applications.SAL.PatterningInternal.Common;
using Exp = DCCStatusEXLib;
using Ex = SDBPATTERNEXLIBLib;
using EnExp = DCCEnumsExLib;

using AppsServer = SDBAPPSSERVERLibEx;
using AppsExp = SDBAPPSSERVICESEXLib;
using Rendario.Common.Quantities;
using Rendario.Common.Metadata;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Patterning
{
	class PatternLine: PatternShape, IPatternLine
	{
		private Point<Length> startPosition;
		private Point<Length> endPosition;
		private Length depth;
		/// <summary>
		/// Optional parameters; null means not set, and SetServerPatternProperties skips each one
		/// that is null.
		/// </summary>
		protected Length lenght = null;
		protected Percent overlap = null;
		protected Length pitch = null;
		protected Percent relativeInteractionDiameter = null;

		public Percent Overlap
		{
			get { return overlap; }
			set { overlap = value; }
		}
		public Length Pitch
		{
			get { return pitch; }
			set { pitch = value; }
		}

		public Length Lenght
		{
			get { return lenght; }
			set { lenght = value; }
		}

		public Percent RelativeInteractionDiameter
		{

			get { return relativeInteractionDiameter; }
			set { relativeInteractionDiameter = value; }
		}

		public Point<Length> StartPosition
		{
			get { return startPosition; }
			set { startPosition = value; }
		}

		public Point<Length> EndPosition
		{
			get { return endPosition; }
			set { endPosition = value; }
		}

		public Length Depth
		{
			get { return depth; }
			set { depth = value; }
		}

		public PatternLine(PatterningApplicationManager patterningApplicationManager, BeamType beamType, IPatterningApplication patterningApplication, Point<Length> startPosition, Point<Length> endPosition, Length depth)
			: base(patterningApplicationManager, beamType, patterningApplication)
		{
			this.startPosition = startPosition;
			this.endPosition = endPosition;
			this.depth = depth;
		}

		/// <summary>
		/// Only creates an empty platform line, and the update methods write coordinates and other
		/// properties later. A factory failure is rethrown as SALPatterningException with the
		/// original as inner exception.
		/// </summary>
		public override Ex.IPatternShapeEx CreateServerPattern(Ex.IPatternFactoryEx serverPatternFactory)
		{
			lock (this)
			{
				try
				{
					return serverPatternFactory.CreateLine();
				}
				catch (Exception ex)
				{
					throw new SALPatterningException("Could not create create server pattern", ex);
				}
			}
		}

		/// <summary>
		/// MemberwiseClone makes a shallow copy, so reference-type fields of the clone refer to the
		/// same objects as this instance.
		/// </summary>
		public override object Clone()
		{
			return MemberwiseClone();
		}

		/// <summary>
		/// Shifts both end points by the same amount, so the line keeps its length and direction;
		/// an offset of (2, -1) moves (0, 0)-(5, 0) to (2, -1)-(7, -1).
		/// </summary>
		public override void AddOffset(Length x, Length y)
		{
			startPosition.X += x;
			startPosition.Y += y;

			endPosition.X += x;
			endPosition.Y += y;
		}

		public override void UpdateServerPatternBeforeAddToServerList(Ex.IPatternShapeEx serverPattern)
		{
			SetServerPatternProperties((Ex.PatternLineEx)serverPattern, false);
		}

		public override void UpdateServerPatternAfterAddToServerList(Ex.IPatternShapeEx serverPattern)
		{
			SetServerPatternProperties((Ex.PatternLineEx)serverPattern, true);
		}

		/// <summary>
		/// Checks the values read back from the platform shape, not the client fields. Depth is
		/// checked first, so a shape with both a non-positive depth and an out-of-field point
		/// reports only the depth. Each coordinate must lie within half the field width either side
		/// of zero: with hfw 100 µm the range is -50 to 50 µm, and an EndX of 60 µm throws
		/// PatternOutsideFieldOfViewException.
		/// </summary>
		public override void ValidateServerPattern(Ex.IPatternShapeEx serverPattern, Length hfw)
		{
			Ex.PatternLineEx serverPatternLine = (Ex.PatternLineEx)serverPattern;

			double serverPatternDepth = serverPatternLine.Depth.Value;
			if (serverPatternDepth <= 0)
			{
				throw new SALPatterningException(string.Format("Pattern has an invalid depth of {0}", serverPatternDepth));
			}

			if (serverPatternLine.StartX.Value > (Quantity)(hfw / 2.0)
				|| serverPatternLine.StartX.Value < -(Quantity)(hfw / 2.0)
				|| serverPatternLine.StartY.Value > (Quantity)(hfw / 2.0)
				|| serverPatternLine.StartY.Value < -(Quantity)(hfw / 2.0)
				|| serverPatternLine.EndX.Value > (Quantity)(hfw / 2.0)
				|| serverPatternLine.EndX.Value < -(Quantity)(hfw / 2.0)
				|| serverPatternLine.EndY.Value > (Quantity)(hfw / 2.0)
				|| serverPatternLine.EndY.Value < -(Quantity)(hfw / 2.0))
			{
				throw new PatternOutsideFieldOfViewException(string.Format(
						"Pattern is outside of Fov: {0} \n Pattern StartX: {1}  StartY: {2}  EndX: {3}  EndY: {4}",
						hfw,
						serverPatternLine.StartX.Value,
						serverPatternLine.StartY.Value,
						serverPatternLine.EndX.Value,
						serverPatternLine.EndY.Value));
			}

		}

		public override string ToString()
		{
			return $"Line(x0={startPosition.X} y0={startPosition.Y} x1={endPosition.X} y1={endPosition.Y} d={depth})";
		}

		/// <summary>
		/// Records each property name just before writing it, so when a write throws, the wrapping
		/// SALPatterningException names the property that failed. A patterning application that the
		/// manager cannot map to a platform object is rejected before any property is touched.
		/// </summary>
		private void SetServerPatternProperties(Ex.IPatternLineEx serverPattern, bool updateAferAddToServerList)
		{
			Ex.PatternApplication serverPatterningApplication = null;

			if (PatterningApplication != null)
			{
				serverPatterningApplication = PatterningApplicationManager.GetPatterningApplicationObject(PatterningApplication);

				if (serverPatterningApplication == null)
				{
					throw new SALPatterningException("Patterning application is not supported");
				}
			}

			string exceptionUpdateFieldNameTrace = null;

			try
			{
				// the order of following assignment matter
				if (serverPatterningApplication != null
					&& (object)serverPatterningApplication != (object)serverPattern.Application)
				{
					exceptionUpdateFieldNameTrace = nameof(serverPattern.Application);
					serverPattern.Application = serverPatterningApplication;
				}

				// Beam is written only when it differs from the platform value for this pattern's
				// beam type.
				if (serverPattern.Beam.Value != BeamTypeHelper.GetPlatformBeamType(BeamType))
				{
					exceptionUpdateFieldNameTrace = nameof(serverPattern.Beam);
					serverPattern.Beam.Value = BeamTypeHelper.GetPlatformBeamType(BeamType);
				}

				exceptionUpdateFieldNameTrace = nameof(serverPattern.StartX);
				serverPattern.StartX.Value = startPosition.X;

				exceptionUpdateFieldNameTrace = nameof(serverPattern.StartY);
				serverPattern.StartY.Value = startPosition.Y;

				exceptionUpdateFieldNameTrace = nameof(serverPattern.EndX);
				serverPattern.EndX.Value = endPosition.X;

				exceptionUpdateFieldNameTrace = nameof(serverPattern.EndY);
				serverPattern.EndY.Value = endPosition.Y;
				
				if (rotation != null)
				{
					exceptionUpdateFieldNameTrace = nameof(serverPattern.Rotation);
					// Skipped when rotation is null; otherwise the value from GetFlippedRotation
					// is written, not the raw field.
					serverPattern.Rotation.Value = GetFlippedRotation();
				}

				exceptionUpdateFieldNameTrace = "unspecified IPatternShapeEx parameter";
				// Parameters assigned by the base class have no individual name here, so any
				// failure inside this call is reported under this generic label.
				AssignPatternParameters(serverPattern);

				if (relativeInteractionDiameter != null)
				{
					exceptionUpdateFieldNameTrace = nameof(serverPattern.RelativeInteractionDiameter);
					serverPattern.RelativeInteractionDiameter.Value = relativeInteractionDiameter.Value;
				}

				if (overlap != null)
				{
					exceptionUpdateFieldNameTrace = nameof(serverPattern.Overlap);
					// Overlap is passed to the platform as a fraction, not as a percent value.
					serverPattern.Overlap.Value = overlap.GetValue(PercentType.Fraction);
				}

				if (pitch != null)
				{
					exceptionUpdateFieldNameTrace = nameof(serverPattern.Pitch);
					serverPattern.Pitch.Value = pitch;
				}

				if (lenght != null)
				{
					exceptionUpdateFieldNameTrace = nameof(serverPattern.Length);
					serverPattern.Length.Value = lenght.Value;
				}

				if (updateAferAddToServerList)
				{
					Sleeping.Sleep(0); // sleeping between setting the x/y coordinates and the depth seems essential unexplainably...otherwise the XT returns error code: 1000h (saying that the needle position must be turned off during the patterning)
				}
				
				exceptionUpdateFieldNameTrace = nameof(serverPattern.Depth);
				// Depth is always written, unlike the optional parameters around it.
				serverPattern.Depth.Value = depth;

				// Dose is written only when it is set and the platform shape also implements the
				// control interface; otherwise it is skipped without error.
				if (dose != null && serverPattern is Ex.IPatternShapeControlEx)
				{
					exceptionUpdateFieldNameTrace = "Dose";
					((Ex.IPatternShapeControlEx)serverPattern).Dose.Value = ConvertDoseFromSALUnits(dose.Value);
				}

				if (passes != null)
				{
					exceptionUpdateFieldNameTrace = nameof(serverPattern.PassCount);
					serverPattern.PassCount.Value = passes.Value;
				}

				if (totalTime != null)
				{
					exceptionUpdateFieldNameTrace = nameof(serverPattern.TotalTime);
					serverPattern.TotalTime.Value = totalTime.Value;
				}
			}
			catch (Exception ex)
			{
				throw new SALPatterningException("Could not set pattern property, '" + exceptionUpdateFieldNameTrace + "', due to error: " + ex.Message, ex);
			}
		}

		/// <summary>
		/// Explicit IPattern implementation that forwards reads and writes to the base class
		/// property.
		/// </summary>
		string IPattern.GISNeedlePosition { get => base.GISNeedlePosition; set => base.GISNeedlePosition = value; }
    }
}
