/*
 * Builds SAL pattern objects in two ways: from geometry a caller supplies, through the public
 * Create methods, or by translating a server shape (IPatternShapeEx) into the matching SAL pattern
 * in CreatePatternFromXt. The translation casts the server shape according to its Type tag. It
 * then calls the matching Create method with the geometry wrapped in SAL quantities. Next it
 * copies the shared settings through GetBasicProperties and, for every type except stream files,
 * through GetBaseShapeProperties, and last it fills the type-specific fields. Each Create method
 * passes the shared PatterningApplicationManager to the new pattern, and any failure while
 * building becomes a logged SALPatterningException. Every server rotation goes through
 * FlipRotation before it is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;
using Rendario.XT.ViewServer.gen;
using Area = Rendario.Common.Quantities.Area;
using Time = Rendario.Common.Quantities.Time;
using VolumeFlowRate = Rendario.Common.Quantities.VolumeFlowRate;

namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>
    ///     Factory to create instances of pattern shapes
    /// </summary>
    internal class PatternFactory : IPatternFactory
    {
        /// <summary>
        ///     Reference to <see cref="PatterningApplicationManager" />
        /// </summary>
        internal readonly PatterningApplicationManager patterningApplicationManager;

        /// <summary>
        ///     Reference to the current session information <see cref="Infrastructure.ISessionInformation" />
        /// </summary>
        private readonly Infrastructure.ISessionInformation sessionInformation;

        #region Constructor

        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="patterningApplicationManager"></param>
        /// <param name="sessionInformation"></param>
        public PatternFactory(PatterningApplicationManager patterningApplicationManager,
            Infrastructure.ISessionInformation sessionInformation)
        {
            // Both references are stored without null checks. Every pattern this factory builds
            // receives the manager, and the manager also resolves applications by name. The
            // session information is used only by CreateStream.
            this.patterningApplicationManager = patterningApplicationManager;
            this.sessionInformation = sessionInformation;
        }

        #endregion

        /// <summary>
        /// Rectangle and circle are always supported. Cross sections count as supported only when
        /// the extension assembly loads and declares the endpoint-detection interface. Every other
        /// type is unsupported. The load and the type scan run again on every CrossSection query,
        /// because no result is cached.
        /// </summary>
        public bool IsPatternTypeSupported(SupportedPatternType patternType)
        {
            switch (patternType)
            {
                case SupportedPatternType.Rectangle:
                case SupportedPatternType.Circle:
                {
                    return true;
                }

                case SupportedPatternType.CrossSection:
                {
                    // Stays null when loading fails. The null-conditional call below then yields
                    // null, and the method returns false.
                    System.Reflection.Assembly sdbPatternExAssembly = null;

                    try
                    {
                        // Loads by assembly name. A missing or unloadable assembly throws, and the
                        // catch below handles it.
                        sdbPatternExAssembly = System.Reflection.Assembly.Load("Rendario.XT.ViewServer.gen.SDBPatternEx");
                    }
                    catch (Exception ex)
                    {
                        // The full exception text is logged and then swallowed, so a failed load
                        // turns into "unsupported" instead of an exception for the caller.
                        SalLogger.Log("Failed to load assembly Rendario.XT.ViewServer.gen.SDBPatternEx:\n" + ex);
                    }

                    // Looks for an exact full-name match among all types of the loaded assembly.
                    // Support depends only on whether this interface type exists.
                    Type patternEndpointsInter =
                        sdbPatternExAssembly?.GetTypes()
                            .FirstOrDefault(t => t.FullName == "Rendario.XT.ViewServer.gen.IPatternEndpointDetectionEx");

                    return patternEndpointsInter != null;
                }

                // Any other enum value is reported as unsupported.
                default:
                {
                    return false;
                }
            }
        }

        #region Pattern from server

        /// <summary>
        ///     Creates a SAL Pattern form a xt shape
        /// </summary>
        /// <param name="shape">The xt shape <see cref="IPatternShapeEx" /></param>
        /// <returns>
        ///     <see cref="IPattern" />
        /// </returns>
        internal IPattern CreatePatternFromXt(IPatternShapeEx shape)
        {
            // Dispatches on the server's type tag and then casts to the concrete server class. The
            // tag and the runtime class must agree, otherwise the cast throws
            // InvalidCastException.
            switch (shape.Type)
            {
                case enPatternType.PATTERN_RECTANGLE:
                {
                    // Each branch follows the same order: cast, create through the public factory
                    // method, copy the shared properties, then copy the type-specific ones.
                    var rect = (PatternRectangleEx)shape;
                    // Server rectangles are described by their center, but CreateRectangle takes
                    // the top-left corner. The corner's X is center X minus half the width, and
                    // its Y is center Y plus half the length. Example: center (10, 20), width 4,
                    // length 6 gives top-left (8, 23). The cast to PatternRectangle holds because
                    // CreateRectangle constructs that class.
                    var salShape = (PatternRectangle)CreateRectangle(
                        BeamTypeHelper.GetSALBeamType(rect.Beam.Value),
                        GetPatternForNewShape(rect.Application),
                        new Point<Length>(new Length(rect.CenterX.Value - rect.Width.Value / 2),
                            new Length(rect.CenterY.Value + rect.Length.Value / 2)),
                        new Size<Length>(new Length(rect.Width.Value), new Length(rect.Length.Value)),
                        new Length(rect.Depth.Value),
                        FlipRotation(rect.Rotation.Value));

                    // The server fill style is mapped to its SAL value through the helper.
                    salShape.FillStyle = PatternFillStyleHelper.GetFillStyle(rect.FillStyle.Value);
                    // After construction, the center is also assigned directly from the server's
                    // center values.
                    salShape.CenterLocation = new Point<Length>(new Length(rect.CenterX.Value),
                        new Length(rect.CenterY.Value));

                    // Shared properties come first. GetBasicProperties copies enable, blur,
                    // defocus, gas, beam, application, exclusion zone, duty cycles, refresh time
                    // and ID. GetBaseShapeProperties copies dwell, timing, dose and sputter data.
                    GetBasicProperties(salShape, rect);
                    GetBaseShapeProperties(salShape, shape);
                    salShape.Area = new Area(rect.Area.Value);
                    // Server overlaps are taken as decimal fractions, so 0.5 means 50 percent. Gas
                    // duty cycles, by contrast, are read as whole percentages.
                    salShape.Overlap = new Point<Percent>(new Percent(rect.OverlapX.Value, PercentType.Decimal),
                        new Percent(rect.OverlapY.Value, PercentType.Decimal));
                    salShape.Pitch = new Point<Length>(new Length(rect.PitchX.Value), new Length(rect.PitchY.Value));
                    // Rectangle-like shapes use the rectangular variants of the scan type and scan
                    // direction helpers. The circle uses the general ones.
                    salShape.ScanType = ScanTypeHelper.GetRectangularScanType(rect.ScanType.Value);
                    salShape.ScanDirection = ScanDirectionHelper.GetRectangularScanDirection(rect.ScanDirection.Value);
                    salShape.RelativeInteractionDiameter =
                        new Percent(rect.RelativeInteractionDiameter.Value, PercentType.Decimal);
                    salShape.LoopTime = new Time(rect.LoopTime.Value);
                    // The pass count is copied unchanged.
                    salShape.Passes = rect.PassCount.Value;

                    return salShape;
                }

                // The server center is passed through unchanged, because CreateCircle takes the
                // center rather than a corner.
                case enPatternType.PATTERN_CIRCLE:
                {
                    var ellipse = (PatternCircleEx)shape;
                    var salShape = (PatternCircle)CreateCircle(
                        BeamTypeHelper.GetSALBeamType(ellipse.Beam.Value),
                        GetPatternForNewShape(ellipse.Application),
                        new Point<Length>(new Length(ellipse.CenterX.Value), new Length(ellipse.CenterY.Value)),
                        new Length(ellipse.OuterDiameter.Value),
                        new Length(ellipse.InnerDiameter.Value),
                        new Length(ellipse.Depth.Value));

                    salShape.FillStyle = PatternFillStyleHelper.GetFillStyle(ellipse.FillStyle.Value);

                    GetBasicProperties(salShape, ellipse);
                    GetBaseShapeProperties(salShape, shape);
                    // CreateCircle has no rotation parameter, so the rotation is set after
                    // construction, still converted by FlipRotation.
                    salShape.Rotation = FlipRotation(ellipse.Rotation.Value);
                    salShape.RelativeInteractionDiameter =
                        new Percent(ellipse.RelativeInteractionDiameter.Value, PercentType.Decimal);
                    salShape.Area = new Area(ellipse.Area.Value);
                    salShape.Overlap = new Point<Percent>(new Percent(ellipse.OverlapX.Value, PercentType.Decimal),
                        new Percent(ellipse.OverlapY.Value, PercentType.Decimal));
                    salShape.Pitch = new Point<Length>(new Length(ellipse.PitchX.Value), new Length(ellipse.PitchY.Value));
                    salShape.ScanDirection = ScanDirectionHelper.GetScanDirection(ellipse.ScanDirection.Value);
                    salShape.ScanType = ScanTypeHelper.GetScanType(ellipse.ScanType.Value);
                    // Radial and tangential overlap and pitch are copied only for circles, in
                    // addition to the X/Y overlap and pitch.
                    salShape.OverlapRadial = new Percent(ellipse.OverlapRadial.Value, PercentType.Decimal);
                    salShape.OverlapTangential = new Percent(ellipse.OverlapTangential.Value, PercentType.Decimal);
                    salShape.PitchRadial = new Length(ellipse.PitchRadial.Value);
                    salShape.PitchTangential = new Length(ellipse.PitchTangential.Value);
                    salShape.LoopTime = new Time(ellipse.LoopTime.Value);
                    salShape.Passes = ellipse.PassCount.Value;
                    return salShape;
                }

                // Uses the same center-to-top-left conversion as the rectangle branch. Unlike the
                // rectangle branch, it copies no fill style.
                case enPatternType.PATTERN_CLEANING_CROSS_SECTION:
                {
                    var clnCrossSection = (PatternCleaningCrossSectionEx)shape;

                    var salShape = (PatternCleaningCrossSection)CreateCleaningCrossSection(
                        BeamTypeHelper.GetSALBeamType(clnCrossSection.Beam.Value),
                        GetPatternForNewShape(clnCrossSection.Application),
                        new Point<Length>(new Length(clnCrossSection.CenterX.Value - clnCrossSection.Width.Value / 2),
                            new Length(clnCrossSection.CenterY.Value + clnCrossSection.Length.Value / 2)),
                        new Size<Length>(new Length(clnCrossSection.Width.Value),
                            new Length(clnCrossSection.Length.Value)),
                        new Length(clnCrossSection.Depth.Value),
                        FlipRotation(clnCrossSection.Rotation.Value));

                    // As with the rectangle, the server center is assigned explicitly after
                    // construction.
                    salShape.CenterLocation = new Point<Length>(new Length(clnCrossSection.CenterX.Value),
                        new Length(clnCrossSection.CenterY.Value));

                    GetBasicProperties(salShape, clnCrossSection);
                    GetBaseShapeProperties(salShape, shape);
                    salShape.Area = new Area(clnCrossSection.Area.Value);
                    salShape.LoopTime = new Time(clnCrossSection.LoopTime.Value);
                    salShape.Passes = clnCrossSection.PassCount.Value;
                    salShape.Overlap = new Point<Percent>(new Percent(clnCrossSection.OverlapX.Value, PercentType.Decimal),
                        new Percent(clnCrossSection.OverlapY.Value, PercentType.Decimal));
                    salShape.Pitch = new Point<Length>(new Length(clnCrossSection.PitchX.Value),
                        new Length(clnCrossSection.PitchY.Value));
                    salShape.ScanType =
                        ScanTypeHelper.GetRectangularScanType(clnCrossSection.ScanType.Value);
                    salShape.ScanDirection =
                        ScanDirectionHelper.GetRectangularScanDirection(clnCrossSection.ScanDirection.Value);
                    salShape.RelativeInteractionDiameter = new Percent(
                        clnCrossSection.RelativeInteractionDiameter.Value, PercentType.Decimal);
                    return salShape;
                }

                // A line is given by its start and end points, which pass through unchanged. Its
                // overlap and pitch are single values rather than X/Y pairs.
                case enPatternType.PATTERN_LINE:
                {
                    var line = (PatternLineEx)shape;
                    var salShape = (PatternLine)CreateLine(
                        BeamTypeHelper.GetSALBeamType(line.Beam.Value),
                        GetPatternForNewShape(line.Application),
                        new Point<Length>(new Length(line.StartX.Value), new Length(line.StartY.Value)),
                        new Point<Length>(new Length(line.EndX.Value), new Length(line.EndY.Value)),
                        new Length(line.Depth.Value));

                    GetBasicProperties(salShape, line);
                    GetBaseShapeProperties(salShape, shape);
                    salShape.Overlap = new Percent(line.Overlap.Value, PercentType.Decimal);
                    salShape.Pitch = new Length(line.Pitch.Value);
                    // The server's Length value is copied into the SAL line's length property
                    // after construction.
                    salShape.Lenght = new Length(line.Length.Value);
                    // The rotation is still applied through FlipRotation, even though the
                    // endpoints already fixed the line's geometry.
                    salShape.Rotation = FlipRotation(line.Rotation.Value);
                    salShape.RelativeInteractionDiameter =
                        new Percent(line.RelativeInteractionDiameter.Value, PercentType.Decimal);
                    salShape.LoopTime = new Time(line.LoopTime.Value);
                    salShape.Passes = line.PassCount.Value;

                    return salShape;
                }

                case enPatternType.PATTERN_POLYGON:
                {
                    var polygon = (PatternPolygonEx)shape;
                    // The array is sized from the server point count. A polygon with zero points
                    // produces an empty array, which is still passed to CreatePolygon.
                    var points = new Point<Length>[polygon.Points.Count];
                    for (var i = 0; i < polygon.Points.Count; i++)
                    {
                        // The server's point accessors are 1-based, so loop index i reads element
                        // i + 1. With three points, elements 1, 2 and 3 go into array slots 0, 1
                        // and 2.
                        var xPos = polygon.Points.get_PositionX(i + 1);
                        var yPos = polygon.Points.get_PositionY(i + 1);
                        points[i] = new Point<Length>(new Length(xPos), new Length(yPos));
                    }

                    // The polygon is built from its vertex list. The center is assigned later from
                    // the server's center values.
                    var salShape = (PatternPolygon)CreatePolygon(
                        BeamTypeHelper.GetSALBeamType(polygon.Beam.Value),
                        GetPatternForNewShape(polygon.Application),
                        points,
                        new Length(polygon.Depth.Value),
                        FlipRotation(polygon.Rotation.Value));

                    GetBasicProperties(salShape, polygon);
                    GetBaseShapeProperties(salShape, shape);
                    // The polygon's area comes from TotalBeamArea rather than from an Area
                    // property.
                    salShape.Area = new Area(polygon.TotalBeamArea.Value);
                    salShape.Overlap = new Point<Percent>(new Percent(polygon.OverlapX.Value, PercentType.Decimal),
                        new Percent(polygon.OverlapY.Value, PercentType.Decimal));
                    salShape.Pitch = new Point<Length>(new Length(polygon.PitchX.Value), new Length(polygon.PitchY.Value));
                    salShape.LoopTime = new Time(polygon.LoopTime.Value);
                    salShape.Passes = polygon.PassCount.Value;
                    // The scan type uses the general helper, while the scan direction uses the
                    // rectangular one.
                    salShape.ScanType = ScanTypeHelper.GetScanType(polygon.ScanType.Value);
                    salShape.ScanDirection =
                        ScanDirectionHelper.GetRectangularScanDirection(polygon.ScanDirection.Value);
                    salShape.CenterLocation = new Point<Length>(new Length(polygon.CenterX.Value),
                        new Length(polygon.CenterY.Value));

                    return salShape;
                }

                // The bitmap file name is forwarded as given. The top-left corner is derived from
                // the center exactly as for rectangles.
                case enPatternType.PATTERN_BITMAP:
                {
                    var bitmap = (PatternBitmapEx)shape;
                    var salShape = (PatternBitmap)CreateBitmap(
                        BeamTypeHelper.GetSALBeamType(bitmap.Beam.Value),
                        GetPatternForNewShape(bitmap.Application),
                        bitmap.FileName.Value,
                        new Point<Length>(new Length(bitmap.CenterX.Value - bitmap.Width.Value / 2),
                            new Length(bitmap.CenterY.Value + bitmap.Length.Value / 2)),
                        new Size<Length>(new Length(bitmap.Width.Value), new Length(bitmap.Length.Value)),
                        FlipRotation(bitmap.Rotation.Value));

                    salShape.CenterLocation = new Point<Length>(new Length(bitmap.CenterX.Value),
                        new Length(bitmap.CenterY.Value));

                    GetBasicProperties(salShape, bitmap);
                    GetBaseShapeProperties(salShape, shape);
                    // CreateBitmap has no depth parameter, so depth is set after construction.
                    salShape.Depth = new Length(bitmap.Depth.Value);
                    salShape.Overlap = new Point<Percent>(new Percent(bitmap.OverlapX.Value, PercentType.Decimal),
                        new Percent(bitmap.OverlapY.Value, PercentType.Decimal));
                    salShape.Pitch = new Point<Length>(new Length(bitmap.PitchX.Value), new Length(bitmap.PitchY.Value));
                    salShape.ScanType = ScanTypeHelper.GetRectangularScanType(bitmap.ScanType.Value);
                    salShape.ScanDirection = ScanDirectionHelper.GetRectangularScanDirection(bitmap.ScanDirection.Value);
                    salShape.RelativeInteractionDiameter =
                        new Percent(bitmap.RelativeInteractionDiameter.Value, PercentType.Decimal);
                    // The fixed aspect ratio flag is copied unchanged.
                    salShape.FixedAspectRatio = bitmap.FixedAspect.Value;
                    salShape.LoopTime = new Time(bitmap.LoopTime.Value);
                    salShape.Passes = bitmap.PassCount.Value;
                    return salShape;
                }

                // Uses the same center-to-top-left conversion as the rectangle branch before
                // creating the regular cross section.
                case enPatternType.PATTERN_REGULAR_CROSS_SECTION:
                {
                    var rcs = (PatternRegularCrossSectionEx)shape;
                    var salShape = (PatternRegularCrossSection)CreateRegularCrossSection(
                        BeamTypeHelper.GetSALBeamType(rcs.Beam.Value),
                        GetPatternForNewShape(rcs.Application),
                        new Point<Length>(new Length(rcs.CenterX.Value - rcs.Width.Value / 2),
                            new Length(rcs.CenterY.Value + rcs.Length.Value / 2)),
                        new Size<Length>(new Length(rcs.Width.Value), new Length(rcs.Length.Value)),
                        new Length(rcs.Depth.Value),
                        FlipRotation(rcs.Rotation.Value));

                    // The scan method is mapped and set right after construction, before the
                    // shared properties are copied.
                    salShape.ScanMethod = RCSScanMethodHelper.GetSALRCSScanMethod(rcs.ScanMethod.Value);
                    salShape.CenterLocation = new Point<Length>(new Length(rcs.CenterX.Value),
                        new Length(rcs.CenterY.Value));

                    GetBasicProperties(salShape, rcs);
                    GetBaseShapeProperties(salShape, shape);
                    salShape.Overlap = new Point<Percent>(new Percent(rcs.OverlapX.Value, PercentType.Decimal),
                        new Percent(rcs.OverlapY.Value, PercentType.Decimal));
                    salShape.Pitch = new Point<Length>(new Length(rcs.PitchX.Value), new Length(rcs.PitchY.Value));
                    salShape.ScanType = ScanTypeHelper.GetRectangularScanType(rcs.ScanType.Value);
                    salShape.ScanDirection = ScanDirectionHelper.GetRectangularScanDirection(rcs.ScanDirection.Value);
                    salShape.RelativeInteractionDiameter =
                        new Percent(rcs.RelativeInteractionDiameter.Value, PercentType.Decimal);
                    // The multi-scan pass count and scan ratio are copied as raw values, without
                    // any quantity wrapper.
                    salShape.MultiScanPassCount = rcs.MultiScanPassCount.Value;
                    salShape.ScanRatio = rcs.ScanRatio.Value;
                    salShape.LoopTime = new Time(rcs.LoopTime.Value);
                    salShape.Passes = rcs.PassCount.Value;
                    return salShape;
                }

                // For stream files, the server center is used as the position and no corner is
                // derived.
                case enPatternType.PATTERN_STREAMFILE:
                {
                    var streamFile = (PatternStreamFileEx)shape;
                    var salShape = (PatternStreamFile)CreateStreamFile(
                        BeamTypeHelper.GetSALBeamType(streamFile.Beam.Value),
                        GetPatternForNewShape(streamFile.Application),
                        streamFile.FileName.Value,
                        new Point<Length>(new Length(streamFile.CenterX.Value), new Length(streamFile.CenterY.Value)),
                        FlipRotation(streamFile.Rotation.Value));

                    // Only GetBasicProperties runs here; GetBaseShapeProperties is not called for
                    // stream files. Dwell, dose and sputter values therefore stay as
                    // PatternStreamFile sets them, and total time is copied separately below.
                    GetBasicProperties(salShape, streamFile);
                    salShape.Passes = streamFile.PassCount.Value;
                    salShape.LoopTime = new Time(streamFile.LoopTime.Value);
                    salShape.TotalTime = new Time(streamFile.TotalTime.Value);
                    return salShape;
                }

                // These server types are recognised but not translated. They throw
                // NotImplementedException, and the message names the type.
                case enPatternType.PATTERN_ARC:
                case enPatternType.PATTERN_HOLE:
                case enPatternType.PATTERN_MULTI_ENDPOINT:
                {
                    throw new NotImplementedException("Pattern is not supported: " + shape.Type);
                }

                // Any type value not listed above throws ArgumentOutOfRangeException without a
                // message.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        ///     Gets all basic properties which are true for all patterns
        /// </summary>
        /// <param name="salPattern">SAL Pattern</param>
        /// <param name="serverPattern">server Pattern</param>
        private static void GetBaseShapeProperties(PatternShape salPattern, IPatternShapeEx serverPattern)
        {
            // Copies the timing, dose and sputter values that PatternShape subclasses share,
            // wrapping each raw server number in its SAL quantity type.
            salPattern.DwellTime = new Time(serverPattern.DwellTime.Value);
            salPattern.InteractionDiameter = new Length(serverPattern.InteractionDiameter.Value);
            salPattern.MaximumDosePerArea =
                new ElectricFluxDensity(serverPattern.MaximumDosePerArea.Value);

            salPattern.SaturationCurrentDensity =
                new SurfaceCurrentDensity(serverPattern.SaturationCurrentDensity.Value);
            // The saturation sputter rate is stored as a plain number, not as a quantity.
            salPattern.SaturationSputterRate = serverPattern.SaturationSputterRate.Value;
            salPattern.TotalDiameter = new Length(serverPattern.TotalDiameter.Value);
            salPattern.TotalTime = new Time(serverPattern.TotalTime.Value);
            salPattern.TotalVolumeSputterRate =
                new VolumeFlowRate(serverPattern.TotalVolumeSputterRate.Value);

            // Stores the reciprocal of the server value: a server VolumePerDose of 0.25 becomes 4.
            salPattern.VolumePerDose =
                new VolumeChargeDensity(1 / serverPattern.VolumePerDose.Value);

            // Only control-capable server shapes carry a dose. For other shapes Dose is left as it
            // was. When present, the value is converted through PatternShape.ConvertDoseToSALUnits
            // before it is stored.
            if (serverPattern is IPatternShapeControlEx)
            {
                salPattern.Dose =
                    PatternShape.ConvertDoseToSALUnits(((IPatternShapeControlEx)serverPattern).Dose.Value);
            }
        }

        /// <summary>
        ///     Gets all basic properties which are true for all patterns
        /// </summary>
        /// <param name="salPattern">SAL Pattern</param>
        /// <param name="serverPattern">server Pattern</param>
        private void GetBasicProperties(IPattern salPattern, IPatternShapeEx serverPattern)
        {
            // Copies the IPattern-level properties every server shape has, plus control-only
            // settings when the shape implements IPatternShapeControlEx. It is an instance method
            // because the application lookup needs the manager.
            salPattern.Enabled = serverPattern.Enable.Value;
            salPattern.Blur = new Length(serverPattern.Blur.Value);
            salPattern.Defocus = new Length(serverPattern.Defocus.Value);
            salPattern.GasType = serverPattern.GasType.Value;
            // The beam type and application were already passed to the Create call, and both are
            // set again here from the same server fields.
            salPattern.BeamType = BeamTypeHelper.GetSALBeamType(serverPattern.Beam.Value);
            // When the server shape has no application, PatterningApplication keeps whatever the
            // constructor set.
            if (serverPattern.Application != null)
            {
                // The application is resolved by name, and the manager's result is assigned as
                // returned.
                salPattern.PatterningApplication =
                    patterningApplicationManager.GetPatterningApplicationByName(serverPattern.Application.Name);
            }

            if (serverPattern is IPatternShapeControlEx shapeControl)
            {
                // Exclusion zones exist only on control-capable shapes, so this flag is never
                // touched for other shapes.
                salPattern.IsExclusionZone = shapeControl.ExclusionZone.Value;

                #region Set GasDutyCycles

                // see ticket 1099
                // Das Gas Setpoint PRV enthält neben dem eigentlichen Gas auch
                // wenn multiple Gase injiziert werden die duty cycles in der Form
                // "Pt:1,0;C:0,0", wenn mehr als 1 Gas im Pattern verwendet wird.

                var gasSetpoint = shapeControl.GasSetpoint.Value;
                // Creates the duty-cycle container first, so the IsAvailable check below always
                // has an object to read.
                if (salPattern.GasDutyCycles == null)
                {
                    salPattern.GasDutyCycles = new Infrastructure.GasDutyCycles();
                }

                // Only setpoints that contain a colon after at least one character are parsed. A
                // string with no colon, or one starting with a colon, leaves the duty cycles
                // unchanged.
                if (gasSetpoint.IndexOf(':') > 0)
                {
                    // Takes everything after the first colon and splits it on commas, then splits
                    // the gas type on '+'. The Nth number is paired with the Nth gas. Example:
                    // setpoint "G:40,60" with gas type "A+B" gives ["40","60"] and ["A","B"], so A
                    // gets 40 percent and B gets 60 percent.
                    var gasSetpointSub = gasSetpoint.Substring(gasSetpoint.IndexOf(':') + 1,
                        gasSetpoint.Length - gasSetpoint.IndexOf(':') - 1);
                    var oldStyleDutyCycles = gasSetpointSub.Split(new[] {','});
                    var gases = serverPattern.GasType.Value.Split(new[] {'+'});

                    // More numbers than gases cannot be paired, so that case only logs an error.
                    // Fewer numbers than gases leave the remaining gases without an entry.
                    if (gases.Length >= oldStyleDutyCycles.Length)
                    {
                        // Duty cycles are written only when the container reports itself
                        // available; otherwise the parsed values are discarded.
                        if (salPattern.GasDutyCycles != null && salPattern.GasDutyCycles.IsAvailable)
                        {
                            IDictionary<string, Percent> dutyCycles = new Dictionary<string, Percent>();
                            var index = 0;
                            foreach (var dutyCycle in oldStyleDutyCycles)
                            {
                                double dutyCycleDouble;
                                // double.TryParse uses the current culture. An entry that fails to
                                // parse is skipped, but index still advances, so later numbers
                                // stay paired with their own gas.
                                if (double.TryParse(dutyCycle.Trim(), out dutyCycleDouble))
                                {
                                    // Whole means 40 is read as 40 percent. If the same gas name
                                    // appears at two positions that both parse, Dictionary.Add
                                    // throws ArgumentException.
                                    dutyCycles.Add(gases[index], new Percent(dutyCycleDouble, PercentType.Whole));
                                }

                                index++;
                            }

                            // The whole dictionary is handed over in one call, and it can be empty
                            // if no entry parsed.
                            salPattern.GasDutyCycles.SetValue(dutyCycles);
                        }
                    }
                    else
                    {
                        SalLogger.LogError("Found more duty cycles than gasses, so unable to resolve duty cycles.");
                    }
                }

                #endregion
            }

            // Refresh time and ID are copied for every shape, whether or not it is
            // control-capable.
            salPattern.RefreshTime = new Time(serverPattern.RefreshTime.Value);
            salPattern.ID = serverPattern.ID;
        }

        /// <summary>
        ///     Gets only the the gas specific properties.
        /// </summary>
        /// <param name="salPattern">SAL Pattern</param>
        /// <param name="serverPattern">server Pattern</param>
        private static void SetSalGasPatternPropertiesFromSeverPattern(IPattern salPattern,
            IPatternShapeEx serverPattern)
        {
            #region old style version (pre Ticket 1099)

            // Forwards to the gas-only copy below, which sets the gas type and parses duty cycles
            // by the same rules as GetBasicProperties.
            SetSalGasPatternPropertiesFromSeverPatternOldSchool(salPattern, serverPattern);

            #endregion
        }

        #endregion

        /// <summary>
        /// Every public Create method follows this shape. It constructs the concrete pattern with
        /// the shared manager. On any exception it wraps the error in a SALPatterningException with
        /// a type-specific message and the original as inner exception, logs it, and throws the
        /// wrapper.
        /// </summary>
        public IPatternCircle CreateCircle(BeamType beamType, IPatterningApplication patterningApplication,
            Point<Length> centerLocation, Length outerDiameter, Length innerDiameter, Length depth)
        {
            try
            {
                return new PatternCircle(patterningApplicationManager, beamType, patterningApplication,
                    centerLocation, outerDiameter, innerDiameter, depth);
            }
            catch (Exception e)
            {
                var exception = new SALPatterningException("Cannot create circle pattern", e);
                SalLogger.LogException(exception, "");
                throw exception;
            }
        }

        /// <summary>
        /// Overload without a rotation: it delegates with a zero angle.
        /// </summary>
        public IPatternRectangle CreateRectangleByCenterPoint(BeamType beamType,
            IPatterningApplication patterningApplication, Point<Length> centerLocation, Size<Length> size, Length depth)
        {
            return CreateRectangleByCenterPoint(beamType, patterningApplication, centerLocation, size, depth,
                new Angle(0d));
        }

        /// <summary>
        /// The center is set through an object initializer after the constructor runs. That
        /// assignment is inside the try, so a failing setter is wrapped the same way as a failing
        /// constructor.
        /// </summary>
        public IPatternRectangle CreateRectangleByCenterPoint(BeamType beamType,
            IPatterningApplication patterningApplication, Point<Length> centerLocation, Size<Length> size,
            Length depth, Angle rotation)
        {
            try
            {
                return new PatternRectangle(patterningApplicationManager, beamType, patterningApplication, size, depth,
                    rotation)
                {
                    CenterLocation = centerLocation
                };
            }
            catch (Exception e)
            {
                var exception = new SALPatterningException("Cannot create rectangle pattern", e);
                SalLogger.LogException(exception, "");
                throw exception;
            }
        }

        /// <summary>
        /// Overload without a rotation: it delegates with a zero angle.
        /// </summary>
        public IPatternRectangle CreateRectangle(BeamType beamType, IPatterningApplication patterningApplication,
            Point<Length> topLeft, Size<Length> size, Length depth)
        {
            return CreateRectangle(beamType, patterningApplication, topLeft, size, depth, new Angle(0d));
        }

        /// <summary>
        /// Same as the center-point variant, except the position is stored as TopLeftLocation.
        /// CreatePatternFromXt calls this overload after converting the server center to a corner.
        /// </summary>
        public IPatternRectangle CreateRectangle(BeamType beamType, IPatterningApplication patterningApplication,
            Point<Length> topLeft, Size<Length> size, Length depth, Angle rotation)
        {
            try
            {
                return new PatternRectangle(patterningApplicationManager, beamType, patterningApplication, size, depth,
                    rotation)
                {
                    TopLeftLocation = topLeft
                };
            }
            catch (Exception e)
            {
                var exception = new SALPatterningException("Cannot create rectangle pattern", e);
                SalLogger.LogException(exception, "");
                throw exception;
            }
        }

        /// <summary>
        /// Overload without a rotation: it delegates with a zero angle.
        /// </summary>
        public IPatternRegularCrossSection CreateRegularCrossSection(BeamType beamType,
            IPatterningApplication patterningApplication, Point<Length> topLeft, Size<Length> size, Length depth)
        {
            return CreateRegularCrossSection(beamType, patterningApplication, topLeft, size, depth, new Angle(0d));
        }

        /// <summary>
        /// Builds a regular cross section from size, depth and rotation, then places it by its
        /// top-left corner inside the guarded block.
        /// </summary>
        public IPatternRegularCrossSection CreateRegularCrossSection(BeamType beamType,
            IPatterningApplication patterningApplication, Point<Length> topLeft, Size<Length> size, Length depth,
            Angle rotation)
        {
            try
            {
                return new PatternRegularCrossSection(patterningApplicationManager, beamType, patterningApplication,
                    size, depth, rotation)
                {
                    TopLeftLocation = topLeft
                };
            }
            catch (Exception e)
            {
                var exception = new SALPatterningException("Cannot create regular cross section pattern", e);
                SalLogger.LogException(exception, "");
                throw exception;
            }
        }

        /// <summary>
        /// Places the regular cross section by its center instead of its corner. Error handling is
        /// the same as for every other Create method.
        /// </summary>
        public IPatternRegularCrossSection CreateRegularCrossSectionByCenterPoint(BeamType beamType,
            IPatterningApplication patterningApplication, Point<Length> centerLocation, Size<Length> size, Length depth,
            Angle rotation)
        {
            try
            {
                return new PatternRegularCrossSection(patterningApplicationManager, beamType, patterningApplication,
                    size, depth, rotation)
                {
                    CenterLocation = centerLocation
                };
            }
            catch (Exception e)
            {
                var exception = new SALPatterningException("Cannot create regular cross section pattern", e);
                SalLogger.LogException(exception, "");
                throw exception;
            }
        }

        /// <summary>
        /// Overload without a rotation: it delegates with a zero angle.
        /// </summary>
        public IPatternRegularCrossSection CreateRegularCrossSectionByCenterPoint(BeamType beamType,
            IPatterningApplication patterningApplication, Point<Length> centerLocation, Size<Length> size, Length depth)
        {
            return CreateRegularCrossSectionByCenterPoint(beamType, patterningApplication, centerLocation, size, depth,
                new Angle(0d));
        }


        /// <summary>
        /// Overload without a rotation: it delegates with a zero angle.
        /// </summary>
        public IPatternCleaningCrossSection CreateCleaningCrossSection(BeamType beamType,
            IPatterningApplication patterningApplication, Point<Length> topLeft, Size<Length> size, Length depth)
        {
            return CreateCleaningCrossSection(beamType, patterningApplication, topLeft, size, depth, new Angle(0d));
        }

        /// <summary>
        /// Places the cleaning cross section by its top-left corner. CreatePatternFromXt uses this
        /// overload.
        /// </summary>
        public IPatternCleaningCrossSection CreateCleaningCrossSection(BeamType beamType,
            IPatterningApplication patterningApplication, Point<Length> topLeft, Size<Length> size, Length depth,
            Angle rotation)
        {
            try
            {
                return new PatternCleaningCrossSection(patterningApplicationManager, beamType, patterningApplication,
                    size, depth, rotation)
                {
                    TopLeftLocation = topLeft
                };
            }
            catch (Exception e)
            {
                var exception = new SALPatterningException("Cannot create cleaning cross section pattern", e);
                SalLogger.LogException(exception, "");
                throw exception;
            }
        }

        /// <summary>
        /// Places the cleaning cross section by its center, set in the initializer inside the try.
        /// </summary>
        public IPatternCleaningCrossSection CreateCleaningCrossSectionByCenterPoint(BeamType beamType,
            IPatterningApplication patterningApplication, Point<Length> centerLocation, Size<Length> size, Length depth,
            Angle rotation)
        {
            try
            {
                return new PatternCleaningCrossSection(patterningApplicationManager, beamType, patterningApplication,
                    size, depth, rotation)
                {
                    CenterLocation = centerLocation
                };
            }
            catch (Exception e)
            {
                var exception = new SALPatterningException("Cannot create cleaning cross section pattern", e);
                SalLogger.LogException(exception, "");
                throw exception;
            }
        }

        /// <summary>
        /// Overload without a rotation: it delegates with a zero angle.
        /// </summary>
        public IPatternCleaningCrossSection CreateCleaningCrossSectionByCenterPoint(BeamType beamType,
            IPatterningApplication patterningApplication, Point<Length> centerLocation, Size<Length> size, Length depth)
        {
            return CreateCleaningCrossSectionByCenterPoint(beamType, patterningApplication, centerLocation, size, depth,
                new Angle(0d));
        }

        /// <summary>
        /// The line takes both endpoints in its constructor and has no rotation parameter.
        /// </summary>
        public IPatternLine CreateLine(BeamType beamType, IPatterningApplication patterningApplication,
            Point<Length> startPosition, Point<Length> endPosition, Length depth)
        {
            try
            {
                return new PatternLine(patterningApplicationManager, beamType, patterningApplication, startPosition,
                    endPosition, depth);
            }
            catch (Exception e)
            {
                var exception = new SALPatterningException("Cannot create line pattern", e);
                SalLogger.LogException(exception, "");
                throw exception;
            }
        }

        /// <summary>
        /// Overload without a rotation: it delegates with a zero angle.
        /// </summary>
        public IPatternPolygon CreatePolygon(BeamType beamType, IPatterningApplication patterningApplication,
            IList<Point<Length>> points, Length depth)
        {
            return CreatePolygon(beamType, patterningApplication, points, depth, new Angle(0d));
        }

        /// <summary>
        /// The point list goes to the PatternPolygon constructor as given.
        /// </summary>
        public IPatternPolygon CreatePolygon(BeamType beamType, IPatterningApplication patterningApplication,
            IList<Point<Length>> points, Length depth, Angle rotation)
        {
            try
            {
                return new PatternPolygon(patterningApplicationManager, beamType, patterningApplication, points, depth,
                    rotation);
            }
            catch (Exception e)
            {
                var exception = new SALPatterningException("Cannot create polygon pattern", e);
                SalLogger.LogException(exception, "");
                throw exception;
            }
        }

        /// <summary>
        /// The position and file name go to the constructor. No corner or size is involved.
        /// </summary>
        public IPatternStreamFile CreateStreamFile(BeamType beamType, IPatterningApplication patterningApplication,
            string filename, Point<Length> position, Angle rotation)
        {
            try
            {
                return new PatternStreamFile(patterningApplicationManager, beamType, patterningApplication, filename,
                    position, rotation);
            }
            catch (Exception e)
            {
                var exception = new SALPatterningException("Cannot create stream file pattern", e);
                SalLogger.LogException(exception, "");
                throw exception;
            }
        }

        /// <summary>
        /// The bitmap is positioned by its top-left corner after construction, inside the guarded
        /// block.
        /// </summary>
        public IPatternBitmap CreateBitmap(BeamType beamType, IPatterningApplication patterningApplication,
            string filename, Point<Length> topLeft, Size<Length> size, Angle rotation)
        {
            try
            {
                return new PatternBitmap(patterningApplicationManager, beamType, patterningApplication, filename, size,
                    rotation)
                {
                    TopLeftLocation = topLeft
                };
            }
            catch (Exception e)
            {
                var exception = new SALPatterningException("Cannot create bitmap pattern", e);
                SalLogger.LogException(exception, "");
                throw exception;
            }
        }

        /// <summary>
        /// Overload without a rotation: it delegates with a zero angle.
        /// </summary>
        public IPatternBitmap CreateBitmap(BeamType beamType, IPatterningApplication patterningApplication,
            string filename, Point<Length> topLeft, Size<Length> size)
        {
            return CreateBitmap(beamType, patterningApplication, filename, topLeft, size, new Angle(0d));
        }

        /// <summary>
        /// Positions the bitmap by its center instead of its corner.
        /// </summary>
        public IPatternBitmap CreateBitmapByCenterPoint(BeamType beamType, IPatterningApplication patterningApplication,
            string filename, Point<Length> centerLocation, Size<Length> size, Angle rotation)
        {
            try
            {
                return new PatternBitmap(patterningApplicationManager, beamType, patterningApplication, filename, size,
                    rotation)
                {
                    CenterLocation = centerLocation
                };
            }
            catch (Exception e)
            {
                var exception = new SALPatterningException("Cannot create bitmap pattern", e);
                SalLogger.LogException(exception, "");
                throw exception;
            }
        }

        /// <summary>
        /// Overload without a rotation: it delegates with a zero angle.
        /// </summary>
        public IPatternBitmap CreateBitmapByCenterPoint(BeamType beamType, IPatterningApplication patterningApplication,
            string filename, Point<Length> centerLocation, Size<Length> size)
        {
            return CreateBitmapByCenterPoint(beamType, patterningApplication, filename, centerLocation, size,
                new Angle(0d));
        }

        /// <summary>
        ///     Flips the rotation horizontally from anticlockwise to clockwise.
        /// </summary>
        private static Angle FlipRotation(double rotation)
        {
            // Zero stays zero instead of becoming a full turn. Any other radian value is
            // subtracted from 360 degrees and read back in radians, so π/2 (90°) becomes 3π/2
            // (270°). The result is not reduced into a single turn: -π/2 gives 5π/2.
            return rotation == 0.0 ? new Angle(rotation) : new Angle((new Angle(360.0, AngleUnit.Degree) -
                                                                      new Angle(rotation,
                                                                          AngleUnit.Radian)).GetValue(AngleUnit.Radian));
        }

        /// <summary>
        /// Returns a new stream on every call. This is the only place the session information is
        /// passed on.
        /// </summary>
        public IPatternStream CreateStream()
        {
            return new PatternStream(patterningApplicationManager, sessionInformation);
        }

        /// <summary>
        /// Resolves a server application by its name through the manager. A null server application
        /// yields null, so the new shape is created without an application.
        /// </summary>
        private IPatterningApplication GetPatternForNewShape(PatternApplication patternApplication)
        {
            return patternApplication != null
                ? patterningApplicationManager.GetPatterningApplicationByName(patternApplication.Name)
                : null;
        }

        /// <summary>
        /// Sets the gas type and, for control-capable shapes, parses the setpoint's duty cycles
        /// with the same colon, comma and '+' pairing rules as the gas block in GetBasicProperties.
        /// </summary>
        private static void SetSalGasPatternPropertiesFromSeverPatternOldSchool(IPattern salPattern,
            IPatternShapeEx serverPattern)
        {
            salPattern.GasType = serverPattern.GasType.Value;
            if (serverPattern is IPatternShapeControlEx shapeControlEx)
            {
                var gasSetpoint = shapeControlEx.GasSetpoint.Value;
                // The container is created on demand, so an existing container's contents are kept
                // when no setpoint can be parsed.
                if (salPattern.GasDutyCycles == null)
                {
                    salPattern.GasDutyCycles = new Infrastructure.GasDutyCycles();
                }

                if (gasSetpoint.IndexOf(':') > 0)
                {
                    var gasSetpointSub = gasSetpoint.Substring(gasSetpoint.IndexOf(':') + 1,
                        gasSetpoint.Length - gasSetpoint.IndexOf(':') - 1);
                    var oldStyleDutyCycles = gasSetpointSub.Split(new[] {','});
                    var gases = serverPattern.GasType.Value.Split(new[] {'+'});

                    // Logs an error instead of pairing when the setpoint lists more numbers than
                    // the gas type names.
                    if (gases.Length >= oldStyleDutyCycles.Length)
                    {
                        if (salPattern.GasDutyCycles != null && salPattern.GasDutyCycles.IsAvailable)
                        {
                            IDictionary<string, Percent> dutyCycles = new Dictionary<string, Percent>();
                            var index = 0;
                            foreach (var dutyCycle in oldStyleDutyCycles)
                            {
                                double dutyCycleDouble;
                                // Unparsable entries are skipped, while the index still moves on
                                // so the later gases keep their positions.
                                if (double.TryParse(dutyCycle.Trim(), out dutyCycleDouble))
                                {
                                    dutyCycles.Add(gases[index], new Percent(dutyCycleDouble, PercentType.Whole));
                                }

                                index++;
                            }

                            salPattern.GasDutyCycles.SetValue(dutyCycles);
                        }
                    }
                    else
                    {
                        SalLogger.LogError("Found more duty cycles than gasses, so unable to resolve duty cycles.");
                    }
                }
            }
        }
    }
}
