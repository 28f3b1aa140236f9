using System;
using System.IO;
using System.Runtime.InteropServices;

using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using Rendario.XT.ViewServer.gen;

namespace Rendario.Applications.SAL.Patterning
{
	/// <summary>
	/// Bitmap pattern configuration
	/// </summary>
	internal class PatternBitmap : RectangularPattern, IPatternBitmap, IEndpointDetectionPattern
	{
		#region Private fields
		private string filename;

		private bool? fixedAspectRatio;
		#endregion Private fields

		#region IEndpointDetectionPattern
		/// <summary>
		/// FixedAspectRatio
		/// </summary>
		public bool? FixedAspectRatio
		{
			get => fixedAspectRatio;
			set => fixedAspectRatio = value;
		}
		#endregion IEndpointDetectionPattern

		#region Class constructors
		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="patterningApplicationManager">Patterning application manager</param>
		/// <param name="filename">Pattern bitmap filename</param>
		/// <param name="size">width/height of the rectangular pattern</param>
		/// <param name="rotation">Rotation as an Angle object in radians</param>
		/// <param name="beamType">BeamType</param>
		/// <param name="patterningApplication">Patterning application</param>
		public PatternBitmap(PatterningApplicationManager patterningApplicationManager, BeamType beamType, IPatterningApplication patterningApplication,
			string filename, Size<Length> size, Angle rotation)
			: base(patterningApplicationManager, beamType, patterningApplication, size, new Length(0), rotation)
		{
			this.filename = filename;
		}
		#endregion Class constructors

		#region Public Properties
		/// <summary>
		/// Filename
		/// </summary>
		public string Filename
		{
			get => filename;
			set => filename = value;
		}
		#endregion Public Properties

		#region Class Methods
		#region Pattern
		/// <summary>
		/// Cloning a pattern
		/// </summary>
		/// <returns>pattern clone</returns>
		public override object Clone()
		{
			// Shallow copy: the clone shares every reference-typed field, such as the center
			// location and size objects, with the original.
			return MemberwiseClone();
		}

		/// <summary>
		/// Modifies the coordinates of the pattern.
		/// </summary>
		/// <param name="x">X offset</param>
		/// <param name="y">Y offset</param>
		public override void AddOffset(Length x, Length y)
		{
			// Moves only the center; size, rotation and file stay as they are.
			centerLocation.X += x;
			centerLocation.Y += y;
		}
		#endregion Pattern

		#region IPattern
		/// <summary>
		/// Create server pattern object
		/// </summary>
		/// <param name="serverPatternFactory">Server pattern factory object</param>
		/// <returns>Server pattern object</returns>
		public override IPatternShapeEx CreateServerPattern(IPatternFactoryEx serverPatternFactory)
		{
			// Locks on the instance, so concurrent creation requests for the same pattern are
			// serialized.
			lock (this)
			{
				try
				{
					return serverPatternFactory.CreateBitmap();
				}
				catch (Exception e)
				{
					throw new SALPatterningException("Could not create create server pattern", e);
				}
			}
		}

		/// <summary>
		/// Update server pattern prior to adding it to the list of server patterns.
		/// </summary>
		/// <param name="serverPattern">Server pattern object</param>
		public override void UpdateServerPatternBeforeAddToServerList(IPatternShapeEx serverPattern)
		{
			// Casts hard to PatternBitmapEx; passing any other server pattern type throws
			// InvalidCastException.
			SetServerPatternProperties((PatternBitmapEx)serverPattern, false);
		}

		/// <summary>
		/// Update server pattern after adding it to the list of server patterns. Only update a server pattern's
		/// properties that require the pattern to be a part of a list of patterns in the Beam Viewer.
		/// </summary>
		/// <param name="serverPattern">Server pattern object</param>
		public override void UpdateServerPatternAfterAddToServerList(IPatternShapeEx serverPattern)
		{
			SetServerPatternProperties((PatternBitmapEx)serverPattern, true);
		}

		/// <summary>
		/// Does extra validation on server pattern and throws an exception if it's invalid.
		/// </summary>
		/// <param name="serverPattern">Server pattern object</param>
		/// <param name="hfw">The current horizontal field width at magnification 1.0</param>
		public override void ValidateServerPattern(IPatternShapeEx serverPattern, Length hfw)
		{
			var bitmapPattern = (PatternBitmapEx)serverPattern;

			// The depth is read from the server pattern, so this validates the value last pushed
			// to the server, not the local field.
			var depth = bitmapPattern.Depth.Value;
			if (depth <= 0)
			{
				throw new SALPatterningException($"Pattern has an invalid depth of {depth}");
			}

			// The file name is written to the server before the existence check, so the server
			// holds it even when validation then fails.
			bitmapPattern.FileName.Value = filename;
			if (!File.Exists(filename))
			{
				throw new SALPatterningException($"File '{filename}' does not exist.");
			}
		}
		#endregion IPattern

		#region Object overrides
		/// <summary>
		/// Convert this class to a string.
		/// </summary>
		/// <returns>String representation of the pattern bitmap.</returns>
		public override string ToString()
		{
			// Reports "Rectangle" even though this is a bitmap pattern; code that parses this text
			// should not rely on the label.
			return $"Rectangle(x={CenterLocation.X} y={CenterLocation.Y} filename={filename} rotation={rotation})";
		}
		#endregion Object overrides
		#endregion Public methods

