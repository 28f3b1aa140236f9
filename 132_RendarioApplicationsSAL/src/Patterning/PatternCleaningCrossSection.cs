/*
 * Describes a cleaning cross-section mill pattern, a rectangular cross section that the server
 * factory creates as a dedicated cleaning type. Before the server pattern is added, the base
 * update runs first so that any cut-edge shift of centerLocation is already in place when CenterX
 * and CenterY are written. Both update hooks then copy width, length, center, rotation and the
 * optional settings through SetServerPatternProperties, and ValidateServerPattern checks the
 * server-side depth and rectangle bounds against the horizontal field width.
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
    /// Inherits size, depth, rotation and the cut-edge offset switch from PatternCrossSection; only
    /// the server object type, its validation and its property copy differ.
    /// </summary>
    internal class PatternCleaningCrossSection : PatternCrossSection, IPatternCleaningCrossSection
    {
        /// <summary>
        /// The pixel multiplier applied to the last line of a horizontal line scan for cleaning cross section.
        /// The line dwell time will be multiplied by this value.
        /// </summary>
        public double? LastLineMultiplier { get; set; }

        /// <summary>
        /// Creates an instance of the PatternCleaningCrossSection class with the specified parameters
        /// </summary>
        /// <param name="patterningApplicationManager">Patterning application manager List the patterningApplication to be added to</param>
        /// <param name="beamType">Beam to assign to cross section</param>
        /// <param name="patterningApplication">Patterning application to assign to cross section</param>
        /// <param name="size">Width and height of the cross section</param>
        /// <param name="depth">Depth of the cross section.</param>
        /// <param name="rotation">Rotation of cross section</param>
        public PatternCleaningCrossSection(PatterningApplicationManager patterningApplicationManager, BeamType beamType, IPatterningApplication patterningApplication, Size<Length> size, Length depth, Angle rotation)
            : base(patterningApplicationManager, beamType, patterningApplication, size, depth, rotation)
        {

        }
        /// <summary>
        /// Creates the server object with CreateCleaningCrossSection while holding a lock on this
        /// instance, and wraps any failure in a SALPatterningException.
        /// </summary>
        public override SDBPATTERNEXLIBLib.IPatternShapeEx CreateServerPattern(SDBPATTERNEXLIBLib.IPatternFactoryEx serverPatternFactory)
        {
            lock (this)
            {
                try
                {
                    return serverPatternFactory.CreateCleaningCrossSection();
                }
                catch (Exception e)
                {
                    throw new SALPatterningException("Could not create create server pattern", e);
                }
            }
        }

        public override void UpdateServerPatternBeforeAddToServerList(SDBPATTERNEXLIBLib.IPatternShapeEx serverPattern)
        {
            // The base call runs first because it can move centerLocation; with the order
            // reversed, the server would get the unshifted center.
            base.UpdateServerPatternBeforeAddToServerList(serverPattern); // needed to apply cut-edge offsets when using Ion beam.
            SetServerPatternProperties((SDBPATTERNEXLIBLib.PatternCleaningCrossSectionEx)serverPattern, false);
        }

        /// <summary>
        /// The base update is not called here, so the cut-edge shift happens only on the before-add
        /// path and is not added a second time.
        /// </summary>
        public override void UpdateServerPatternAfterAddToServerList(SDBPATTERNEXLIBLib.IPatternShapeEx serverPattern)
        {
            SetServerPatternProperties((SDBPATTERNEXLIBLib.PatternCleaningCrossSectionEx)serverPattern, true);
        }

        public override void ValidateServerPattern(SDBPATTERNEXLIBLib.IPatternShapeEx serverPattern, Length hfw)
        {
            // The cast throws if the object is not a PatternCleaningCrossSectionEx created by this
            // class's factory call.
            SDBPATTERNEXLIBLib.PatternCleaningCrossSectionEx culsEx = (SDBPATTERNEXLIBLib.PatternCleaningCrossSectionEx)serverPattern;

            double depth = culsEx.Depth.Value;
            if (depth <= 0)
            {
                throw new SALPatterningException(string.Format("Pattern has an invalid depth of {0}", depth));
            }

            // Half-extents: Width spans X and Length spans Y. With hfw 20 µm, CenterY −8 µm and
            // Length 6 µm, −8 − 3 = −11 < −10, so it throws.
            double halfFov = (hfw / 2);
            double width = culsEx.Width.Value / 2;
            double length = culsEx.Length.Value / 2;

            if (culsEx.CenterX.Value + width > halfFov ||
                culsEx.CenterX.Value - width < (-halfFov) ||
                culsEx.CenterY.Value + length > halfFov ||
                culsEx.CenterY.Value - length < (-halfFov))
            {
                throw new PatternOutsideFieldOfViewException(string.Format($"Pattern is outside of Fov: {hfw} \n" +
                                                                           $" Pattern X: {culsEx.CenterX.Value}  " +
                                                                           $"Y: {culsEx.CenterY.Value}  " +
                                                                           $"Width: {culsEx.Width.Value}  " +
                                                                           $"Height: {culsEx.Length.Value}"));
            }
        }

        public override string ToString()
        {
            return String.Format("CleaningCrossSection(x={0} y={1} w={2} h={3} d={4})",
                                    centerLocation.X, centerLocation.Y, size.Width, size.Height, depth);
        }

        /// <summary>
        /// Writes the rectangle's settings onto the server pattern, recording each property name in
        /// failedParam so the rethrown error says which write failed. Compared with the circle
        /// version, rotation is always written and the shared parameters are assigned before the
        /// optional settings.
        /// </summary>
        private void SetServerPatternProperties(SDBPATTERNEXLIBLib.PatternCleaningCrossSectionEx serverPattern, bool updateAferAddToServerList)
        {
            SDBPATTERNEXLIBLib.PatternApplication serverPatternApplication = null;
            // An application the manager cannot map is rejected before any property is written; a
            // null application leaves the server's as it is.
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

                failedParam = "Width";
                // size.Height is sent as the server's Length property; Width maps straight across.
                serverPattern.Width.Value = this.size.Width;
                failedParam = "Length";
                serverPattern.Length.Value = this.size.Height;


                failedParam = "CenterX";
                serverPattern.CenterX.Value = this.centerLocation.X; 
                failedParam = "CenterY";
                serverPattern.CenterY.Value = this.centerLocation.Y;
                failedParam = "Rotation";
                // Written unconditionally here, always through GetFlippedRotation.
                serverPattern.Rotation.Value = this.GetFlippedRotation();

                failedParam = "unspecified IPatternShapeEx parameter";
                // Shared parameters go in before area, overlap, pitch and scan settings, so those
                // later writes override any overlapping values.
                this.AssignPatternParameters(serverPattern);
                this.AssignPatternParametersServerSpecific(serverPattern);   

                if (this.area != null)
                {
                    failedParam = "Area";
                    serverPattern.Area.Value = this.area.Value;
                }
                if (this.overlap != null)
                {
                    failedParam = "OverlapX";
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
                if (this.scanType != null)
                {
                    failedParam = "ScanType";
                    // Uses the rectangular scan type mapping, not the circular one the circle
                    // pattern uses.
                    serverPattern.ScanType.Value = ScanTypeHelper.GetRectangularScanType(this.scanType.Value);
                }
                // With no scan direction set, nothing is written and the server keeps its current
                // direction; there is no default as in the circle.
                if (this.scanDirection != null)
                {
                    failedParam = "ScanDirection";
                    serverPattern.ScanDirection.Value = ScanDirectionHelper.GetServerRectangularScanDirection(this.scanDirection.Value);
                }

                // The zero-length sleep runs only on the after-add path, just before Depth is
                // written.
                if (updateAferAddToServerList)
                {
                    Sleeping.Sleep(0);
                }
                
                failedParam = "Depth";
                serverPattern.Depth.Value = this.depth;

                // Dose is written only when it is set and the server object also implements
                // IPatternShapeControlEx, after conversion by ConvertDoseFromSALUnits.
                if (this.dose != null && (serverPattern is SDBPATTERNEXLIBLib.IPatternShapeControlEx))
                {
                    failedParam = "Dose";
                    ((serverPattern as SDBPATTERNEXLIBLib.IPatternShapeControlEx).Dose).Value = ConvertDoseFromSALUnits(this.dose.Value);
                }

                if (this.passes != null)
                {
                    failedParam = "PassCount";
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

        private void AssignPatternParametersServerSpecific(SDBPATTERNEXLIBLib.IPatternShapeEx serverPattern)
        {

        }

        /// <summary>
        /// Explicit IPattern implementation forwarding to this object's own GISNeedlePosition.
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
    }
}
