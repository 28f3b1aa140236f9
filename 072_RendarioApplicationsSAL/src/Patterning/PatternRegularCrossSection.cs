/*
 * Holds a regular cross-section pattern's scan settings on the client and copies them onto the
 * matching server shape. The server shape comes from a factory. SetServerPatternProperties then
 * runs twice around adding the shape to the server list: before the add it follows the base class
 * update, and after the add it pauses before writing Depth. Each write records the name of the
 * property being set, so a failure reports which assignment broke. ValidateServerPattern checks
 * the server shape's depth and that its rectangle lies inside a square field centred on the origin
 * with half-size hfw/2.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.XT.ViewServer.gen;
using BeamTypeHelper = Rendario.Applications.SAL.Infrastructure.BeamTypeHelper;
using RCSScanMethod = Rendario.Applications.SAL.RCSScanMethod;
using ScanDirectionHelper = Rendario.Applications.SAL.Patterning.ScanDirectionHelper;
using ScanTypeHelper = Rendario.Applications.SAL.Patterning.ScanTypeHelper;
using Sleeping = Rendario.Applications.SAL.Sleeping;

namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>
    /// Adds three scan settings to the inherited cross-section geometry. These settings reach the
    /// server only through SetServerPatternProperties.
    /// </summary>
    internal class PatternRegularCrossSection : PatternCrossSection, IPatternRegularCrossSection
    {
        /// <summary>
        /// Written to the server only when scanMethod is MultiScanPass. Null leaves the server's
        /// value untouched.
        /// </summary>
        private int? multiScanPassCount;
        private double? scanRatio;

        /// <summary>
        /// Defaults to SpiralScan, so MultiScanPassCount and ScanRatio are not sent until the
        /// method is set to MultiScanPass.
        /// </summary>
        private RCSScanMethod? scanMethod = RCSScanMethod.SpiralScan;

        public PatternRegularCrossSection(PatterningApplicationManager patterningApplicationManager, BeamType beamType, IPatterningApplication patterningApplication, Size<Length> size, Length depth, Angle rotation)
            : base(patterningApplicationManager, beamType, patterningApplication, size, depth, rotation)
        {
        }

        public override IPatternShapeEx CreateServerPattern(IPatternFactoryEx serverPatternFactory)
        {
            // Serializes creation with any other code that locks on this same instance.
            lock (this)
            {
                try
                {
                    return serverPatternFactory.CreateRegularCrossSection();
                }
                catch (Exception ex)
                {
                    // Any factory failure is rewrapped, so callers see only
                    // SALPatterningException, with the original as the inner exception.
                    throw new SALPatterningException("Could not create create server pattern", ex);
                }
            }
        }

        public RCSScanMethod? ScanMethod
        {
            get => scanMethod;
            set => scanMethod = value;
        }

        public int? MultiScanPassCount
        {
            get => multiScanPassCount;
            set => multiScanPassCount = value;
        }

        public double? ScanRatio
        {
            get => scanRatio;
            set => scanRatio = value;
        }

        public override void UpdateServerPatternBeforeAddToServerList(IPatternShapeEx serverPattern)
        {
            // The base update runs first, then the cross-section properties are copied without the
            // pause.
            base.UpdateServerPatternBeforeAddToServerList(serverPattern);
            SetServerPatternProperties((PatternRegularCrossSectionEx)serverPattern, updateAferAddToServerList: false);
        }

        public override void UpdateServerPatternAfterAddToServerList(IPatternShapeEx serverPattern)
        {
            // Runs only this class's property copy, not the base update, and takes the pause
            // branch before Depth is written.
            SetServerPatternProperties((PatternRegularCrossSectionEx)serverPattern, updateAferAddToServerList: true);
        }

        public override void ValidateServerPattern(IPatternShapeEx serverPattern, Length hfw)
        {
            // Reads the values already on the server shape, not this object's fields.
            var csPatern = (PatternRegularCrossSectionEx)serverPattern;
            double csDepth = csPatern.Depth.Value;
            // Zero counts as invalid along with negative depths.
            if (csDepth <= 0)
            {
                throw new SALPatterningException($"Pattern has an invalid depth of {csDepth}");
            }
            // Example: an hfw of 100 gives a limit of 50; a pattern centred at X 40 with Width 30
            // reaches 55 and fails the check.
            double limit = hfw / 2;
            double halfWidth = csPatern.Width.Value / 2;
            double halfLength = csPatern.Length.Value / 2;
            // Width is checked along X and Length along Y, against the same limit on both axes.
            if (csPatern.CenterX.Value + halfWidth > limit || csPatern.CenterX.Value - halfWidth < -limit ||
                csPatern.CenterY.Value + halfLength > limit || csPatern.CenterY.Value - halfLength < -limit)
            {
                throw new PatternOutsideFieldOfViewException($"Pattern is outside of field of view. HFW: {hfw} \n Pattern X: {csPatern.CenterX.Value}  Y: {csPatern.CenterY.Value}  Width: {csPatern.Width.Value}  Height: {csPatern.Length.Value}");
            }
        }

        /// <summary>
        /// Shows the locally stored values, which can differ from what the server shape currently
        /// holds.
        /// </summary>
        public override string ToString() => $"RegularCrossSection(x={centerLocation.X} y={centerLocation.Y} w={size.Width} h={size.Height} d={depth})";

        /// <summary>
        /// The Application and Beam writes happen only when the value differs. Optional values that
        /// are unset are skipped. The order of writes is fixed, with Depth written after the
        /// possible pause.
        /// </summary>
        private void SetServerPatternProperties(PatternRegularCrossSectionEx serverPattern, bool updateAferAddToServerList)
        {
            // The application has to be set first so the pattern hardness is correct.
            var patterningApplication = (PatternApplication)null;
            // A null PatterningApplication skips the lookup and leaves the server shape's
            // application as it is. A non-null one the manager cannot resolve aborts before
            // anything is written.
            if (PatterningApplication != null)
            {
                patterningApplication = PatterningApplicationManager.GetPatterningApplicationObject(PatterningApplication);
                if (patterningApplication == null)
                {
                    throw new SALPatterningException("Patterning application is not supported");
                }
            }

            // Updated before each write so that the catch block can name the property that failed.
            string currentProperty = null;
            try
            {
                if (patterningApplication != null && patterningApplication != serverPattern.Application)
                {
                    currentProperty = nameof(serverPattern.Application);
                    serverPattern.Application = patterningApplication;
                }

                // The SAL beam type is mapped to the platform type on both the compare and the
                // write.
                if (serverPattern.Beam.Value != BeamTypeHelper.GetPlatformBeamType(BeamType))
                {
                    currentProperty = nameof(serverPattern.Beam);
                    serverPattern.Beam.Value = BeamTypeHelper.GetPlatformBeamType(BeamType);
                }

                currentProperty = nameof(serverPattern.Width);
                serverPattern.Width.Value = size.Width;

                currentProperty = nameof(serverPattern.Length);
                serverPattern.Length.Value = size.Height;

                currentProperty = nameof(serverPattern.CenterX);
                serverPattern.CenterX.Value = centerLocation.X;

                currentProperty = nameof(serverPattern.CenterY);
                serverPattern.CenterY.Value = centerLocation.Y;

                currentProperty = nameof(serverPattern.Rotation);
                serverPattern.Rotation.Value = GetFlippedRotation();

                // A generic label, because AssignPatternParameters writes several shape properties
                // under this one name.
                currentProperty = "unspecified IPatternShapeEx parameter";
                AssignPatternParameters(serverPattern);

                if (area != null)
                {
                    currentProperty = nameof(serverPattern.Area);
                    serverPattern.Area.Value = area.Value;
                }

                if (overlap.HasValue)
                {
                    currentProperty = nameof(serverPattern.OverlapX);
                    serverPattern.OverlapX.Value = overlap.Value.X.GetValue(PercentType.Relative);

                    currentProperty = nameof(serverPattern.OverlapY);
                    serverPattern.OverlapY.Value = overlap.Value.Y.GetValue(PercentType.Relative);
                }

                if (pitch.HasValue)
                {
                    currentProperty = nameof(serverPattern.PitchX);
                    serverPattern.PitchX.Value = pitch.Value.X;

                    currentProperty = nameof(serverPattern.PitchY);
                    serverPattern.PitchY.Value = pitch.Value.Y;
                }

                if (scanType.HasValue)
                {
                    currentProperty = nameof(serverPattern.ScanType);
                    serverPattern.ScanType.Value = ScanTypeHelper.GetRectangularScanType(scanType.Value);
                }

                // Both conditions are required. A stored count is ignored while the scan method is
                // SpiralScan or null.
                if (multiScanPassCount.HasValue && scanMethod == RCSScanMethod.MultiScanPass)
                {
                    currentProperty = nameof(serverPattern.MultiScanPassCount);
                    serverPattern.MultiScanPassCount.Value = multiScanPassCount.Value;
                }

                if (scanRatio.HasValue && scanMethod == RCSScanMethod.MultiScanPass)
                {
                    currentProperty = nameof(serverPattern.ScanRatio);
                    serverPattern.ScanRatio.Value = scanRatio.Value;
                }

                if (scanDirection.HasValue)
                {
                    currentProperty = nameof(serverPattern.ScanDirection);
                    serverPattern.ScanDirection.Value = ScanDirectionHelper.GetServerRectangularScanDirection(scanDirection.Value);
                }

                if (scanMethod.HasValue)
                {
                    currentProperty = nameof(serverPattern.ScanMethod);
                    serverPattern.ScanMethod.Value = RCSScanMethodHelper.GetServerRCSScanMethod(scanMethod.Value);
                }

                // Only the after-add pass pauses, and it does so before Depth is set.
                if (updateAferAddToServerList)
                {
                    Sleeping.Sleep(0, 275, "SetServerPatternProperties");
                }

                currentProperty = nameof(serverPattern.Depth);
                serverPattern.Depth.Value = depth;


                // Dose goes only to server shapes that implement IPatternShapeControlEx. It is
                // scaled by ConvertDoseFromSALUnits, so 5 is sent as 5e-12.
                if (dose != null && serverPattern is IPatternShapeControlEx controlPattern)
                {
                    currentProperty = nameof(controlPattern.Dose);
                    controlPattern.Dose.Value = PatternShape.ConvertDoseFromSALUnits(dose.Value);
                }

                if (passes.HasValue)
                {
                    currentProperty = nameof(serverPattern.PassCount);
                    serverPattern.PassCount.Value = passes.Value;
                }

                if (totalTime != null)
                {
                    currentProperty = nameof(serverPattern.TotalTime);
                    serverPattern.TotalTime.Value = totalTime.Value;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the helper mappings, is rewrapped with the
                // last recorded property name and the inner message.
                throw new SALPatterningException("Could not set pattern property, '" + currentProperty + "', due to error: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Explicit IPattern implementation that forwards to the GISNeedlePosition property
        /// inherited from PatternShape.
        /// </summary>
        string IPattern.GISNeedlePosition
        {
            get => GISNeedlePosition;
            set => GISNeedlePosition = value;
        }
    }
}
