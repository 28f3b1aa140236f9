namespace Rendario.Applications.SAL.Patterning
{
	using System;

	using Rendario.Common.Metadata;
	using Rendario.Applications.SAL.Infrastructure;
	using Rendario.Common.Quantities;
	using Rendario.XT.Instrument.gen;
	using Rendario.XT.ViewServer.gen;
	using Rendario.XT.Common.gen;
	using Rendario.XT.Gui.gen;

	/// <summary>
	/// Represents a Rectangular Pattern shape
	/// </summary>
	internal class PatternRectangle : RectangularPattern, IPatternRectangle
	{
		private PatternFillStyle fillStyle = PatternFillStyle.VectorScan;

		/// <summary>
		/// Creates a new instance of the <see cref="PatternRectangle"/> class.
        /// </summary>
		/// <param name="patterningApplicationManager">The instance of the PatterningApplicationManager</param>
		/// <param name="beamType">The beam to use when patterning</param>
		/// <param name="patterningApplication">The name of the application to use when patterning</param>
		/// <param name="size">The size of the pattern</param>
		/// <param name="depth">The depth to pattern in meters</param>
		/// <param name="rotation">The rotation of the pattern</param>
		public PatternRectangle(PatterningApplicationManager patterningApplicationManager, BeamType beamType, IPatterningApplication patterningApplication, Size<Length> size, Length depth, Angle rotation)
			: base(patterningApplicationManager, beamType, patterningApplication, size, depth, rotation)
		{
		}

		/// <summary>
		/// Gets or sets the fill style of the rectangle
		/// </summary>
		public PatternFillStyle FillStyle
		{
			get { return fillStyle; }
			set { fillStyle = value; }
		}

		/// <summary>
		/// Creates a copy of this pattern
		/// </summary>
		/// <returns>The new copy of this pattern</returns>
		public override object Clone()
		{
			return this.MemberwiseClone();
		}

		/// <summary>
		/// Adds the given offset (x,y) to the current pattern
		/// </summary>
		/// <param name="x">The x offset</param>
		/// <param name="y">The y offset</param>
		public override void AddOffset(Length x, Length y)
		{
			// A rectangle is positioned only by its center, so an offset moves the center alone.
			centerLocation.X += x;
			centerLocation.Y += y;
		}

		/// <summary>
		/// Creates a server specific pattern from the current pattern
		/// </summary>
		/// <param name="serverPatternFactory">The pattern factory to use</param>
		/// <returns>The server pattern</returns>
		public override IPatternShapeEx CreateServerPattern(IPatternFactoryEx serverPatternFactory)
		{
			lock (this)
			{
				try
				{
					return serverPatternFactory.CreateRectangle();
				}
				catch (Exception ex)
				{
					throw new SALPatterningException("Could not create create server pattern", ex);
				}
			}
		}
		
		/// <summary>
		/// Updates the given server pattern from the current pattern before it is added to the server list
		/// </summary>
		/// <param name="serverPattern">The pattern to update</param>
		public override void UpdateServerPatternBeforeAddToServerList(IPatternShapeEx serverPattern)
		{
			SetServerPatternProperties((PatternRectangleEx)serverPattern, false);
		}

		/// <summary>
		/// Updates the given server pattern from the current pattern after it has been added to the server list
		/// </summary>
		/// <param name="serverPattern">The pattern to update</param>
		public override void UpdateServerPatternAfterAddToServerList(IPatternShapeEx serverPattern)
		{
			SetServerPatternProperties((PatternRectangleEx)serverPattern, true);
		}

		/// <summary>
		/// Validates the server version of this pattern
		/// </summary>
		/// <param name="serverPattern">The server pattern to validate</param>
		/// <param name="hfw">The current Horizontal Field Width (HFW)</param>
		public override void ValidateServerPattern(IPatternShapeEx serverPattern, Length hfw)
		{
			PatternRectangleEx serverRectangle = (PatternRectangleEx)serverPattern;
			
			// The backend currently only supports patterns with a depth > 0
			double depth = serverRectangle.Depth.Value;
			if (depth <= 0)
			{
				throw new SALPatterningException(String.Format("Pattern has an invalid depth of {0}", depth));
			}

			// Coordinates are centered on zero, so the field spans -HFW/2 to +HFW/2 on both axes.
			// With HFW 10, a width of 4 and CenterX 3, the edge 3+2=5 is just inside.
			double halfHfw = hfw / 2;
			double halfWidth = serverRectangle.Width.Value / 2;
			// The server's Length is the rectangle's height; it is set from size.Height.
			double halfHeight = serverRectangle.Length.Value / 2;

			if (serverRectangle.CenterX.Value + halfWidth > halfHfw ||
				serverRectangle.CenterX.Value - halfWidth < -halfHfw ||
				serverRectangle.CenterY.Value + halfHeight > halfHfw ||
				serverRectangle.CenterY.Value - halfHeight < -halfHfw)
			{
				throw new PatternOutsideFieldOfViewException(String.Format("Pattern is outside of field of view. HFW: {0} \n Pattern X: {1}  Y: {2}  Width: {3}  Height: {4}", hfw, serverRectangle.CenterX.Value, serverRectangle.CenterY.Value, serverRectangle.Width.Value, serverRectangle.Length.Value));
			}
		}

		/// <summary>
		/// Converts the current pattern to a string
		/// </summary>
		/// <returns>The string representation of the pattern</returns>
		public override string ToString()
		{
			return String.Format("Rectangle(x={0} y={1} w={2} h={3} d={4})", centerLocation.X, centerLocation.Y, size.Width, size.Height, depth);
		}

		/// <summary>
		/// Sets the patter properties on the server by setting each individual property
		/// </summary>
		/// <param name="serverPattern">The server pattern to update</param>
		/// <param name="updateAferAddToServerList">Boolean value indicating whether the pattern is to update after being added to the server list. If set to 
		/// false, the pattern has not yet been added to the patterning server list.</param>
		private void SetServerPatternProperties(PatternRectangleEx serverPattern, bool updateAferAddToServerList)
		{
			PatternApplication serverPatternApplication = null;
			if (this.PatterningApplication != null)
			{
				serverPatternApplication = this.PatterningApplicationManager.GetPatterningApplicationObject(this.PatterningApplication);
				if (serverPatternApplication == null)
				{
					throw new SALPatterningException("Patterning application is not supported");
				}
			}

			string attemptingToSetPropertyName = null;
			try
			{
				// skip server object reference validation if these properties are supported
				if ((serverPatternApplication != null) && (serverPatternApplication != serverPattern.Application))
				{
					attemptingToSetPropertyName = "Application";
					serverPattern.Application = serverPatternApplication;
				}

				// Just set the Beam parameter if it's different in order to avoid the "Change beams" dialog
				if (serverPattern.Beam.Value != BeamTypeHelper.GetPlatformBeamType(this.BeamType))
				{
					attemptingToSetPropertyName = "Beam";
					serverPattern.Beam.Value = BeamTypeHelper.GetPlatformBeamType(this.BeamType);
				}
				attemptingToSetPropertyName = "Width";
				serverPattern.Width.Value = size.Width;
				attemptingToSetPropertyName = "Length";
				serverPattern.Length.Value = size.Height;
				attemptingToSetPropertyName = "CenterX";
				serverPattern.CenterX.Value = centerLocation.X;
				attemptingToSetPropertyName = "CenterY";
				serverPattern.CenterY.Value = centerLocation.Y;
				attemptingToSetPropertyName = "FillStyle";
				serverPattern.FillStyle.Value = PatternFillStyleHelper.GetFillStyle(fillStyle);
				attemptingToSetPropertyName = "Rotation";
				serverPattern.Rotation.Value = this.GetFlippedRotation();

				attemptingToSetPropertyName = "VolumePerDose";
				// When no VolumePerDose is set, the server's current value is inverted and stored
				// on this object, so the next call reuses the stored value instead of reading the
				// server again.
				if (this.VolumePerDose == null)
				{
					this.VolumePerDose = new VolumeChargeDensity(1 / (serverPattern.VolumePerDose.Value));
				}

				// The stored value is inverted back and scaled by the application's correction
				// factor, or by 1 without an application. A correction factor of 1.2 therefore
				// sends 1.2 times the server's original value.
				serverPattern.VolumePerDose.Value = (double)(this.VolumePerDose.Invert() * (this.PatterningApplication != null ? this.PatterningApplication.CorrectionFactor : 1));

				attemptingToSetPropertyName = "unspecified IPatternShapeEx parameter";
				AssignPatternParameters(serverPattern);

				if (area != null)
				{
					attemptingToSetPropertyName = "Area";
					serverPattern.Area.Value = this.area.Value;
				}

				if (overlap.HasValue)
				{
					attemptingToSetPropertyName = "OverlapX";
					serverPattern.OverlapX.Value = overlap.Value.X.GetValue(PercentType.Relative);
					attemptingToSetPropertyName = "OverlapY";
					serverPattern.OverlapY.Value = overlap.Value.Y.GetValue(PercentType.Relative);
				}

				if (pitch.HasValue)
				{
					attemptingToSetPropertyName = "PitchX";
					serverPattern.PitchX.Value = pitch.Value.X;
					attemptingToSetPropertyName = "PitchY";
					serverPattern.PitchY.Value = pitch.Value.Y;
				}

				if (scanType.HasValue)
				{
					attemptingToSetPropertyName = "ScanType";
					serverPattern.ScanType.Value = ScanTypeHelper.GetRectangularScanType(scanType.Value);
				}

				if (scanDirection.HasValue)
				{
					attemptingToSetPropertyName = "ScanDirection";
					serverPattern.ScanDirection.Value = ScanDirectionHelper.GetServerRectangularScanDirection(scanDirection.Value);
				}

				// The after-add pass yields with a zero sleep before depth is written; the
				// before-add pass skips this.
				if (updateAferAddToServerList)
				{
					Sleeping.Sleep(0);
				}
				// Depth is written after area, overlap, pitch and scan settings, and dose, passes
				// and total time follow it, so this order is kept.
				attemptingToSetPropertyName = "Depth";
				serverPattern.Depth.Value = depth;
				if (this.dose != null)
				{
					IPatternShapeControlEx controlShape = serverPattern as IPatternShapeControlEx;
					if (controlShape != null)
					{
						attemptingToSetPropertyName = "Dose";
						controlShape.Dose.Value = PatternShape.ConvertDoseFromSALUnits(this.dose.Value);
					}
				}

				if (passes.HasValue)
				{
					attemptingToSetPropertyName = "PassCount";
					serverPattern.PassCount.Value = passes.Value;
				}

				if (totalTime != null)
				{
					attemptingToSetPropertyName = "TotalTime";
					serverPattern.TotalTime.Value = this.totalTime.Value;
				}
			}
			catch (Exception ex)
			{
				throw new SALPatterningException("Could not set pattern property, '" + attemptingToSetPropertyName + "', due to error: " + ex.Message, ex);
			}
		}

		string IPattern.GISNeedlePosition
		{
			get
			{
				return ((PatternShape)this).GISNeedlePosition;
			}
			set
			{
				((PatternShape)this).GISNeedlePosition = value;
			}
		}
	}
}
