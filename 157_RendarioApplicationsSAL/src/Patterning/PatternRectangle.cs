/*
 * Models a rectangle mill pattern by center, size, depth and fill style on top of
 * RectangularPattern, and writes it onto a server rectangle made by the pattern factory. The
 * before-add and after-add updates both run SetServerPatternProperties, so the same properties are
 * written in both passes; only the after-add pass pauses before depth and the later values.
 * ValidateServerPattern checks the server's depth and that the unrotated rectangle lies inside a
 * square field of view hfw wide centered on the origin.
 */
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.XT.ViewServer.gen;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using System;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>
    /// Represents a rectangle pattern
    /// </summary>
    internal class PatternRectangle : RectangularPattern, IPatternRectangle
    {
        /// <summary>
        /// Fill style sent when FillStyle is never set.
        /// </summary>
        PatternFillStyle fillStyle = PatternFillStyle.PatternFillScan;

        /// <summary>
        /// Constructs PatternRectangle
        /// </summary>
        public PatternRectangle(PatterningApplicationManager patterningApplicationManager, BeamType beamType, IPatterningApplication patterningApplication, Size<Length> size, Length depth, Angle rotation)
            : base(patterningApplicationManager, beamType, patterningApplication, size, depth, rotation)
        {
        }

        /// <summary>
        /// Sets/gets pattern fill style
        /// </summary>
        public PatternFillStyle FillStyle
        {
            get { return fillStyle; }
            set { fillStyle = value; }
        }

        /// <summary>
        /// Clones pattern
        /// </summary>
        public override object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Adds offset to pattern
        /// </summary>
        public override void AddOffset(Length x, Length y)
        {
            // Only the center moves; size, depth and rotation stay, and the new center reaches the
            // server on the next property update.
            centerLocation.X += x;
            centerLocation.Y += y;
        }

        /// <summary>
        /// Creates a server pattern
        /// </summary>
        public override IPatternShapeEx CreateServerPattern(IPatternFactoryEx serverPatternFactory)
        {
            // The factory call runs under the instance lock; failures are wrapped with the
            // original as inner exception.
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
        /// Updates server pattern before it is added to the server
        /// </summary>
        public override void UpdateServerPatternBeforeAddToServerList(IPatternShapeEx serverPattern)
        {
            // false skips the pause that the after-add pass makes.
            SetServerPatternProperties((PatternRectangleEx)serverPattern, false);
        }

        /// <summary>
        /// Updates server pattern after it is added to the server
        /// </summary>
        public override void UpdateServerPatternAfterAddToServerList(IPatternShapeEx serverPattern)
        {
            SetServerPatternProperties((PatternRectangleEx)serverPattern, true);
        }

        /// <summary>
        /// Validates the server pattern with the FieldOfView
        /// </summary>
        public override void ValidateServerPattern(IPatternShapeEx serverPattern, Length hfw)
        {
            PatternRectangleEx serverPatternRectangle = (PatternRectangleEx)serverPattern;

            // Depth is checked first, so a non-positive depth is reported before any field-of-view
            // error.
            double depth = ((IParameterFloat)serverPatternRectangle.Depth).Value;
            if (depth <= 0.0)
                throw new SALPatterningException(string.Format("Pattern has an invalid depth of {0}", depth));

            // The field of view is treated as a square hfw wide centered on 0, so each border lies
            // hfw/2 from the center.
            double xRectBorderFromCenter = ((double)(hfw / 2.0));
            double yRectBorderFromCenter = ((double)(hfw / 2.0));

            double locationX = ((IParameterFloat)serverPatternRectangle.CenterX).Value;
            double locationY = ((IParameterFloat)serverPatternRectangle.CenterY).Value;
            double xDim = ((IParameterFloat)serverPatternRectangle.Width).Value / 2.0;
            double yDim = ((IParameterFloat)serverPatternRectangle.Length).Value / 2.0;

            // Each edge is compared with its border using half the width and length. Example: hfw
            // 100 gives borders at ±50; CenterX 40 with Width 30 reaches 55 > 50 and throws, while
            // CenterX 30 reaches 45 and passes.
            if ((locationX + xDim > xRectBorderFromCenter) || (locationX - xDim < -xRectBorderFromCenter) ||
                (locationY + yDim > yRectBorderFromCenter) || (locationY - yDim < -yRectBorderFromCenter))
                throw new PatternOutsideFieldOfViewException(string.Format(
                    "Pattern is outside of field of view. HFW: {0} \n Pattern X: {1}  Y: {2}  Width: {3}  Height: {4}",
                    hfw, locationX, locationY, ((IParameterFloat)serverPatternRectangle.Width).Value, ((IParameterFloat)serverPatternRectangle.Length).Value));
        }

        /// <summary>
        /// Converts pattern to string
        /// </summary>
        public override string ToString()
        {
            // Produces e.g. "Rectangle(x=.. y=.. w=.. h=.. d=..)" from the local center, size and
            // depth.
            return string.Format("Rectangle(x={0} y={1} w={2} h={3} d={4})", centerLocation.X,
                centerLocation.Y, size.Width, size.Height, depth);
        }

        /// <summary>
        /// Sets server pattern properties
        /// </summary>
        private void SetServerPatternProperties(PatternRectangleEx serverPattern, bool updateAferAddToServerList)
        {
            PatternApplication serverPatterningApplication = null;

            if (PatterningApplication != null)
            {
                serverPatterningApplication =
                    PatterningApplicationManager.GetPatterningApplicationObject(PatterningApplication);

                // This check sits before the try block, so its error is not wrapped with a
                // property name.
                if (serverPatterningApplication == null)
                    throw new SALPatterningException("Patterning application is not supported");
            }

            string currentPropertyName = null;
            try
            {
                // Application is reassigned only when it differs from the pattern's current one,
                // so the second pass normally leaves it as is.
                if (serverPatterningApplication != null && serverPatterningApplication != serverPattern.Application)
                {
                    currentPropertyName = "Application";
                    serverPattern.Application = serverPatterningApplication;
                }

                if (serverPattern.Beam.Value != BeamTypeHelper.GetPlatformBeamType(BeamType))
                {
                    currentPropertyName = "Beam";
                    serverPattern.Beam.Value = BeamTypeHelper.GetPlatformBeamType(BeamType);
                }

                currentPropertyName = "Width";
                serverPattern.Width.Value = size.Width;
                currentPropertyName = "Length";
                serverPattern.Length.Value = size.Height;
                currentPropertyName = "CenterX";
                serverPattern.CenterX.Value = centerLocation.X;
                currentPropertyName = "CenterY";
                serverPattern.CenterY.Value = centerLocation.Y;
                currentPropertyName = "FillStyle";
                serverPattern.FillStyle.Value = PatternFillStyleHelper.GetFillStyle(fillStyle);

                currentPropertyName = "Rotation";
                serverPattern.Rotation.Value = GetFlippedRotation();
                currentPropertyName = "VolumePerDose";
                // Allow dose and time overrides to work for objects created before this becoming a Pattern Settings driven value.
                if (VolumePerDose == null)
                {
                    // The server's current value is inverted and kept on this object, so later
                    // passes reuse it. Example: a server value of 0.5 stores 2, which the next
                    // statement inverts back to 0.5 times CorrectionFactor.
                    VolumePerDose = new VolumeChargeDensity(1.0 / serverPattern.VolumePerDose.Value);
                }

                // With no patterning application the factor is 1, so the inverse alone is sent.
                serverPattern.VolumePerDose.Value =
                    (((VolumeChargeDensity)VolumePerDose).Invert() * (PatterningApplication != null ? PatterningApplication.CorrectionFactor : 1));

                currentPropertyName = "unspecified IPatternShapeEx parameter";
                AssignPatternParameters(serverPattern);

                if (area != null)
                {
                    currentPropertyName = "Area";
                    serverPattern.Area.Value = area;
                }

                if (overlap != null)
                {
                    currentPropertyName = "OverlapX";
                    serverPattern.OverlapX.Value = ((Point<Percent>)overlap).X.GetValue(PercentType.Percent);
                    currentPropertyName = "OverlapY";
                    serverPattern.OverlapY.Value = ((Point<Percent>)overlap).Y.GetValue(PercentType.Percent);
                }

                if (pitch != null)
                {
                    currentPropertyName = "PitchX";
                    serverPattern.PitchX.Value = ((Point<Length>)pitch).X;
                    currentPropertyName = "PitchY";
                    serverPattern.PitchY.Value = ((Point<Length>)pitch).Y;
                }

                if (scanType != null)
                {
                    currentPropertyName = "ScanType";
                    serverPattern.ScanType.Value = ScanTypeHelper.GetRectangularScanType((RectangularScanType)scanType);
                }

                if (scanDirection != null)
                {
                    currentPropertyName = "ScanDirection";
                    serverPattern.ScanDirection.Value = ScanDirectionHelper.GetServerRectangularScanDirection((RectangularScanDirection)scanDirection);
                }


                // The pause falls only in the after-add pass, between the geometry and scan
                // settings and the depth, dose, gas, pass and time values.
                if (updateAferAddToServerList)
                    Sleeping.Sleep(100);

                currentPropertyName = "Depth";
                serverPattern.Depth.Value = depth;

                if (dose != null)
                {
                    if (serverPattern is IPatternShapeControlEx)
                    {
                        currentPropertyName = "Dose";
                        (serverPattern as IPatternShapeControlEx).Dose.Value = PatternShape.ConvertDoseFromSALUnits(dose.Value);
                    }
                }

                // Blank or whitespace-only positions are not sent; others go with a "1:" prefix to
                // patterns supporting IPatternShapeControlEx2.
                if (!string.IsNullOrWhiteSpace(gisNeedlePosition))
                {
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

                if (totalTime != null)
                {
                    currentPropertyName = "TotalTime";
                    serverPattern.TotalTime.Value = totalTime.Value;
                }
            }
            catch (Exception ex)
            {
                // Every failure inside the block is rethrown with the last recorded property name
                // and the original as inner exception.
                throw new SALPatterningException("Could not set pattern property, '" + currentPropertyName + "', due to error: " + ex.Message, ex);
            }
        }
    }
}
