/*
 * Models a regular cross-section pattern. It keeps the local geometry and scan settings, creates
 * the matching server shape through the factory, and copies those settings onto it. The pattern
 * manager calls UpdateServerPatternBeforeAddToServerList before the shape joins the server list
 * and UpdateServerPatternAfterAddToServerList after, and both run the same property copy. Only the
 * second call pauses before Depth is written. ValidateServerPattern reads back the values already
 * on the server shape, so it only reflects local settings once one of the update passes has run.
 */
using System;
using Common;
using SDBPATTERNEXLIBLib;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Patterning
{

    internal class PatternRegularCrossSection : PatternCrossSection, IPatternRegularCrossSection
    {
        /// <summary>
        /// Null means "not set". This and scanRatio only reach the server when scanMethod is
        /// MultiScan.
        /// </summary>
        private int? multiScanPassCount;
        private double? scanRatio;

        /// <summary>
        /// Defaults to Distributed, so a new pattern sends a scan method even if the caller never
        /// sets one. Setting null leaves the server's ScanMethod untouched.
        /// </summary>
        private RCSScanMethod? scanMethod = RCSScanMethod.Distributed; // Set the default value as per PTM recommendation
        public PatternRegularCrossSection(
            PatterningApplicationManager patterningApplicationManager,
            BeamType beamType,
            IPatterningApplication patterningApplication,
            Size<Length> size,
            Length depth,
            Angle rotation) :
            base(patterningApplicationManager, beamType, patterningApplication, size, depth, rotation)
        {
        }

        /// <summary>
        /// Locks on the instance while asking the factory for a regular cross-section shape. Any
        /// factory failure is rethrown as SALPatterningException, with the original as inner
        /// exception.
        /// </summary>
        public override IPatternShapeEx CreateServerPattern(IPatternFactoryEx serverPatternFactory)
        {
            lock (this)
            {
                try
                {
                    return serverPatternFactory.CreateRegularCrossSection();
                }
                catch (Exception ex)
                {
                    throw new SALPatterningException("Could not create create server pattern", ex);
                }
            }
        }

        #region IPatternRegularCrossSection Members

        public RCSScanMethod? ScanMethod
        {
            get { return scanMethod; }
            set { scanMethod = value; }
        }

        public int? MultiScanPassCount
        {
            get
            {
                return multiScanPassCount;
            }

            set
            {
                multiScanPassCount = value;
            }
        }

        public double? ScanRatio
        {
            get
            {
                return scanRatio;
            }

            set
            {
                scanRatio = value;
            }
        }

        #endregion

        /// <summary>
        /// Lets the base class apply its settings first, then copies this pattern's properties
        /// without the pause used in the after-add pass.
        /// </summary>
        public override void UpdateServerPatternBeforeAddToServerList(IPatternShapeEx serverPattern)
        {
            base.UpdateServerPatternBeforeAddToServerList(serverPattern);
            SetServerPatternProperties((PatternRegularCrossSectionEx)serverPattern, false);
        }

        /// <summary>
        /// Unlike the before-add hook, this does not call the base class. It repeats the full
        /// property copy with updateAferAddToServerList true, which adds the pause before Depth is
        /// written.
        /// </summary>
        public override void UpdateServerPatternAfterAddToServerList(IPatternShapeEx serverPattern)
        {
            SetServerPatternProperties((PatternRegularCrossSectionEx)serverPattern, true);
        }

        /// <summary>
        /// Checks the server shape, not the local fields. Depth must be above zero. The rectangle
        /// centred on CenterX/CenterY, with Width along X and Length along Y, must lie inside the
        /// square from -hfw/2 to +hfw/2. Example: with half-HFW 50, CenterX 45 and Width 20 give a
        /// right edge of 55 &gt; 50, so PatternOutsideFieldOfViewException is thrown.
        /// </summary>
        public override void ValidateServerPattern(IPatternShapeEx serverPattern, Length hfw)
        {
            PatternRegularCrossSectionEx crossSectionEx = (PatternRegularCrossSectionEx)serverPattern;

            double depth = crossSectionEx.Depth.Value;
            if (depth <= 0)
            {
                throw new SALPatterningException(string.Format("Pattern has an invalid depth of {0}", depth));
            }

            // The half field width is converted to a plain double through Quantity, so it can be
            // compared with the server's raw numeric values.
            double halfHfw = (double)(Quantity)(hfw / 2);
            double halfWidth = crossSectionEx.Width.Value / 2;
            double halfLength = crossSectionEx.Length.Value / 2;

            if ((crossSectionEx.CenterX.Value + halfWidth > halfHfw) ||
                (crossSectionEx.CenterX.Value - halfWidth < -halfHfw) ||
                (crossSectionEx.CenterY.Value + halfLength > halfHfw) ||
                (crossSectionEx.CenterY.Value - halfLength < -halfHfw))
            {

                throw new PatternOutsideFieldOfViewException(
                    string.Format(
                        "Pattern is outside of field of view. HFW: {0} \n Pattern X: {1}  Y: {2}  Width: {3}  Height: {4}",
                        hfw,
                        crossSectionEx.CenterX.Value,
                        crossSectionEx.CenterY.Value,
                        crossSectionEx.Width.Value,
                        crossSectionEx.Length.Value));
            }
        }

        /// <summary>
        /// Built from the local centre, size and depth fields, so it can differ from what is on the
        /// server shape.
        /// </summary>
        public override string ToString()
        {
            return string.Format(
                "RegularCrossSection(x={0} y={1} w={2} h={3} d={4})",
                centerLocation.X,
                centerLocation.Y,
                size.Width,
                size.Height,
                depth);
        }

        /// <summary>
        /// Explicit IPattern implementation that just forwards to the class's own GISNeedlePosition
        /// property.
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

        /// <summary>
        /// Pushes local state onto the server shape. attributeToSet is updated before each write,
        /// so the wrapping exception names the property that failed. Optional values (area,
        /// overlap, pitch, scan settings, dose, passes, total time) are written only when non-null,
        /// which leaves the server's current value otherwise.
        /// </summary>
        private void SetServerPatternProperties(PatternRegularCrossSectionEx serverPattern, bool updateAferAddToServerList)
        {
            PatternApplication serverPatternApplication = null;

            // With no patterning application, the server shape keeps whatever application it
            // already has. An application the manager cannot map throws before any property is
            // written.
            if (PatterningApplication != null)
            {
                serverPatternApplication = PatterningApplicationManager.GetPatterningApplicationObject(PatterningApplication);

                if (serverPatternApplication == null)
                {
                    throw new SALPatterningException("Patterning application is not supported");
                }
            }

            string attributeToSet = null;
            try
            {
                // Compared by reference; the application is assigned only when it differs from the
                // one already on the shape.
                if (serverPatternApplication != null && serverPatternApplication != serverPattern.Application)
                {
                    attributeToSet = "Application";
                    serverPattern.Application = serverPatternApplication;
                }
                
                // The beam is written only when the platform beam type differs from the one
                // already on the server shape.
                if (serverPattern.Beam.Value != BeamTypeHelper.GetPlatformBeamType(BeamType))
                {
                    attributeToSet = "Beam";
                    serverPattern.Beam.Value = BeamTypeHelper.GetPlatformBeamType(BeamType);
                }

                attributeToSet = "Width";
                serverPattern.Width.Value = (double)(Quantity)size.Width;

                attributeToSet = "Length";
                // The local Height goes to the server's Length, which ValidateServerPattern treats
                // as the Y extent.
                serverPattern.Length.Value = (double)(Quantity)size.Height;

                attributeToSet = "CenterX";
                serverPattern.CenterX.Value = (double)(Quantity)centerLocation.X;

                attributeToSet = "CenterY";
                serverPattern.CenterY.Value = (double)(Quantity)centerLocation.Y;

                attributeToSet = "Rotation";
                // The server receives the value from GetFlippedRotation, not the raw rotation
                // field.
                serverPattern.Rotation.Value = GetFlippedRotation();

                // Gets a generic label because AssignPatternParameters writes several server
                // properties in one call.
                attributeToSet = "unspecified IPatternShapeEx parameter";
                AssignPatternParameters(serverPattern);
                
                if (area != null)
                {
                    attributeToSet = "Area";
                    serverPattern.Area.Value = area.Value;
                }
                
                if (overlap != null)
                {
                    attributeToSet = "OverlapX";
                    // Overlap is sent as a fraction, not a percentage.
                    serverPattern.OverlapX.Value = ((Point<Percent>)overlap).X.GetValue(PercentType.Fraction);
                    attributeToSet = "OverlapY";
                    serverPattern.OverlapY.Value = ((Point<Percent>)overlap).Y.GetValue(PercentType.Fraction);
                }

                if (pitch != null)
                {
                    attributeToSet = "PitchX";
                    serverPattern.PitchX.Value = (double)(Quantity)((Point<Length>)pitch).X;
                    attributeToSet = "PitchY";
                    serverPattern.PitchY.Value = (double)(Quantity)((Point<Length>)pitch).Y;
                }

                if (scanType != null)
                {
                    attributeToSet = "ScanType";
                    serverPattern.ScanType.Value = ScanTypeHelper.GetRectangularScanType((ScanType)scanType);
                }

                // The pass count is ignored unless the scan method is MultiScan, even when it is
                // set.
                if (multiScanPassCount != null && scanMethod == RCSScanMethod.MultiScan)
                {
                    attributeToSet = "MultiScanPassCount";
                    serverPattern.MultiScanPassCount.Value = (int)multiScanPassCount;
                }

                if (scanRatio != null && scanMethod == RCSScanMethod.MultiScan)
                {
                    attributeToSet = "ScanRatio";
                    serverPattern.ScanRatio.Value = (double)scanRatio;
                }

                if (scanDirection != null)
                {
                    attributeToSet = "ScanDirection";
                    serverPattern.ScanDirection.Value = ScanDirectionHelper.GetServerRectangularScanDirection((ScanDirection)scanDirection);
                }

                // The scan method is written after MultiScanPassCount and ScanRatio.
                if (scanMethod != null)
                {
                    attributeToSet = "ScanMethod";
                    serverPattern.ScanMethod.Value = RCSScanMethodHelper.GetServerRCSScanMethod((RCSScanMethod)scanMethod);
                }
                
                // The pause happens only in the after-add pass, between the scan settings and
                // Depth.
                if (updateAferAddToServerList)
                {
                    Sleeping.Sleep();
                }
                
                // Depth is always written and comes after the scan settings and the optional
                // pause.
                attributeToSet = "Depth";
                serverPattern.Depth.Value = (double)(Quantity)depth;

                // if Dose is used with this type of pattern it will set the VolumePerDose parameter of this pattern too.
                if (dose != null && serverPattern is IPatternShapeControlEx)
                {
                    // Only applies when the server shape also implements IPatternShapeControlEx.
                    // The SAL dose is scaled by 1e-12 through ConvertDoseFromSALUnits.
                    attributeToSet = "Dose";
                    ((IPatternShapeControlEx)serverPattern).Dose.Value = PatternShape.ConvertDoseFromSALUnits(dose.Value);
                }

                if (passes != null)
                {
                    attributeToSet = "PassCount";
                    serverPattern.PassCount.Value = passes.Value;
                }

                if (totalTime != null)
                {
                    attributeToSet = "TotalTime";
                    serverPattern.TotalTime.Value = totalTime.Value;
                }
            }
            catch (Exception exception)
            {
                // Every failure inside the try, including one from the base class parameters,
                // comes out as SALPatterningException with the last label set.
                throw new SALPatterningException("Could not set pattern property, '" + attributeToSet + "', due to error: " + exception.Message, exception);
            }
        }
    }
}
