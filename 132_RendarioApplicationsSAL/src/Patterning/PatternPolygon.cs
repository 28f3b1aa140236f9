using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Rendario.Common.Quantities;
using Rendario.Common.Metadata;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Alignments;

namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>
    /// Polygon milling pattern. The caller's point list is kept by reference, so offsets applied
    /// here change the list the caller passed in; a Clone gets its own copy.
    /// </summary>
    internal class PatternPolygon : PatternShape, IPatternPolygon, IPattern, ICloneable, IEndpointDetectionPattern, IPolygonWithCutEdge, ICutEdgeApplication
    {
        private IList<Point<Length>> points;
        private Length depth = null;
        protected Area area = null;
        protected Point<Percent>? overlap = null;
        protected Point<Length>? pitch = null;
        private PolygonScanType? scanType = null;
        private RectangularScanDirection? scanDirection = null;
        private Point<Length>? cutEdgeOffset = null;

        /// <summary>
        /// Cut edge offsets are taken from the microscope's cut-edge calibration and applied to the pattern
        /// before it is added to the server.  This setting should not be enabled by default, as the cut edge
        /// angle may be set but the calibration data may not exist, so in this case the offset is not defined.
        /// </summary>
        public bool EnableCutEdgeOffsets { get; set; }

        /// <summary>
        /// Angle between the edge of the polygon and the edge of the cut in the scan pattern.
        /// The microscope will calculate the amount of offset that is needed on the ion beam
        /// to get the edge of the cut to the edge of the pattern.
        /// </summary>
        public Angle CutEdgeAngle { get; set; }

        /// <summary>
        /// Scan type to use when exposing polygon
        /// </summary>
        public PolygonScanType? ScanType
        {
            get => scanType;
            set => scanType = value;
        }

        public IList<Point<Length>> Points
        {
            get
            {
                return this.points;
            }
            set
            {
                this.points = value;
            }
        }

        public Length Depth
        {
            get
            {
                return this.depth;
            }
            set
            {
                this.depth = value;
            }
        }

        public Area Area
        {
            get
            {
                return this.area;
            }
            set
            {
                this.area = value;
            }
        }

        public Point<Percent>? Overlap
        {
            get
            {
                return this.overlap;
            }
            set
            {
                this.overlap = value;
            }
        }

        public Point<Length>? Pitch
        {
            get
            {
                return this.pitch;
            }
            set
            {
                this.pitch = value;
            }
        }

        // defines the center location of the pattern, not supported for all other types of patterns
        public Point<Length>? CenterLocation { get; set; }

        /// <summary>
        /// Throws SALPatterningException for fewer than three points. A null list throws on the
        /// Count access before any field is set. CutEdgeAngle starts null, so EnableCutEdgeOffsets
        /// must not be set without also setting an angle.
        /// </summary>
        public PatternPolygon( PatterningApplicationManager patterningApplicationManager, BeamType beamType, IPatterningApplication patterningApplication,
            IList<Point<Length>> points, Length depth, Angle rotation )
            : base(patterningApplicationManager, beamType, patterningApplication)
        {
            if( points.Count < 3 )
            {
                throw new SALPatterningException( "Number of polygon points < 3" );
            }
            this.depth = depth;
            this.points = points;
            this.rotation = rotation;
            this.CutEdgeAngle = null;
        }

        /// <summary>
        /// Optional scan direction of polygon
        /// </summary>
        public RectangularScanDirection? ScanDirection
        {
            get => scanDirection;
            set => scanDirection = value;
        }

        public bool? CrossSectionMill { get; set; }
        public int? MultiScanPassCount { get; set; }
        public double? ScanRatio { get; set; }
        public double? LastLineMultiplier { get; set; }

        /// <summary>
        /// The points list is copied, so AddOffset or a cut-edge shift on the clone does not move
        /// the original.
        /// </summary>
        public override System.Object Clone()
        {
            PatternPolygon clone = (PatternPolygon)this.MemberwiseClone();
            clone.points = new List<Point<Length>>(points);
            return clone;
        }

        /// <summary>
        /// Shifts every vertex in place by (x, y). For example, a vertex (1 µm, 2 µm) plus (0.5 µm,
        /// -1 µm) becomes (1.5 µm, 1 µm).
        /// </summary>
        public override void AddOffset(Length x, Length y)
        {
            for (int i = 0; i < points.Count; i++)
            {
                points[i] = new Point<Length>(points[i].X + x, points[i].Y + y);
            }
        }

        /// <summary>
        /// The lock only serialises pattern creation on this instance. Any factory failure is
        /// wrapped so callers see a single exception type.
        /// </summary>
        public override SDBPATTERNEXLIBLib.IPatternShapeEx CreateServerPattern(SDBPATTERNEXLIBLib.IPatternFactoryEx serverPatternFactory)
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
        /// Sets the application and, when enabled, works out the cut-edge offset. It is added to
        /// the points sent to the server later, when UpdateServerPatternAfterAddToServerList runs.
        /// </summary>
        public override void UpdateServerPatternBeforeAddToServerList(SDBPATTERNEXLIBLib.IPatternShapeEx serverPattern)
        {
            SDBPATTERNEXLIBLib.PatternPolygonEx serverPolygonPattern = (SDBPATTERNEXLIBLib.PatternPolygonEx)serverPattern;
            SDBPATTERNEXLIBLib.PatternApplication serverPatternApplication = null;

            // An application that the manager cannot map is an error, not a silent fallback to the
            // default application.
            if (PatterningApplication != null)
            {
                serverPatternApplication = this.PatterningApplicationManager.GetPatterningApplicationObject(PatterningApplication);
                if (serverPatternApplication == null)
                {
                    throw new SALPatterningException("Patterning application is not supported");
                }
            }

            string propertyName = null;
            try
            {
                if (serverPatternApplication != null)
                {
                    propertyName = "Application";
                    serverPolygonPattern.Application = serverPatternApplication;
                }
            }
            catch (Exception ex)
            {
                throw new SALPatterningException("Could not set pattern property, '" + propertyName + "', due to error: " + ex.Message, ex);
            }

            // The offset is kept apart from the points or centre, so calling this twice with
            // offsets enabled does not shift the geometry twice.
            cutEdgeOffset = null;
            if (EnableCutEdgeOffsets)
            {
                IMicroscope microscope = Microscope.GetMicroscopeInterface();
                IAlignments alignments = microscope.Alignments;
                // With no alignments or no calibration, the pattern is left unshifted and nothing
                // is logged.
                if (alignments != null)
                {
                    if (CutEdgeAngle != null && alignments.CutEdgeCalibration.IsAvailable)
                    {
                        // The calibration is looked up by the angle relative to the ion beam's
                        // current scan rotation, while the rotation below uses the absolute
                        // CutEdgeAngle.
                        Angle angleIncrementFromIdealAlignment = CutEdgeAngle - microscope.Beams.IonBeam.ScanRotation.TargetValue;
                        Current beamCurrent = microscope.Beams.IonBeam.BeamCurrent.TargetValue;
                        Voltage highVoltage = microscope.Beams.IonBeam.HighVoltage.TargetValue;
                        // The aperture is derived from the target beam current, so the offset
                        // matches the current that will be used for milling.
                        int apertureIndex = microscope.Beams.IonBeam.Apertures.GetApertureIndexByBeamCurrent(beamCurrent);

                        Point<Length> offset = alignments.CutEdgeCalibration.GetCutEdgeCalibrationOffset(highVoltage, apertureIndex, angleIncrementFromIdealAlignment);
                        // An Empty result means the calibration has no entry for this voltage,
                        // aperture and angle, and the geometry is left as it is.
                        if (offset != Point<Length>.Empty)
                        {
                            SalLogger.Log(string.Format("Applying cut-edge offset to mill pattern: ({0},{1})", offset.X, offset.Y));
                            // This rotates the calibrated offset by CutEdgeAngle into pattern
                            // coordinates. With an angle of 90° and an offset of (1, 0), the shift
                            // becomes (0, -1).
                            Length xOffsetTransformed = offset.Y * Math.Sin((double)CutEdgeAngle) + offset.X * Math.Cos((double)CutEdgeAngle);
                            Length yOffsetTransformed = offset.Y * Math.Cos((double)CutEdgeAngle) - offset.X * Math.Sin((double)CutEdgeAngle);
                            // The offset is kept separately and added to the points as they are
                            // sent, whether a centre or raw points are used.
                            cutEdgeOffset = new Point<Length>(xOffsetTransformed, yOffsetTransformed);
                        }
                        else
                        {
                            SalLogger.Log("No cut-edge offset was found");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The order matters. The points must be recentred before they are sent. Rotation, depth,
        /// dose, passes and overlap are written after the generic parameters so that these values
        /// win.
        /// </summary>
        public override void UpdateServerPatternAfterAddToServerList( SDBPATTERNEXLIBLib.IPatternShapeEx serverPattern )
        {
            SDBPATTERNEXLIBLib.PatternPolygonEx serverPolygonPattern = ( SDBPATTERNEXLIBLib.PatternPolygonEx )serverPattern;
            string propertyName = null;
            try
            {
                if (serverPattern.Beam.Value != BeamTypeHelper.GetPlatformBeamType(BeamType))
                {
                    propertyName = "Beam";
                    serverPattern.Beam.Value = BeamTypeHelper.GetPlatformBeamType(BeamType);
                }

                if (this.scanDirection.HasValue)
                {
                    propertyName = "ScanDirection";
                    serverPolygonPattern.ScanDirection.Value = ScanDirectionHelper.GetServerScanDirection(this.scanDirection.Value);
                }

                // Moves the local points so that their mean lands on CenterLocation, before they
                // are copied to the server.
                if (CenterLocation != null)
                {
                    UpdatePointWithNewLocation();
                }

                // The server polygon is assumed to start with no points. Running this again on the
                // same server pattern would append a second copy of the vertices.
                xTInstrument.PatternPoints patternPoints = serverPolygonPattern.Points;
                foreach (Point<Length> point in points)
                {
                    System.Windows.Point saveType = (System.Windows.Point)(cutEdgeOffset.HasValue ? new Point<Length>(point.X + cutEdgeOffset.Value.X, point.Y + cutEdgeOffset.Value.Y) : point);
                    patternPoints.Add(saveType.X, saveType.Y);
                }
                // propertyName is set before each write so that the wrapped exception names the
                // property that failed.
                propertyName = "unspecified IPatternShapeEx parameter";
                this.AssignPatternParameters(serverPattern);
                propertyName = "unspecified server-specific IPatternCrossSectionEx parameter";
                AssignPatternParametersServerSpecific(serverPattern);
                // There is a fixed half-second pause before rotation, depth and the following
                // values are written to the server pattern.
                Sleeping.Sleep(500);
                propertyName = "Rotation";
                serverPolygonPattern.Rotation.Value = GetFlippedRotation();
                propertyName = "Depth";
                serverPattern.Depth.Value = ( double )depth;
                // Dose is written only when the server pattern supports shape control. Otherwise
                // it is silently skipped.
                if( dose != null )
                {
                    if( serverPattern is SDBPATTERNEXLIBLib.IPatternShapeControlEx )
                    {
                        propertyName = "Dose";
                        ( ( SDBPATTERNEXLIBLib.IPatternShapeControlEx )serverPattern ).Dose.Value = ConvertDoseFromSALUnits( dose.Value );
                    }
                }
                if( passes != null )
                {
                    propertyName = "PassCount";
                    serverPattern.PassCount.Value = passes.Value;
                }
                if( overlap != null )
                {
                    propertyName = "OverlapX";
                    serverPolygonPattern.OverlapX.Value = overlap.Value.X.GetValue( PercentType.PERCENT );
                    propertyName = "OverlapY";
                    serverPolygonPattern.OverlapY.Value = overlap.Value.Y.GetValue( PercentType.PERCENT );
                }
                if( totalTime != null )
                {
                    propertyName = "TotalTime";
                    serverPattern.TotalTime.Value = ( double )totalTime;
                }
            }
            catch( Exception ex )
            {
                throw new SALPatterningException( "Could not set pattern property, '" + propertyName + "', due to error: " + ex.Message, ex );
            }
        }

        /// <summary>
        /// Translates the polygon so that the average of its vertices equals CenterLocation. For
        /// vertices (0,0), (2,0) and (1,3), the mean is (1,1). A target of (5,5) shifts every
        /// vertex by (4,4).
        /// </summary>
        private void UpdatePointWithNewLocation()
        {
            double avgX = 0;
            double avgY = 0;
            // find the center location
            foreach (Point<Length> point in points)
            {
                System.Windows.Point windowsPoint = (System.Windows.Point)point;
                avgX += windowsPoint.X;
                avgY += windowsPoint.Y;
            }

            // Count is at least three after construction, unless Points has since been replaced
            // with a shorter list.
            avgY /= (double)points.Count;
            avgX /= (double)points.Count;
            // subtract the point center from the requested center location to find the offset
            System.Windows.Vector offset = (System.Windows.Point)CenterLocation.Value - new System.Windows.Point(avgX, avgY);
            // offset each point in the array by the appropriate amount
            AddOffset(new Length(offset.X), new Length(offset.Y));
        }

        /// <summary>
        /// Only the depth is checked. Depth must be strictly positive, and the polygon is not
        /// tested against the field of view.
        /// </summary>
        public override void ValidateServerPattern( SDBPATTERNEXLIBLib.IPatternShapeEx serverPattern, Length hfw )
        {
            SDBPATTERNEXLIBLib.PatternPolygonEx serverPolygonPattern = ( SDBPATTERNEXLIBLib.PatternPolygonEx )serverPattern;
            double depth = serverPolygonPattern.Depth.Value;
            if( depth <= 0 )
            {
                throw new SALPatterningException( string.Format( "Pattern has an invalid depth of {0}", depth ) );
            }
        }

        public override string ToString()
        {
            StringBuilder patternStr = new StringBuilder( "Polygon(" );
            for (int i = 0; i < points.Count; i++)
            {
                string pointStr = string.Format("x{0}={1} y{2}={3} ", i, points[i].X, i, points[i].Y);
                patternStr.Append(pointStr);
            }
            // Depth is printed last and closes the parenthesis, for example "Polygon(x0=.. y0=..
            // d=..)".
            string params_Renamed = string.Format("d={0})", depth);
            patternStr.Append(params_Renamed);
            return patternStr.ToString();
        }

        private void AssignPatternParametersServerSpecific(SDBPATTERNEXLIBLib.IPatternShapeEx serverPattern)
        {
        }

        string IPattern.GISNeedlePosition
        {
            get => this.GISNeedlePosition;
            set => this.GISNeedlePosition = value;
        }
    }
}
