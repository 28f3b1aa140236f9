/*
 * Defines a rectangular cross-section pattern that can shift its own center by a cut-edge
 * calibration offset just before its server pattern is added to the server list. When
 * EnableCutEdgeOffsets is set, the before-add hook reads the ion beam's target scan rotation, beam
 * current and high voltage, and looks up a calibrated offset. It rotates that offset by the
 * pattern's Rotation and adds it to centerLocation. The after-add and validate hooks do nothing.
 */
using System;
using System.Linq;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Alignments;
using Rendario.XT.ViewServer.gen;
using Enumerable = System.Linq.Enumerable;

namespace Rendario.Applications.SAL.Patterning
{
    internal abstract class PatternCrossSection : RectangularPattern, ICutEdgeApplication
    {
        private bool enableCutEdgeOffsets = false;

        public PatternCrossSection(PatterningApplicationManager patterningApplicationManager, BeamType beamType,
            IPatterningApplication patterningApplication, Size<Length> size, Length depth, Angle rotation)
            : base(patterningApplicationManager, beamType, patterningApplication, size, depth, rotation)
        {
        }

        public bool EnableCutEdgeOffsets
        {
            get { return enableCutEdgeOffsets; }
            set { enableCutEdgeOffsets = value; }
        }

        public override void UpdateServerPatternBeforeAddToServerList(IPatternShapeEx serverPattern)
        {
            if (EnableCutEdgeOffsets == false)
            {
                return;
            }
            var microscope = Microscope.GetMicroscopeInterface();
            var alignments = ((IMicroscopeAlignments) microscope).Alignments;
            if (alignments == null || alignments.CutEdgeCalibration.IsAvailable == false)
            {
                return;
            }
            // Calibration is looked up by the pattern's angle relative to the ion beam scan, so
            // changing the scan rotation changes which offset is found.
            var patternRotationRelativeToBeam = Rotation - microscope.Beams.IonBeam.ScanRotation.TargetValue;
            var beamCurrent = microscope.Beams.IonBeam.BeamCurrent.TargetValue;
            var highVoltage = microscope.Beams.IonBeam.HighVoltage.TargetValue;
            var apertureIndex = microscope.Beams.IonBeam.Apertures.GetApertureIndexByBeamCurrent(beamCurrent);
            var offset =
                alignments.CutEdgeCalibration.GetCutEdgeCalibrationOffset(highVoltage, apertureIndex,
                    patternRotationRelativeToBeam);

            // An empty point means no calibration matched, so the center is left unchanged.
            if (offset == Point<Length>.Empty)
            {
                SalLogger.Log("No cut-edge offset was found");
                return;
            }
            SalLogger.Log(string.Format("Applying cut-edge offset to mill pattern: ({0},{1})", offset.X.GetValue(), offset.Y.GetValue()));
            // Worked case: with Rotation 0, rotY equals offset.X and rotX equals offset.Y, so the
            // center moves by exactly (offset.X, offset.Y).
            Length rotY = offset.Y*Math.Sin(Rotation) + offset.X*Math.Cos(Rotation);
            Length rotX = offset.Y * Math.Cos(Rotation) - offset.X * Math.Sin(Rotation);
            centerLocation.X += rotY;
            centerLocation.Y += rotX;
        }

        public override void UpdateServerPatternAfterAddToServerList(IPatternShapeEx serverPattern)
        {
        }

        public override void ValidateServerPattern(IPatternShapeEx serverPattern, Length hfw)
        {
        }

        /// <summary>
        /// This is a shallow copy, so reference-type fields are shared with the clone.
        /// </summary>
        public override object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Shifts the center directly, without the rotation that is applied to cut-edge offsets.
        /// </summary>
        public override void AddOffset(Length x, Length y)
        {
            centerLocation.X += x;
            centerLocation.Y += y;
        }
    }
}
