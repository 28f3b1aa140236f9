/*
 * Describes a circular or ring-shaped mill pattern and copies its settings onto a server-side
 * circle pattern. CreateServerPattern gets a new server circle from the factory.
 * UpdateServerPatternBeforeAddToServerList and UpdateServerPatternAfterAddToServerList both run
 * SetServerPatternProperties, and differ only in whether a zero-length sleep comes before Depth is
 * written. ValidateServerPattern reads the values back from the server pattern and rejects a
 * non-positive depth or a circle that reaches outside the horizontal field width. Optional
 * settings left null are skipped, so the server pattern keeps whatever value it already held for
 * them.
 */
using System;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using xTInstrument;
using Common;

namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>
    /// Circle for patterning
    /// </summary>
    internal class PatternCircle : PatternShape, IPatternCircle, IEndpointDetectionPattern
    {
        #region Fields

        /// <summary>
        /// Written to CenterX and CenterY on every property update, and shifted in place by
        /// AddOffset.
        /// </summary>
        private Point<Length> centerLocation;
        /// <summary>
        /// Outer and inner diameter are written on every update with no null guard, unlike the
        /// optional settings below.
        /// </summary>
        private Length outerDiameter;
        private Length innerDiameter;
        private Length depth;
        /// <summary>
        /// Defaults to Parallel and is written on every update, so the server pattern always
        /// receives a fill style.
        /// </summary>
        private PatternFillStyle fillStyle = PatternFillStyle.Parallel;
        /// <summary>
        /// X/Y pair written as OverlapX and OverlapY, each converted with PercentType.Fraction;
        /// null leaves both server values untouched.
        /// </summary>
        protected Point<Percent>? overlap = null;
        /// <summary>
        /// X/Y pair written as PitchX and PitchY; null leaves both server values untouched.
        /// </summary>
        protected Point<Length>? pitch = null;
        protected Area area = null;
        protected Percent relativeInteractionDiameter = null;
        /// <summary>
        /// When null, ScanType is not written at all; a null scanDirection, by contrast, still
        /// causes anticlockwise to be written.
        /// </summary>
        protected CircularScanType? scanType = null;
        protected CircularScanDirection? scanDirection = null;
        /// <summary>
        /// Radial and tangential overlap and pitch are each written independently, only when their
        /// own field is non-null.
        /// </summary>
        protected Percent overlapRadial = null;
        protected Percent overlapTangential = null;
        protected Length pitchRadial = null;
        protected Length pitchTangential = null;
        #endregion

        #region Properties

        /// <summary>
        /// A null value means the server pattern's RelativeInteractionDiameter is left as it was.
        /// </summary>
        public Percent RelativeInteractionDiameter
        {
            get
            {
                return this.relativeInteractionDiameter;
            }

            set
            {
                this.relativeInteractionDiameter = value;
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

        public Point<Length> CenterLocation
        {
            get
            {
                return centerLocation;
            }
            set
            {
                centerLocation = value;
            }
        }

        /// <summary>
        /// Converted with ScanTypeHelper.GetScanType when set; null skips the ScanType write.
        /// </summary>
        public CircularScanType? ScanType
        {
            get
            {
                return this.scanType;
            }
            set
            {
                this.scanType = value;
            }
        }

        /// <summary>
        /// When null, the server pattern is set to anticlockwise rather than left unchanged.
        /// </summary>
        public CircularScanDirection? ScanDirection
        {
            get
            {
                return this.scanDirection;
            }
            set
            {
                this.scanDirection = value;
            }
        }

        /// <summary>
        /// Get/set new outer diameter 
        /// </summary>
        public Length OuterDiameter
        {
            get
            {
                return outerDiameter;
            }
            set
            {
                outerDiameter = value;
            }
        }

        /// <summary>
        /// Get/set new Inner diameter 
        /// </summary>
        public Length InnerDiameter
        {
            get
            {
                return innerDiameter;
            }
            set
            {
                innerDiameter = value;
            }
        }

        /// <summary>
        /// Get/set new depth
        /// </summary>
        public Length Depth
        {
            get
            {
                return depth;
            }
            set
            {
                depth = value;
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
        public Percent OverlapRadial
        {
            get
            {
                return this.overlapRadial;
            }
            set
            {
                this.overlapRadial = value;
            }
        }
        public Percent OverlapTangential
        {
            get
            {
                return this.overlapTangential;
            }
            set
            {
                this.overlapTangential = value;
            }
        }
        public Length PitchRadial
        {
            get
            {
                return this.pitchRadial;
            }
            set
            {
                this.pitchRadial = value;
            }
        }
        public Length PitchTangential
        {
            get
            {
                return this.pitchTangential;
            }
            set
            {
                this.pitchTangential = value;
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Creates an instance of the PatternCircle class with the specified parameters
        /// </summary>
        /// <param name="patterningApplicationManager">Patterning application manager List the patterningApplication to be added to</param>
        /// <param name="beamType">Beam to assign to circle</param>
        /// <param name="patterningApplication">Patterning application to assign to circle</param>
        /// <param name="centerLocation">Center Location of circle in its reference frame</param>
        /// <param name="outerDiameter">Outer diameter of circle</param>
        /// <param name="innerDiameter">Inner diameter of circle</param>
        /// <param name="depth">Depth of the circle.</param>
        public PatternCircle(PatterningApplicationManager patterningApplicationManager, BeamType beamType, IPatterningApplication patterningApplication, Point<Length> centerLocation, Length outerDiameter, Length innerDiameter, Length depth)
            : base(patterningApplicationManager, beamType, patterningApplication)
        {
            // Only the four shape values are stored here; every optional setting starts as null
            // and is skipped until assigned.
            this.centerLocation = centerLocation;
            this.outerDiameter = outerDiameter;
            this.innerDiameter = innerDiameter;
            this.depth = depth;
        }
        #endregion

        #region Overridden methods

        public PatternFillStyle FillStyle
        {
            get
            {
                return fillStyle;
            }
            set
            {
                fillStyle = value;
            }
        }

        /// <summary>
        /// Clone Method needed for ICloneable Interface
        /// </summary>
        public override object Clone()
        {
            // Shallow copy: fields holding reference types are shared between the copy and the
            // original.
            return this.MemberwiseClone();
        }

        public override void AddOffset(Length x, Length y)
        {
            // Moves the center in place, so the shift reaches the server only at the next property
            // update.
            this.centerLocation.X += x;
            this.centerLocation.Y += y;
        }

        public override SDBPATTERNEXLIBLib.IPatternShapeEx CreateServerPattern(SDBPATTERNEXLIBLib.IPatternFactoryEx serverPatternFactory)
        {
            // The factory call is made while holding a lock on this instance; any failure is
            // rethrown as a SALPatterningException wrapping the original error.
            lock (this)
            {
                try
                {
                    return serverPatternFactory.CreateCircle();
                }
                catch (Exception e)
                {
                    throw new SALPatterningException("Could not create create server pattern", e);
                }
            }
        }

        public override void UpdateServerPatternBeforeAddToServerList(SDBPATTERNEXLIBLib.IPatternShapeEx serverPattern)
        {
            // Unlike PatternCleaningCrossSection, no base update runs first, so no cut-edge offset
            // is applied to a circle.
            SetServerPatternProperties((SDBPATTERNEXLIBLib.PatternCircleEx)serverPattern, false);
        }

        public override void UpdateServerPatternAfterAddToServerList(SDBPATTERNEXLIBLib.IPatternShapeEx serverPattern)
        {
            SetServerPatternProperties((SDBPATTERNEXLIBLib.PatternCircleEx)serverPattern, true);
        }

        public override void ValidateServerPattern(SDBPATTERNEXLIBLib.IPatternShapeEx serverPattern, Length hfw)
        {
            // The cast throws if the server pattern is not a PatternCircleEx, so it must come from
            // this class's CreateServerPattern.
            SDBPATTERNEXLIBLib.PatternCircleEx circleEx = (SDBPATTERNEXLIBLib.PatternCircleEx)serverPattern;
            double depth = circleEx.Depth.Value;

            // Depth is read from the server pattern, not from this object, so it checks the value
            // the server actually holds.
            if (depth <= 0)
            {
                throw new SALPatterningException(String.Format("Pattern has an invalid depth of {0}", depth));
            }

            // Treats the circle as a square of side TotalDiameter around its center and requires
            // it to lie within ±hfw/2 on both axes; with hfw 10 µm, CenterX 4 µm and TotalDiameter
            // 3 µm, 4 + 1.5 = 5.5 > 5, so it throws.
            if (circleEx.CenterX.Value + circleEx.TotalDiameter.Value / 2 > (hfw / 2) ||
                circleEx.CenterX.Value - circleEx.TotalDiameter.Value / 2 < (-(hfw / 2)) ||
                circleEx.CenterY.Value + circleEx.TotalDiameter.Value / 2 > (hfw / 2) ||
                circleEx.CenterY.Value - circleEx.TotalDiameter.Value / 2 < (-(hfw / 2)))
            {
                throw new PatternOutsideFieldOfViewException(string.Format($"Pattern is outside of Fov: {hfw} \n" +
                                                                           $" Pattern X: {circleEx.CenterX.Value}  " +
                                                                           $"Y: {circleEx.CenterY.Value}  " +
                                                                           $"Diameter: {circleEx.TotalDiameter.Value}"));
            }
        }

        #endregion

        #region Private Methods


        public override string ToString()
        {
            return String.Format("Circle(x={0} y={1} innerDia={2} outerDia={3} depth={4})",
                                    centerLocation.X, centerLocation.Y, innerDiameter, outerDiameter, depth);
        }

        /// <summary>
        /// Writes each setting onto the server circle, recording its name in failedParam just
        /// before the write. Any exception is then rethrown naming the property that failed.
        /// </summary>
        private void SetServerPatternProperties(SDBPATTERNEXLIBLib.IPatternCircleEx serverPattern, bool updateAferAddToServerList)
        {
            SDBPATTERNEXLIBLib.PatternApplication serverPatternApplication = null;
            // A pattern with no application skips the lookup and leaves the server pattern's
            // application as it is; one the manager cannot map is rejected before any property is
            // written.
            if (this.PatterningApplication != null)
            {
                serverPatternApplication = this.PatterningApplicationManager.GetPatterningApplicationObject(this.PatterningApplication);
                if (serverPatternApplication == null)
                {
                    throw new SALPatterningException("Patterning application is not supported");
                }
            }

            string failedParam = null;
            try
            {
                // Assigns the application only when it differs from the one the server pattern
                // already holds.
                if ((serverPatternApplication != null) && (serverPatternApplication != serverPattern.Application))
                {
                    failedParam = "Application";
                    serverPattern.Application = serverPatternApplication;
                }
                // also update the beam type
                if (serverPattern.Beam.Value != BeamTypeHelper.GetPlatformBeamType(BeamType))
                {
                    failedParam = "Beam";
                    serverPattern.Beam.Value = BeamTypeHelper.GetPlatformBeamType(BeamType);
                }

                // Center and diameters are written on every call, whichever path called it.
                failedParam = "CenterX";
                serverPattern.CenterX.Value = this.centerLocation.X;
                failedParam = "CenterY";
                serverPattern.CenterY.Value = this.centerLocation.Y;

                // Rotation is written only when set, and then as the value GetFlippedRotation
                // returns rather than the raw rotation.
                if (this.rotation != null)
                {
                    failedParam = "Rotation";   
                    serverPattern.Rotation.Value = this.GetFlippedRotation();
                }

                failedParam = "OuterDiameter";
                serverPattern.OuterDiameter.Value = this.outerDiameter;
                failedParam = "InnerDiameter";
                serverPattern.InnerDiameter.Value = this.innerDiameter;
                // failedParam is set before the branch, so a failure in either the mapped
                // direction or the anticlockwise default is reported as ScanDirection.
                failedParam = "ScanDirection";
                if (this.scanDirection.HasValue)
                {
                    serverPattern.ScanDirection.Value = ScanDirectionHelper.GetServerScanDirection(this.scanDirection.Value);
                }
                else
                {
                    serverPattern.ScanDirection.Value = enParameterCircularScanDirection.enumANTIClockWise;
                }
                if (this.area != null)
                {
                    failedParam = "Area";
                    serverPattern.Area.Value = this.area.Value;
                }
                if (this.overlap != null)
                {
                    failedParam = "OverlapX";
                    // Overlap is sent as a fraction via PercentType.Fraction, not as a percent
                    // value.
                    serverPattern.OverlapX.Value = this.overlap.Value.X.GetValue(PercentType.Fraction);
                    failedParam = "OverlapY";
                    serverPattern.OverlapY.Value = this.overlap.Value.Y.GetValue(PercentType.Fraction);
                }
                if (this.pitch != null)
                {
                    failedParam = "PitchX";
                    serverPattern.PitchX.Value = this.pitch.Value.X;
                    failedParam = "PitchY";
                    serverPattern.PitchY.Value = this.pitch.Value.Y;
                }
                if (this.relativeInteractionDiameter != null)
                {
                    failedParam = "RelativeInteractionDiameter";
                    serverPattern.RelativeInteractionDiameter.Value = this.relativeInteractionDiameter.Value;
                }
                if (this.scanType != null)
                {
                    failedParam = "ScanType";
                    serverPattern.ScanType.Value = ScanTypeHelper.GetScanType(this.scanType.Value);
                }
                if (this.overlapRadial != null)
                {
                    failedParam = "OverlapRadial";
                    serverPattern.OverlapRadial.Value = this.overlapRadial.GetValue(PercentType.Fraction);
                }
                if (this.overlapTangential != null)
                {
                    failedParam = "OverlapTangential";
                    serverPattern.OverlapTangential.Value = this.overlapTangential.GetValue(PercentType.Fraction);
                }
                if (this.pitchRadial != null)
                {
                    failedParam = "PitchRadial";
                    serverPattern.PitchRadial.Value = this.pitchRadial.Value;
                }
                if (this.pitchTangential != null)
                {
                    failedParam = "PitchTangential";
                    serverPattern.PitchTangential.Value = this.pitchTangential.Value;
                }
                failedParam = "FillStyle";
                serverPattern.FillStyle.Value = PatternFillStyleHelper.GetFillStyle(fillStyle);
                
                // Errors from AssignPatternParameters are reported under this generic label
                // because it writes several shared parameters.
                failedParam = "unspecified IPatternShapeEx parameter";
                this.AssignPatternParameters(serverPattern);
                
                // The zero-length sleep runs only on the after-add path, between the shape
                // parameters and the Depth write.
                if (updateAferAddToServerList)
                {
                    Sleeping.Sleep(0);
                }
                // Depth is written after the shape and shared parameters, unconditionally.
                failedParam = "Depth";
                serverPattern.Depth.Value = this.depth;

                // Dose is written only when it is set and the server object also implements
                // IPatternShapeControlEx; the value passes through ConvertDoseFromSALUnits first.
                if (this.dose != null && (serverPattern is SDBPATTERNEXLIBLib.IPatternShapeControlEx))
                {
                    failedParam = "Dose";
                    ((serverPattern as SDBPATTERNEXLIBLib.IPatternShapeControlEx).Dose).Value = ConvertDoseFromSALUnits(this.dose.Value);
                }

                if (this.passes != null)
                {
                    failedParam = "PassCount";
                    // passes is cast to int for the server PassCount.
                    serverPattern.PassCount.Value = (int)this.passes;
                }

                if (this.totalTime != null)
                {
                    failedParam = "TotalTime";
                    serverPattern.TotalTime.Value = this.totalTime.Value;
                }

            }
            catch (Exception e)
            {
                throw new SALPatterningException("Could not set pattern property, '" + failedParam + "', due to error: " + e.Message, e);
            }

        }

        /// <summary>
        /// Explicit IPattern implementation that forwards to this object's own GISNeedlePosition,
        /// so both views read and write one value.
        /// </summary>
        string IPattern.GISNeedlePosition
        {
            get
            {
                return this.GISNeedlePosition;
            }
            set
            {
                this.GISNeedlePosition = value;
            }
        }
        #endregion
    }
}
