namespace Rendario.Applications.SAL.Patterning
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;

	using Rendario.Common.Metadata;
	using Rendario.Common.Quantities;
	using Rendario.XT.ViewServer.gen;
	using Rendario.XT.Common.gen;
	using Rendario.XT.Instrument.gen;
	using Rendario.Applications.SAL.Infrastructure;
	using Rendario.Applications.SAL.Alignments;
	using Rendario.Applications.SAL.Beams;

	/// <summary>
	/// Represents a Polygon Pattern shape
	/// </summary>
	internal class PatternPolygon : PatternShape, IPatternPolygon
	{
		private IList<Point<Length>> points;
		private Length depth;
		protected Area area = null;

		protected Point<Percent>? overlap;
		protected Point<Length>? pitch = null;
		private PolygonScanType? scanType = null;
		private RectangularScanDirection? scanDirection = null;
		private Point<Length>? cutEdgeOffset = null;

		/// <summary>
		/// Creates a new instance of the <see cref="PatternPolygon"/> class.
		/// </summary>
		/// <param name="beamType">The beam to use when patterning</param>
		/// <param name="patterningApplication">The name of the application to use when patterning</param>
		/// <param name="points">The list of points that make up this polygon</param>
		/// <param name="depth">The depth to pattern in meters</param>
		/// <param name="rotation">The rotation of the pattern</param>
		public PatternPolygon(PatterningApplicationManager patterningApplicationManager, BeamType beamType, IPatterningApplication patterningApplication, IList<Point<Length>> points, Length depth, Angle rotation)
			: base(patterningApplicationManager, beamType, patterningApplication)
		{
			// A polygon needs at least three vertices. The count is checked only here; assigning
			// Points later bypasses this check.
			if (points.Count < 3)
			{
				throw new SALPatterningException("Number of polygon points < 3");
			}

			this.depth = depth;
			this.points = points;
			this.rotation = rotation;
			CutEdgeAngle = null; // Default value null, rotation will not effect offset calculation.
		}
		/// <summary>
		/// Assigns parameters that are server version specific
		/// </summary>
		/// <param name="serverPattern">The server pattern to operate on</param>
		private void AssignPatternParametersServerSpecific(IPatternShapeEx serverPattern)
		{
		}

		/// <summary>
		/// Gets or sets a flag that determines whether or not the cut-edge offsets will be applied to the
		/// actual pattern location
		/// </summary>
		public bool EnableCutEdgeOffsets
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the angle for the cut-edge offset adjustments
		/// </summary>
		public Angle CutEdgeAngle
		{
			get; set;
		}
		
		/// <summary>
		/// Gets or sets the scan type (Boustrophedon or Serpentine)
		/// </summary>
		public PolygonScanType? ScanType
		{
			get { return scanType; }
			set { scanType = value; }
		}

		/// <summary>
		/// Gets or sets the points that make up the polygon
		/// </summary>
		public IList<Point<Length>> Points
		{
			get { return points; }
			set { points = value; }
		}

		/// <summary>
		/// Gets or sets depth of the pattern in meters
		/// </summary>
		public Length Depth
		{
			get { return depth; }
			set { depth = value; }
		}

		/// <summary>
		/// Gets or sets the area of the pattern
		/// </summary>
		public Area Area
		{
			get { return area; }
			set { area = value; }
		}

		/// <summary>
		/// Gets or sets the overlap of the pattern clouds
		/// </summary>
		public Point<Percent>? Overlap
		{
			get { return overlap; }
			set { overlap = value; }
		}

		/// <summary>
		/// Gets or sets the pitch of the pattern clouds
		/// </summary>
		public Point<Length>? Pitch
		{
			get { return pitch; }
			set { pitch = value; }
		}

		/// <summary>
		/// Gets or sets the center of the pattern in SEM coordinates
		/// </summary>
		public Point<Length>? CenterLocation
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the scan direction of the polygon pattern.
		/// </summary>
		public RectangularScanDirection? ScanDirection
		{
			get { return scanDirection; }
			set { scanDirection = value; }
		}

		#region Microexpansion Backward Compatibility

		/// <summary>
		/// Microexpansion Backward Compatibility
		/// </summary>
		public bool? CrossSectionMill
		{
			get;
			set;
		}

		/// <summary>
		/// Microexpansion Backward Compatibility
		/// </summary>
		public int? MultiScanPassCount
		{
			get;
			set;
		}

		/// <summary>
		/// Microexpansion Backward Compatibility
		/// </summary>
		public double? ScanRatio
		{
			get;
			set;
		}

		/// <summary>
		/// Microexpansion Backward Compatibility
		/// </summary>
		public double? LastLineMultiplier
		{
			get;
			set;
		}

		#endregion

		/// <summary>
		/// Creates a copy of this pattern
		/// </summary>
		/// <returns>The new copy of this pattern</returns>
		public override object Clone()
		{
			// The points list is copied so offsets applied to a clone do not move the original.
			PatternPolygon clone = (PatternPolygon)this.MemberwiseClone();
			clone.points = new List<Point<Length>>(points);
			return clone;
		}
	
		/// <summary>
		/// Adds the given offset (x,y) to the current pattern
		/// </summary>
		/// <param name="x">The x offset</param>
		/// <param name="y">The y offset</param>
		public override void AddOffset(Length x, Length y)
		{
			for (int index = 0; index < points.Count; ++index)
			{
				points[index] = new Point<Length>(points[index].X + x, points[index].Y + y);
			}
		}

		/// <summary>
		/// Creates a server specific pattern from the current pattern
		/// </summary>
		/// <param name="serverPatternFactory">The pattern factroy to use</param>
		/// <returns>The server pattern</returns>
		public override IPatternShapeEx CreateServerPattern(IPatternFactoryEx serverPatternFactory)
		{
			lock (this)
			{
				try
				{
					return serverPatternFactory.CreatePolygon();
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
			PatternPolygonEx serverPolygon = (PatternPolygonEx)serverPattern;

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
				if (serverPatternApplication != null)
				{
					attemptingToSetPropertyName = "Application";
					serverPolygon.Application = serverPatternApplication;
				}
			}
			catch (Exception ex)
			{
				throw new SALPatterningException("Could not set pattern property, '" + attemptingToSetPropertyName + "', due to error: " + ex.Message, ex);
			}


			// apply cut-edge offsets to the pattern coordinates
			cutEdgeOffset = null;
			if (EnableCutEdgeOffsets)
			{
				var microscope = Microscope.GetMicroscopeInterface();
				IAlignments alignments = ((IMicroscopeAlignments)microscope).Alignments;

				// get the calibration (if available)
				if (alignments != null && CutEdgeAngle != null && alignments.CutEdgeCalibration.IsAvailable)
				{
					// get the angle offset between the calibration angle and the pattern angle
					Angle angleOffset = CutEdgeAngle - microscope.Beams.IonBeam.ScanRotation.TargetValue;

					// get the currnet beam current
					Current beamCurrent = microscope.Beams.IonBeam.BeamCurrent.TargetValue;

					// Get the current high voltage
					Voltage voltage = microscope.Beams.IonBeam.HighVoltage.TargetValue;

					// get the aperture
					int apertureIndex = microscope.Beams.IonBeam.Apertures.GetApertureIndexByBeamCurrent(beamCurrent);

					// get the calibrated offset of the cut-edge based on the angle and the beam current
					var offset = alignments.CutEdgeCalibration.GetCutEdgeCalibrationOffset(voltage, apertureIndex, angleOffset);

					// only apply calibration if one was determined
					if (offset != Point<Length>.Empty)
					{
						SalLogger.Log(string.Format("Applying cut-edge offset to mill pattern: ({0},{1})", offset.X, offset.Y));

						// (rotate the offset by the cut-edge angle)
						Length targetOffsetX = offset.Y * Math.Sin(CutEdgeAngle) + offset.X * Math.Cos(CutEdgeAngle);
						Length targetOffsetY = offset.Y * Math.Cos(CutEdgeAngle) - offset.X * Math.Sin(CutEdgeAngle);

						/* MTP-6884: the offset is kept separately and added to the points as they are sent,
						 * whether a center point or raw points are used */
						cutEdgeOffset = new Point<Length>(targetOffsetX, targetOffsetY);
					}
					else
					{
						SalLogger.Log("No cut-edge offset was found");
					}
				}
			}
		}

		/// <summary>
		/// Updates the given server pattern from the current pattern after it has been added to the server list
		/// </summary>
		/// <param name="serverPattern">The pattern to update</param>
		public override void UpdateServerPatternAfterAddToServerList(IPatternShapeEx serverPattern)
		{
			PatternPolygonEx serverPolygon = (PatternPolygonEx)serverPattern;

			string attemptingToSetPropertyName = null;
			try
			{
				// Just set the Beam parameter if it's different in order to avoid the "Change beams" dialog
				if (serverPattern.Beam.Value != BeamTypeHelper.GetPlatformBeamType(this.BeamType))
				{
					attemptingToSetPropertyName = "Beam";
					serverPattern.Beam.Value = BeamTypeHelper.GetPlatformBeamType(this.BeamType);
				}

				if (scanDirection.HasValue)
				{
					attemptingToSetPropertyName = "ScanDirection";
					serverPolygon.ScanDirection.Value = ScanDirectionHelper.GetServerScanDirection(scanDirection.Value);
				}

				/* If we provided a center point, then adjust our polygon points based on our provided
				 * center point. */
				if (CenterLocation.HasValue)
				{
					// This must run before the points are sent, because it moves every point so
					// the mean of the points lands on CenterLocation.
					UpdatePointWithNewLocation();
				}

				// add the points
				PatternPoints patternPoints = serverPolygon.Points;
				// Points are appended to the server's existing collection, so this assumes the
				// server polygon starts with no points.
				foreach (Point<Length> point in points)
				{
					Point<Length> sentPoint = cutEdgeOffset.HasValue ? new Point<Length>(point.X + cutEdgeOffset.Value.X, point.Y + cutEdgeOffset.Value.Y) : point;
					System.Windows.Point serverPoint = (System.Windows.Point)sentPoint;
					patternPoints.Add(serverPoint.X, serverPoint.Y);
				}

				attemptingToSetPropertyName = "unspecified IPatternShapeEx parameter";
				AssignPatternParameters(serverPattern);

				attemptingToSetPropertyName = "unspecified server-specific IPatternCrossSectionEx parameter";
				this.AssignPatternParametersServerSpecific(serverPattern);

				// The fixed 500 ms pause sits between the generic parameters and the rotation,
				// depth and dose writes; moving it changes what the server has received before the
				// pause.
				Sleeping.Sleep(500);

				attemptingToSetPropertyName = "Rotation";				
				serverPolygon.Rotation.Value = this.GetFlippedRotation();

				attemptingToSetPropertyName = "Depth";
				serverPattern.Depth.Value = depth;

				// Dose is sent only when the server pattern also implements
				// IPatternShapeControlEx; otherwise it is dropped silently.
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

				if (overlap.HasValue)
				{
					attemptingToSetPropertyName = "OverlapX";
					serverPolygon.OverlapX.Value = overlap.Value.X.GetValue(PercentType.Relative);
					attemptingToSetPropertyName = "OverlapY";
					serverPolygon.OverlapY.Value = overlap.Value.Y.GetValue(PercentType.Relative);
				}

				if (totalTime != null)
				{
					attemptingToSetPropertyName = "TotalTime";
					serverPattern.TotalTime.Value = this.totalTime.Value;
				}
			}
			catch (Exception ex)
			{
				// Every setter above records its name before assigning, so the wrapped message
				// names the property that failed; that name is only as accurate as the assignment
				// order.
				throw new SALPatterningException("Could not set pattern property, '" + attemptingToSetPropertyName + "', due to error: " + ex.Message, ex);
			}
		}

		/// <summary>
		/// Updates the points collection with the new beam position
		/// </summary>
		private void UpdatePointWithNewLocation()
		{
			// The center used is the plain mean of the vertices. For the points (0,0), (2,0) and
			// (0,2) it is (0.667, 0.667).
			double xTotal = 0;
			double yTotal = 0;

			foreach (var point in points)
			{
				var p = (Point)point;
				xTotal += p.X;
				yTotal += p.Y;
			}

			yTotal /= points.Count;
			xTotal /= points.Count;

			var avg = new Point(xTotal, yTotal);
			Vector vectorOffset = (Point)CenterLocation.Value - (Point)avg;

			// AddOffset writes into the same points list that is being offset, so the shift
			// changes the stored polygon and also reaches any clone that shares this list.
			this.AddOffset(new Length(vectorOffset.X), new Length(vectorOffset.Y));
		}

		/// <summary>
		/// Validates the server version of this pattern
		/// </summary>
		/// <param name="serverPattern">The server pattern to validate</param>
		/// <param name="hfw">The current Horizontal Field Width (HFW)</param>
		public override void ValidateServerPattern(IPatternShapeEx serverPattern, Length hfw)
		{
			PatternPolygonEx serverPolygon = (PatternPolygonEx)serverPattern;

			// The backend currently only supports patterns with a depth > 0
			double depth = serverPolygon.Depth.Value;
			// Depth is read back from the server, so a value the server rejected or clamped is
			// also caught.
			if (depth <= 0)
			{
				throw new SALPatterningException(String.Format("Pattern has an invalid depth of {0}", depth));
			}
		}

		/// <summary>
		/// Converts the current pattern to a string
		/// </summary>
		/// <returns>The string representation of the pattern</returns>
		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder("Polygon(");
			for (int xyIndex = 0; xyIndex < points.Count; ++xyIndex)
			{
				string dataByIndex = string.Format("x{0}={1} y{2}={3} ", xyIndex, points[xyIndex].X, xyIndex, points[xyIndex].Y);
				sb.Append(dataByIndex);
			}

			string depthStr = string.Format("d={0})", depth);
			sb.Append(depthStr);

			return sb.ToString();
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
