/*
 * Models a polygon mill pattern as a list of at least three vertices, a depth and optional scan,
 * overlap, dose, pass, time and cross-section settings, and writes them onto a server polygon made
 * by the pattern factory. CreateServerPattern makes the server polygon.
 * UpdateServerPatternBeforeAddToServerList sets its application and may compute a cut-edge offset
 * from the microscope's alignment calibration. UpdateServerPatternAfterAddToServerList then sends
 * beam, offset vertices, shared and cross-section parameters, rotation, depth and the optional
 * values. The offset lives in a field between those two calls, so they must run in that order on
 * the same instance; ValidateServerPattern then checks the depth the server holds.
 */
using Rendario.Common.Quantities;
using Rendario.Common.Metadata;
using Rendario.XT.ViewServer.gen;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using System;
using System.Windows;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Infrastructure;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Rendario.Applications.SAL.Patterning
{
    internal class PatternPolygon : PatternShape, IPatternPolygon, IEndpointDetectionPattern, IPolygonWithCutEdge
    {
        /// <summary>
        /// Vertices in pattern coordinates; the list is kept by reference from the constructor or
        /// setter, so AddOffset and a set CenterLocation rewrite the caller's list in place.
        /// </summary>
        IList<Point<Length>> points;
        Length depth;
        protected Area area;
        protected Point<Percent>? overlap;
        protected Point<Length>? pitch;

        public bool EnableCutEdgeOffsets { get; set; }
        public Angle CutEdgeAngle { get; set; }
        /// <summary>
        /// Set by UpdateServerPatternBeforeAddToServerList and added to every vertex sent by
        /// UpdateServerPatternAfterAddToServerList; null means no offset.
        /// </summary>
        Point<Length>? cutEdgeOffset;

        PolygonScanType? scanType;
        public PolygonScanType? ScanType
        {
            get { return scanType; }
            set { scanType = value; }
        }

        public IList<Point<Length>> Points
        {
            get { return points; }
            set { points = value; }
        }

        public Length Depth
        {
            get { return depth; }
            set { depth = value; }
        }

        public Area Area
        {
            get { return area; }
            set { area = value; }
        }

        public Point<Percent>? Overlap
        {
            get { return overlap; }
            set { overlap = value; }
        }

        public Point<Length>? Pitch
        {
            get { return pitch; }
            set { pitch = value; }
        }

        /// <summary>
        /// When set, the vertices are shifted so their mean lands here before they are sent; see
        /// UpdatePointWithNewLocation.
        /// </summary>
        public Point<Length>? CenterLocation { get; set; }

        public PatternPolygon(PatterningApplicationManager patterningApplicationManager, BeamType beamType, IPatterningApplication patterningApplication, IList<Point<Length>> points, Length depth, Angle rotation)
            : base(patterningApplicationManager, beamType, patterningApplication)
        {
            // Fewer than three vertices cannot enclose an area, so construction fails instead of
            // storing a degenerate polygon.
            if (points.Count < 3)
                throw new SALPatterningException("Number of polygon points < 3");

            this.depth = depth;
            this.points = points;
            this.rotation = rotation;

            // With no angle set, the cut-edge step in UpdateServerPatternBeforeAddToServerList is
            // skipped even when EnableCutEdgeOffsets is true.
            CutEdgeAngle = null;
        }


        RectangularScanDirection? scanDirection;
        public RectangularScanDirection? ScanDirection
        {
            get { return scanDirection; }
            set { scanDirection = value; }
        }

        public bool? CrossSectionMill { get; set; }

        public int? MultiScanPassCount { get; set; }

        public double? ScanRatio { get; set; }

        public double? LastLineMultiplier { get; set; }

        /// <summary>
        /// The points list is copied, so AddOffset on the clone does not move the original.
        /// </summary>
        public override object Clone()
        {
            PatternPolygon clone = (PatternPolygon)this.MemberwiseClone();
            clone.points = new List<Point<Length>>(points);
            return clone;
        }

        public override void AddOffset(Length x, Length y)
        {
            for (int i = 0; i < points.Count; i++)
            {
                // Each vertex is replaced by a shifted copy; e.g. offset (1, -2) turns (3, 3) into
                // (4, 1).
                points[i] = new Point<Length>(points[i].X + x, points[i].Y + y);
            }
        }

        /// <summary>
        /// Writes only to server patterns that support IPatternCrossSectionEx. With
        /// CrossSectionMill false only that flag is sent; with it true, ScanRatio and
        /// MultiScanPassCount follow when set, and LastLineMultiplier only if the pattern also
        /// supports IPatternCrossSectionEx2.
        /// </summary>
        private void AssignPatternParametersServerSpecific(IPatternShapeEx serverPattern)
        {
            IPatternCrossSectionEx pattern = serverPattern as IPatternCrossSectionEx;
            if (pattern != null)
            {
                if (CrossSectionMill != null)
                {
                    pattern.CrossSectionMill.Value = (bool)CrossSectionMill;

                    if ((bool)CrossSectionMill)
                    {
                        if (ScanRatio != null)
                            pattern.ScanRatio.Value = (double)ScanRatio;

                        if (MultiScanPassCount != null)
                            pattern.MultiScanPassCount.Value = (int)MultiScanPassCount;

                        // check to make sure server is the latest version, has this property
                        if (pattern is IPatternCrossSectionEx2)
                            if (LastLineMultiplier != null)
                                (pattern as IPatternCrossSectionEx2).LastLineMultiplier.Value = (double)LastLineMultiplier;
                    }   
                }
            }
            else if (CrossSectionMill != null || ScanRatio != null || MultiScanPassCount != null)
            {
                // The requested values are dropped and only this log line records it; no exception
                // is thrown.
                SalLogger.Log("Failed to set Cross Section Properties on PatternPolygon, could not cast pattern as IPatternCrossSectionEx.");
            }
        }

        public override IPatternShapeEx CreateServerPattern(IPatternFactoryEx serverPatternFactory)
        {
            // The factory call runs under the instance lock, and any failure is wrapped in
            // SALPatterningException with the original as inner exception.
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

        public override void UpdateServerPatternBeforeAddToServerList(IPatternShapeEx serverPattern)
        {
            PatternPolygonEx serverPolygonPattern = (PatternPolygonEx)serverPattern;

            PatternApplication serverPatterningApplication = null;

            if (PatterningApplication != null)
            {
                serverPatterningApplication =
                    PatterningApplicationManager.GetPatterningApplicationObject(PatterningApplication);
                // An application the manager cannot map fails before any server property is
                // touched; a null PatterningApplication simply leaves Application unset.
                if (serverPatterningApplication == null)
                    throw new SALPatterningException("Patterning application is not supported");
            }
            // Holds the property being set so the wrapped exception can name it.
            string currentPropertyName = null;
            try
            {
                if (serverPatterningApplication != null)
                {
                    currentPropertyName = "Application";
                    serverPolygonPattern.Application = serverPatterningApplication;
                }
            }
            catch (Exception ex)
            {
                throw new SALPatterningException("Could not set pattern property, '" + currentPropertyName + "', due to error: " + ex.Message, ex);
            }

            // Reset on every call so an offset from an earlier send is not reused when offsets are
            // off, no angle or calibration is available, or the calibration returns an empty
            // offset.
            cutEdgeOffset = null;
            if (EnableCutEdgeOffsets)
            {
                IMicroscope microscope = Microscope.GetMicroscopeInterface();
                IAlignments alignments = microscope.Alignments;
                if (alignments != null)
                {
                    if (CutEdgeAngle != null && alignments.CutEdgeCalibration.IsAvailable)
                    {
                        // get the difference compared to the beam rotation
                        Angle difference = CutEdgeAngle - microscope.Beams.IonBeam.ScanRotation.TargetValue;
                        // The calibration is looked up by the ion beam's high voltage, the
                        // aperture matching its target current, and the angle relative to the
                        // current scan rotation.
                        Current current = microscope.Beams.IonBeam.BeamCurrent.TargetValue;
                        Voltage high_voltage = microscope.Beams.IonBeam.HighVoltage.TargetValue;
                        int aperture_index = microscope.Beams.IonBeam.Apertures.GetApertureIndexByBeamCurrent(current);
                        Point<Length> offset = alignments.CutEdgeCalibration.GetCutEdgeCalibrationOffset(high_voltage, aperture_index, difference);
                        // An empty offset means no calibration entry applies, so the field stays
                        // null.
                        if (offset != Point<Length>.Empty)
                        {
                            SalLogger.Log(string.Format("Applying cut-edge offset to mill pattern: ({0},{1})", offset.X, offset.Y));

                            // rotate the offset
                            Length newX = offset.Y * Math.Sin(CutEdgeAngle) + offset.X * Math.Cos(CutEdgeAngle);
                            // Together with newX this rotates the offset clockwise by
                            // CutEdgeAngle: where its sine is 1 and cosine 0, (1, 0) becomes (0,
                            // -1).
                            Length newY = offset.Y * Math.Cos(CutEdgeAngle) - offset.X * Math.Sin(CutEdgeAngle);
                            // The offset is kept separately and added to the points as they are
                            // sent, whether a center location or raw points are used.
                            cutEdgeOffset = new Point<Length>(newX, newY);
                        }
                        else
                        {
                            SalLogger.Log("No cut-edge offset was found");
                        }
                    }
                }
            }
        }

        public override void UpdateServerPatternAfterAddToServerList(IPatternShapeEx serverPattern)
        {
            PatternPolygonEx serverPolygonPattern = (PatternPolygonEx)serverPattern;
            string currentPropertyName = null;
            try
            {
                // Beam is written only when it differs from the platform beam type for this
                // pattern.
                if (serverPattern.Beam.Value != BeamTypeHelper.GetPlatformBeamType(this.BeamType))
                {
                    currentPropertyName = "Beam";
                    serverPattern.Beam.Value = BeamTypeHelper.GetPlatformBeamType(this.BeamType);
                }
                if (scanDirection != null)
                {
                    currentPropertyName = "ScanDirection";
                    serverPolygonPattern.ScanDirection.Value = ScanDirectionHelper.GetServerScanDirection((RectangularScanDirection)scanDirection);
                }
                if (CenterLocation != null)
                {
                    // Runs before the vertices are sent because it moves the stored vertices
                    // themselves; once moved, their mean already equals CenterLocation, so a
                    // repeat call shifts them by about zero.
                    UpdatePointWithNewLocation();
                }

                PatternPoints localPoints = serverPolygonPattern.Points;
                foreach (Point<Length> point in points)
                {
                    // The offset is added to the copy that is sent, not to the stored vertex; the
                    // cast yields the plain coordinates PatternPoints.Add takes.
                    Point p = (Point)(cutEdgeOffset.HasValue ? new Point<Length>(point.X + cutEdgeOffset.Value.X, point.Y + cutEdgeOffset.Value.Y) : point);
                    localPoints.Add(p.X, p.Y);
                }

                currentPropertyName = "unspecified IPatternShapeEx parameter";
                AssignPatternParameters(serverPattern);

                currentPropertyName = "unspecified server-specific IPatternCrossSectionEx parameter";
                AssignPatternParametersServerSpecific(serverPattern);

                Sleeping.Sleep(500);

                currentPropertyName = "Rotation";
                serverPolygonPattern.Rotation.Value = GetFlippedRotation();
                currentPropertyName = "Depth";
                serverPattern.Depth.Value = depth;

                if (dose != null)
                {
                    // Dose is converted to server units and sent only to patterns supporting
                    // IPatternShapeControlEx; other patterns skip it without error.
                    if (serverPattern is IPatternShapeControlEx)
                    {
                        currentPropertyName = "Dose";
                        (serverPattern as IPatternShapeControlEx).Dose.Value = PatternShape.ConvertDoseFromSALUnits(dose.Value);
                    }
                }

                if (!string.IsNullOrEmpty(gisNeedlePosition))
                {
                    // The position is sent with a "1:" prefix, and only to patterns supporting
                    // IPatternShapeControlEx2.
                    if (serverPattern is IPatternShapeControlEx2)
                    {
                        currentPropertyName = "GasNeedlePosition";
                        (serverPattern as IPatternShapeControlEx2).GasNeedlePosition.Value = "1:" + gisNeedlePosition;
                    }
                }

                if (passes != null)
                {
                    currentPropertyName = "PassCount";
                    serverPattern.PassCount.Value = (int)passes;
                }

                if (overlap != null)
                {
                    currentPropertyName = "OverlapX";
                    // Each overlap axis is sent as a plain number in percent units.
                    serverPolygonPattern.OverlapX.Value = ((Point<Percent>)overlap).X.GetValue(PercentType.Percent);
                    currentPropertyName = "OverlapY";
                    serverPolygonPattern.OverlapY.Value = ((Point<Percent>)overlap).Y.GetValue(PercentType.Percent);

                }
                if (totalTime != null)
                {
                    currentPropertyName = "TotalTime";
                    serverPattern.TotalTime.Value = totalTime.Value;
                }
            }
            catch (Exception ex)
            {
                // The message names the last property recorded, so a failure while adding vertices
                // reports whichever name was set just before them.
                throw new SALPatterningException("Could not set pattern property, '" + currentPropertyName + "', due to error: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Shifts every vertex so the plain mean of the vertices, not the area centroid, equals
        /// CenterLocation. Example: vertices (0,0), (2,0), (2,2), (0,2) have mean (1,1); with
        /// CenterLocation (5,5) the difference (4,4) is added, giving (4,4), (6,4), (6,6), (4,6).
        /// </summary>
        private void UpdatePointWithNewLocation()
        {
            Double xPointLocations = 0, yPointLocations = 0;

            foreach (Point<Length> point in points)
            {
                Point p = (Point)point;
                xPointLocations += p.X;
                yPointLocations+= p.Y;
            }

            yPointLocations = yPointLocations / points.Count;
            xPointLocations = xPointLocations / points.Count;
            Vector diff = (Point)(Point<Length>)CenterLocation - new Point(xPointLocations, yPointLocations);
            AddOffset(new Length(diff.X), new Length(diff.Y));
        }

        public override void ValidateServerPattern(IPatternShapeEx serverPattern, Length hfw)
        {
            PatternPolygonEx serverPatternPolygon = (PatternPolygonEx)serverPattern;

            // The depth is read back from the server pattern, so the value checked is what the
            // server holds, not the local field; zero or negative fails.
            double depth = ((IParameterFloat)serverPatternPolygon.Depth).Value;
            if (depth <= 0.0)
                throw new SALPatterningException(string.Format("Pattern has an invalid depth of {0}", depth));
        }

        /// <summary>
        /// Produces e.g. "Polygon(x0=.. y0=.. x1=.. y1=.. x2=.. y2=.. d=..)", one x/y pair per
        /// vertex in list order.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("Polygon(");
            for (int i = 0; i < points.Count; i++)
            {
                string text = string.Format("x{0}={1} y{2}={3} ", i, points[i].X, i, points[i].Y);
                sb.Append(text);
            }
            string text2 = string.Format("d={0})", depth);
            sb.Append(text2);
            return sb.ToString();
        }
    }
}