		#region Private methods
		/// <summary>
		/// Set the server pattern bitmap's parameters.
		/// </summary>
		/// <param name="serverPattern">Server pattern bitmap</param>
		/// <param name="updateAferAddToServerList">Flag indicating whether property changes that can be made before the pattern has been added to the server list of patterns should be made</param>
		private void SetServerPatternProperties(PatternBitmapEx serverPattern, bool updateAferAddToServerList)
		{
			PatternApplication patternApp = null;
			if (PatterningApplication != null)
			{
				// A set application that cannot be resolved to a server object is an error here,
				// not a silent skip.
				patternApp = PatterningApplicationManager.GetPatterningApplicationObject(PatterningApplication);
				if (patternApp == null)
				{
					throw new SALPatterningException("Patterning application is not supported");
				}
			}

			// Updated before each server write so that a failure names the property that was being
			// set.
			string propertyName = null;

			try
			{
				if (patternApp != null && patternApp != serverPattern.Application)
				{
					propertyName = "Application";
					serverPattern.Application = patternApp;
				}

				if (serverPattern.Beam.Value != BeamTypeHelper.GetPlatformBeamType(BeamType))
				{
					propertyName = "Beam";
					serverPattern.Beam.Value = BeamTypeHelper.GetPlatformBeamType(BeamType);
				}

				propertyName = "Width";
				serverPattern.Width.Value = (double)size.Width;
				propertyName = "Length";
				serverPattern.Length.Value = (double)size.Height;
				propertyName = "FileName";
				serverPattern.FileName.Value = filename;
				propertyName = "CenterX";
				serverPattern.CenterX.Value = (double)CenterLocation.X;
				propertyName = "CenterY";
				serverPattern.CenterY.Value = (double)CenterLocation.Y;
				propertyName = "Rotation";
				serverPattern.Rotation.Value = GetFlippedRotation();
				// AssignPatternParameters writes several properties, so a failure inside it cannot
				// be tied to a single name.
				propertyName = "unspecified IPatternShapeEx parameter";
				AssignPatternParameters(serverPattern);

				if (area != null)
				{
					propertyName = "Area";
					serverPattern.Area.Value = area.Value;
				}

				if (overlap != null)
				{
					propertyName = "OverlapX";
					// Overlap is sent in the Normal percent representation.
					serverPattern.OverlapX.Value = overlap.Value.X.GetValue(PercentType.Normal);
					propertyName = "OverlapY";
					serverPattern.OverlapY.Value = overlap.Value.Y.GetValue(PercentType.Normal);
				}

				if (pitch != null)
				{
					propertyName = "PitchX";
					serverPattern.PitchX.Value = (double)pitch.Value.X;
					propertyName = "PitchY";
					serverPattern.PitchY.Value = (double)pitch.Value.Y;
				}

				if (scanType != null)
				{
					propertyName = "ScanType";
					serverPattern.ScanType.Value = ScanTypeHelper.GetRectangularScanType(scanType.Value);
				}

				if (scanDirection != null)
				{
					propertyName = "ScanDirection";
					serverPattern.ScanDirection.Value = ScanDirectionHelper.GetServerRectangularScanDirection(scanDirection.Value);
				}

				if (fixedAspectRatio.HasValue)
				{
					propertyName = "FixedAspect";
					serverPattern.FixedAspect.Value = fixedAspectRatio.Value;
				}

				// Pauses only on the after-add pass, before Depth and the properties that follow
				// it are written.
				if (updateAferAddToServerList)
				{
					Sleeping.Sleep(0, 266, nameof(SetServerPatternProperties));
				}

				// Depth is always written, whether or not it was set; ValidateServerPattern
				// rejects values of zero or below.
				propertyName = "Depth";
				serverPattern.Depth.Value = (double)depth;

				if (dose != null && serverPattern is IPatternShapeControlEx controlPattern)
				{
					propertyName = "Dose";
					// Dose needs a control-capable server pattern and is converted from SAL units;
					// for other server patterns it is skipped.
					controlPattern.Dose.Value = PatternShape.ConvertDoseFromSALUnits(dose.Value);
				}

				if (passes.HasValue)
				{
					propertyName = "PassCount";
					serverPattern.PassCount.Value = passes.Value;
				}

				if (totalTime != null)
				{
					propertyName = "TotalTime";
					serverPattern.TotalTime.Value = totalTime.Value;
				}
			}
			catch (COMException e)
			{
				// Server errors are logged and rethrown with a readable message based on the
				// HRESULT; any other failure is wrapped below with its own message instead.
				var Exception = TranslateServerExceptionToErrorMessages(e, propertyName);
				SalLogger.LogException(Exception, "");
				throw Exception;
			}
			catch (Exception e)
			{
				throw new SALPatterningException($"Could not set pattern property, '{propertyName}', due to error: " + e.Message, e);
			}
		}
		#endregion Private methods

		#region IPatternBitmap
		/// <summary>
		/// Not used, here for backward compatiblity.
		/// </summary>
		string IPattern.GISNeedlePosition
		{
			// Explicit implementation that forwards to the public GISNeedlePosition property, so
			// both access paths read and write the same value.
			get => GISNeedlePosition;
			set => GISNeedlePosition = value;
		}
		#endregion IPatternBitmap
	}
}
