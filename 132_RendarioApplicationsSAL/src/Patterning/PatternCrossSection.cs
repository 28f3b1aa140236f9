/*
 * Describes a rectangular cross-section mill pattern that can shift its own center by a cut-edge
 * calibration offset before it is sent to the server. When EnableCutEdgeOffsets is set and the
 * microscope reports an available calibration, the before-add update gets an offset for the ion
 * beam's current voltage, aperture and relative rotation. It rotates that offset into image
 * coordinates and adds it to centerLocation. The other server hooks do nothing here.
 */
using System;
using Rendario.Common.Quantities;
using Rendario.Common.Types;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;

namespace Rendario.Applications.SAL.Patterning
{
    internal class PatternCrossSection : RectangularPattern, ICutEdgeApplication
    {
        /// <summary>
        /// Defaults to false, so no offset is applied unless a caller turns it on.
        /// </summary>
        private bool enableCutEdgeOffsets;

        public PatternCrossSection(PatterningApplicationManager patterningApplicationManager, BeamType beamType, IPatterningApplication patterningApplication, Size<Length> size, Length depth, Angle rotation)
            : base(patterningApplicationManager, beamType, patterningApplication, size, depth, rotation)
        {

        }

        /// <summary>
        /// If set to true (default is false), then the application will check the calibration results and
        /// if a cut-edge offset is found, it will alter the position of the mill pattern accordingly.  See <see cref="ICutEdgeCalibration"/>.
        /// </summary>
        public bool EnableCutEdgeOffsets
        {
            get { return this.enableCutEdgeOffsets; }
            set { enableCutEdgeOffsets = value; }
        }

        public override void UpdateServerPatternBeforeAddToServerList(SDBPATTERNEXLIBLib.IPatternShapeEx serverPattern)
        {
            // Each call with the flag on shifts centerLocation again, so updating the same object
            // twice applies the offset twice.
            if (this.EnableCutEdgeOffsets)
            {
                IMicroscope microscope = Microscope.GetMicroscopeInterface();

                Alignments.IAlignments alignments = ((Alignments.IMicroscopeAlignments)microscope).Alignments; // inferface method
                // A null alignments object or an unavailable calibration leaves the pattern where
                // it is.
                if (alignments != null && alignments.CutEdgeCalibration.IsAvailable)
                {
                    // The offset is looked up for the pattern rotation relative to the ion beam
                    // scan rotation, with the aperture index chosen from the target beam current.
                    Angle patternRotation = Rotation - microscope.Beams.IonBeam.ScanRotation.TargetValue;
                    Current beamCurrent = microscope.Beams.IonBeam.BeamCurrent.TargetValue;
                    Voltage highVoltage = microscope.Beams.IonBeam.HighVoltage.TargetValue;
                    int apertureIndex = microscope.Beams.IonBeam.Apertures.GetApertureIndexByBeamCurrent(beamCurrent);
                    Point<Length> offset = alignments.CutEdgeCalibration.GetCutEdgeCalibrationOffset(highVoltage, apertureIndex, patternRotation);

                    // An empty offset only logs a message and leaves the center unchanged.
                    if (offset != Point<Length>.Empty)
                    {
                        SalLogger.Log(String.Format("Applying cut-edge offset to mill pattern: ({0},{1})", ((Quantity)offset.X).GetValue(SIPrefix.None), ((Quantity)offset.Y).GetValue(SIPrefix.None)));

                        // The offset is calibrated in microscope coordinates, but must be applied in image coordinates.  cos/sin delta depends on rotation.
                        Length offsetX = offset.Y * Math.Sin((Quantity)this.Rotation) + offset.X * Math.Cos((Quantity)this.Rotation);
                        // Rotates the offset by this.Rotation; at 90°, offsetX becomes offset.Y
                        // and offsetY becomes −offset.X.
                        Length offsetY = offset.Y * Math.Cos((Quantity)this.Rotation) - offset.X * Math.Sin((Quantity)this.Rotation);
                        this.centerLocation.X += offsetX;
                        this.centerLocation.Y += offsetY;
                    }
                    else
                    {
                        SalLogger.Log("No cut-edge offset was found");
                    }
                }
            }
        }

        public override void UpdateServerPatternAfterAddToServerList(SDBPATTERNEXLIBLib.IPatternShapeEx serverPattern)
        {
            
        }

        public override void ValidateServerPattern(SDBPATTERNEXLIBLib.IPatternShapeEx serverPattern, Length hfw)
        {

        }
        public override object Clone()
        {
            // Shallow copy: fields holding reference types are shared between the copy and the
            // original.
            return this.MemberwiseClone();
        }

        public override void AddOffset(Length x, Length y)
        {
            // Moves the center in place; the server pattern sees it only at the next property
            // update.
            this.centerLocation.X += x;
            this.centerLocation.Y += y;
        }
    }
}
