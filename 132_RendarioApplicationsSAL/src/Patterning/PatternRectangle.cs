/*
 * Rectangle milling pattern that turns its centre, size, fill style, rotation and milling settings
 * into properties on a server rectangle. The server object is made by CreateServerPattern, then
 * filled by both update hooks, which run the same routine before and after the pattern is added to
 * the server list. So every property is written on each pass, and only the second pass adds a
 * pause. ValidateServerPattern then reads the server's values back and checks depth and the
 * field-of-view bounds.
 */
using System;
using Rendario.Common.Quantities;
using Rendario.Common.Metadata;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Patterning
{
    internal class PatternRectangle : RectangularPattern, IPatternRectangle, IRectangularPattern, IPattern, ICloneable, IEndpointDetectionPattern
    {
        /// <summary>
        /// Used until a caller sets FillStyle, and written to the server on every update pass.
        /// </summary>
        private PatternFillStyle fillStyle = PatternFillStyle.HOLLOW_IS;

        public PatternRectangle(PatterningApplicationManager patterningApplicationManager, BeamType beamType, IPatterningApplication patterningApplication,
            Size<Length> size, Length depth, Angle rotation)
            : base(patterningApplicationManager, beamType, patterningApplication, size, depth, rotation)
        {

        }

        public PatternFillStyle FillStyle
        {
            get
            {
                return this.fillStyle;
            }
            set
            {
                this.fillStyle = value;
            }
        }

        public override System.Object Clone()
        {
            // Shallow copy: reference-type fields are shared with the original, unlike the
            // polygon's Clone, which copies its point list.
            return this.MemberwiseClone();
        }


        public override void AddOffset(Length x, Length y)
        {
            // Only the centre moves; size and rotation stay as they are.
            centerLocation.X += x;
            centerLocation.Y += y;
        }

        public override SDBPATTERNEXLIBLib.IPatternShapeEx CreateServerPattern(SDBPATTERNEXLIBLib.IPatternFactoryEx serverPatternFactory)
        {
            // Locks on the pattern itself, so this can't run alongside other code that locks the
            // same instance. Factory errors are rethrown as SALPatterningException with the cause
            // kept.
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

        public override void UpdateServerPatternBeforeAddToServerList(SDBPATTERNEXLIBLib.IPatternShapeEx serverPattern)
        {
            // The false flag skips the pause that the later pass takes before Depth is written.
            SetServerPatternProperties((SDBPATTERNEXLIBLib.PatternRectangleEx)serverPattern, false);
        }

        public override void UpdateServerPatternAfterAddToServerList(SDBPATTERNEXLIBLib.IPatternShapeEx serverPattern)
        {
            SetServerPatternProperties((SDBPATTERNEXLIBLib.PatternRectangleEx)serverPattern, true);
        }

        /// <summary>
        /// The checks run on the server's values, so they see what was really written and not the
        /// local fields.
        /// </summary>
        public override void ValidateServerPattern( SDBPATTERNEXLIBLib.IPatternShapeEx serverPattern, Length hfw )
        {
            SDBPATTERNEXLIBLib.PatternRectangleEx serverRectanglePattern = ( SDBPATTERNEXLIBLib.PatternRectangleEx )serverPattern;
            double depth = serverRectanglePattern.Depth.Value;
            if( depth <= 0 )
            {
                throw new SALPatterningException( string.Format( "Pattern has an invalid depth of {0}", depth ) );
            }
            // The pattern's width is tested along X and its length along Y, with no rotation,
            // against a square field of plus or minus half the HFW. For example, with an HFW of 10
            // the limit is 5, and a width of 4 centred at X = 3.5 reaches 5.5, so the pattern is
            // rejected.
            double halfHfw = ( double )( hfw / 2 );
            double halfWidth = serverRectanglePattern.Width.Value / 2;
            double halfLength = serverRectanglePattern.Length.Value / 2;
            if( serverRectanglePattern.CenterX.Value + halfWidth > halfHfw
                || serverRectanglePattern.CenterX.Value - halfWidth < -halfHfw
                || serverRectanglePattern.CenterY.Value + halfLength > halfHfw
                || serverRectanglePattern.CenterY.Value - halfLength < -halfHfw )
            {
                throw new PatternOutsideFieldOfViewException( string.Format( "Pattern is outside of field of view. HFW: {0} \n"
					+ " Pattern X: {1}  Y: {2}  Width: {3}  Height: {4}", hfw,
					serverRectanglePattern.CenterX.Value, serverRectanglePattern.CenterY.Value,
					serverRectanglePattern.Width.Value, serverRectanglePattern.Length.Value ) );
            }
        }

        public override string ToString()
        {
            // h is size.Height, which is sent to the server as its Length.
            return string.Format("Rectangle(x={0} y={1} w={2} h={3} d={4})", centerLocation.X, centerLocation.Y, size.Width, size.Height, depth);
        }

        private void SetServerPatternProperties(SDBPATTERNEXLIBLib.PatternRectangleEx serverPattern, bool updateAferAddToServerList)
        {
            // A set application the manager can't map throws before any property is touched. With
            // no application, the server's own setting stays.
            SDBPATTERNEXLIBLib.PatternApplication serverPatternApplication = null;
            if (PatterningApplication != null)
            {
                serverPatternApplication = PatterningApplicationManager.GetPatterningApplicationObject(PatterningApplication);
                if (serverPatternApplication == null)
                {
                    throw new SALPatterningException("Patterning application is not supported");
                }
            }

            // Holds the name of the property being written, so the wrapped error says which one
            // failed. It is null if the Application comparison itself throws.
            string propertyName = null;
            try
            {
                // Application and Beam are written only when they differ from the server's values;
                // all other properties are written on every pass.
                if (serverPatternApplication != null
                    && serverPatternApplication != serverPattern.Application)
                {
                    propertyName = "Application";
                    serverPattern.Application = serverPatternApplication;
                }

                if (serverPattern.Beam.Value != BeamTypeHelper.GetPlatformBeamType(BeamType))
                {
                    propertyName = "Beam";
                    serverPattern.Beam.Value = BeamTypeHelper.GetPlatformBeamType(BeamType);
                }
                propertyName = "Width";
                serverPattern.Width.Value = (double)size.Width;
                propertyName = "Length";
                // The server names the second dimension Length, so the rectangle's height goes
                // there.
                serverPattern.Length.Value = (double)size.Height;
                propertyName = "CenterX";
                serverPattern.CenterX.Value = (double)centerLocation.X;
                propertyName = "CenterY";
                serverPattern.CenterY.Value = (double)centerLocation.Y;
                propertyName = "FillStyle";
                serverPattern.FillStyle.Value = PatternFillStyleHelper.GetFillStyle(fillStyle);
                propertyName = "Rotation";
                serverPattern.Rotation.Value = GetFlippedRotation();
                propertyName = "VolumePerDose";
                // On the first pass an unset VolumePerDose is filled from the reciprocal of the
                // server's current value. The second pass reuses that stored value, so the
                // correction factor is applied once to the same base on each write and never
                // builds up on a value read back from the server.
                if (VolumePerDose == null)
                {
                    VolumePerDose = new VolumeChargeDensity(1.0 / serverPattern.VolumePerDose.Value);
                }
                // The stored value's Invert() result times the application's CorrectionFactor, or
                // times 1.0 with no application, is sent to the server.
                serverPattern.VolumePerDose.Value = (double)(VolumePerDose.Invert() * (PatterningApplication == null ? 1.0 : PatterningApplication.CorrectionFactor));
                propertyName = "unspecified IPatternShapeEx parameter";
                this.AssignPatternParameters(serverPattern);
                // Area, overlap, pitch, scan type and scan direction are optional. When unset, the
                // server keeps whatever value it already has.
                if (area != null)
                {
                    propertyName = "Area";
                    serverPattern.Area.Value = area.Value;
                }
                if (overlap != null)
                {
                    propertyName = "OverlapX";
                    // Overlap is sent as plain percent numbers.
                    serverPattern.OverlapX.Value = overlap.Value.X.GetValue(PercentType.PERCENT);
                    propertyName = "OverlapY";
                    serverPattern.OverlapY.Value = overlap.Value.Y.GetValue(PercentType.PERCENT);
                }
                if (pitch != null)
                {
                    propertyName = "PitchX";
                    serverPattern.PitchX.Value = (double)pitch.Value.X;
                    propertyName = "PitchY";
                    serverPattern.PitchY.Value = (double)pitch.Value.Y;
                }
                if (scanType.HasValue)
                {
                    propertyName = "ScanType";
                    serverPattern.ScanType.Value = ScanTypeHelper.GetRectangularScanType(scanType.Value);
                }
                if (scanDirection.HasValue)
                {
                    propertyName = "ScanDirection";
                    serverPattern.ScanDirection.Value = ScanDirectionHelper.GetServerRectangularScanDirection(scanDirection.Value);
                }
                // Only the pass after the pattern joins the server list pauses here, just before
                // Depth is written.
                if (updateAferAddToServerList)
                {
                    Sleeping.Sleep(0);
                }
                propertyName = "Depth";
                serverPattern.Depth.Value = (double)depth;
                if (dose != null)
                {
                    // Dose is set only on server patterns that expose IPatternShapeControlEx, and
                    // is converted from SAL units first. On other patterns a set dose is skipped
                    // without an error.
                    if (serverPattern is SDBPATTERNEXLIBLib.IPatternShapeControlEx)
                    {
                        propertyName = "Dose";
                        ((SDBPATTERNEXLIBLib.IPatternShapeControlEx)serverPattern).Dose.Value = ConvertDoseFromSALUnits(dose.Value);
                    }
                }
                if (passes != null)
                {
                    propertyName = "PassCount";
                    serverPattern.PassCount.Value = passes.Value;
                }
                if (totalTime != null)
                {
                    propertyName = "TotalTime";
                    serverPattern.TotalTime.Value = (double)totalTime;
                }
            }
            catch (Exception ex)
            {
                throw new SALPatterningException("Could not set pattern property, '" + propertyName + "', due to error: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Explicit interface member that only forwards to the inherited GISNeedlePosition
        /// property.
        /// </summary>
        string IPattern.GISNeedlePosition
        {
            get => this.GISNeedlePosition;
            set => this.GISNeedlePosition = value;
        }
    }
}
