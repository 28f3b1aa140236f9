/*
 * Converts shapes read from server-side pattern objects (the IPatternShapeEx family) into client
 * pattern objects, and builds new client patterns for callers. CreatePatternFromXt switches on the
 * server shape type and casts the shape to the matching server class. It wraps the raw double
 * values in typed quantities and constructs the client pattern through one of the public Create
 * methods. It then copies shared fields through GetBasicProperties and GetBaseShapeProperties,
 * followed by the shape-specific ones. Every Create method hands the stored application manager to
 * the new pattern and turns a construction failure into a logged SALPatterningException. Server
 * rotations are mirrored by FlipRotation before they reach a client pattern.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using xTInstrument;
using SDBPATTERNEXLIBLib;

namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>
    /// Holds only the two injected references and no cache, so every Create call and every
    /// conversion constructs a new pattern object.
    /// </summary>
    internal class PatternFactory : IPatternFactory
    {
        /// <summary>
        /// Passed into every pattern constructed here. It is also used to resolve a server shape's
        /// application name into a client patterning application. Being internal, it is reachable
        /// from other code in the same assembly.
        /// </summary>
        internal readonly PatterningApplicationManager patterningApplicationManager;
        /// <summary>
        /// Only CreateStream uses this. The shape factories and the conversion never touch it.
        /// </summary>
        private readonly ISessionInformation sessionInformation;

        /// <summary>
        /// Stores both references as given, without any validation.
        /// </summary>
        public PatternFactory(PatterningApplicationManager patterningApplicationManager, ISessionInformation sessionInformation)
        {
            this.patterningApplicationManager = patterningApplicationManager;
            this.sessionInformation = sessionInformation;
        }

        /// <summary>
        /// Rebuilds a client pattern from a server shape. The shape's Type decides which concrete
        /// server class it is cast to, so a Type that disagrees with the object's real class ends
        /// in an InvalidCastException. Each branch reads the needed server properties through Value
        /// and constructs the client pattern through the matching public Create method. Conversion
        /// failures are therefore logged and wrapped the same way as for new patterns. The branch
        /// then fills the remaining fields.
        /// </summary>
        internal IPattern CreatePatternFromXt(IPatternShapeEx shape)
        {
            switch (shape.Type)
            {
                // Server rectangles are described by center and size, but CreateRectangle wants
                // the top-left corner. X moves left by half the width and y moves up by half the
                // length. For center (10, 20), width 4 and length 6, this gives top-left (8, 23).
                case enPatternType.ePatternType_Rectangle:
                    var serverRectangle = (PatternRectangleEx)shape;
                    // The cast back to PatternRectangle holds because CreateRectangle constructs a
                    // PatternRectangle. The application argument stays null when the server shape
                    // has none; otherwise it is looked up by name in the manager.
                    var clientRectangle = (PatternRectangle)CreateRectangle(BeamTypeHelper.GetSALBeamType(serverRectangle.Beam.Value),
                        serverRectangle.Application == null
                            ? null
                            : patterningApplicationManager.GetPatterningApplicationByName(serverRectangle.Application.Name),
                        new Point<Length>(
                            new Length(serverRectangle.CenterX.Value - serverRectangle.Width.Value / 2.0),
                            new Length(serverRectangle.CenterY.Value + serverRectangle.Length.Value / 2.0)),
                        new Size<Length>(new Length(serverRectangle.Width.Value),
                            new Length(serverRectangle.Length.Value)),
                        new Length(serverRectangle.Depth.Value), FlipRotation((serverRectangle.Rotation.Value)));
                    // Only rectangles and circles read a fill style from the server.
                    clientRectangle.FillStyle = PatternFillStyleHelper.GetFillStyle(serverRectangle.FillStyle.Value);
                    // The server center is also assigned directly after construction, so the
                    // client holds the server's center values as given.
                    clientRectangle.CenterLocation = new Point<Length>(new Length(serverRectangle.CenterX.Value), new Length(serverRectangle.CenterY.Value));
                    // Shared pattern fields and shape-level physics values are copied once the
                    // pattern exists; GetBasicProperties handles beam, gas and identity,
                    // GetBaseShapeProperties the dose-related quantities.
                    GetBasicProperties(clientRectangle, serverRectangle);
                    GetBaseShapeProperties(clientRectangle, shape);
                    // Area is taken from the server's value, not recomputed from width and length.
                    clientRectangle.Area = new Area(serverRectangle.Area.Value);
                    // Overlaps are wrapped with PercentType.Percentage, whereas the gas duty
                    // cycles parsed in GetBasicProperties use PercentType.Fraction.
                    clientRectangle.Overlap = new Point<Percent>(new Percent(serverRectangle.OverlapX.Value, PercentType.Percentage), new Percent(serverRectangle.OverlapY.Value, PercentType.Percentage));
                    clientRectangle.Pitch = new Point<Length>(new Length(serverRectangle.PitchX.Value), new Length(serverRectangle.PitchY.Value));
                    // Rectangles use the rectangular variants of the scan type and scan direction
                    // mappings.
                    clientRectangle.ScanType = ScanTypeHelper.GetRectangularScanType(serverRectangle.ScanType.Value);
                    clientRectangle.ScanDirection = ScanDirectionHelper.GetRectangularScanDirection(serverRectangle.ScanDirection.Value);
                    clientRectangle.RelativeInteractionDiameter = new Percent(serverRectangle.RelativeInteractionDiameter.Value, PercentType.Percentage);
                    clientRectangle.LoopTime = new Time(serverRectangle.LoopTime.Value);
                    // PassCount is copied as a plain number with no unit wrapper.
                    clientRectangle.Passes = serverRectangle.PassCount.Value;
                    return clientRectangle;

                // Circles are built from the server center directly, with no corner offset. The
                // outer and inner diameters are passed as read.
                case enPatternType.ePatternType_Circle:
                    var serverCircle = (PatternCircleEx)shape;
                    var clientCircle = (PatternCircle)CreateCircle(BeamTypeHelper.GetSALBeamType(serverCircle.Beam.Value),
                        serverCircle.Application == null
                            ? null
                            : patterningApplicationManager.GetPatterningApplicationByName(serverCircle.Application.Name),
                        new Point<Length>(new Length(serverCircle.CenterX.Value), new Length(serverCircle.CenterY.Value)),
                        new Length(serverCircle.OuterDiameter.Value),
                        new Length(serverCircle.InnerDiameter.Value),
                        new Length(serverCircle.Depth.Value));
                    clientCircle.FillStyle = PatternFillStyleHelper.GetFillStyle(serverCircle.FillStyle.Value);     
                    GetBasicProperties(clientCircle, serverCircle);
                    GetBaseShapeProperties(clientCircle, shape);
                    // Rotation is not a CreateCircle parameter, so it is applied after
                    // construction. It is mirrored by FlipRotation like every other shape's
                    // rotation.
                    clientCircle.Rotation = FlipRotation((serverCircle.Rotation.Value));
                    clientCircle.RelativeInteractionDiameter = new Percent(serverCircle.RelativeInteractionDiameter.Value, PercentType.Percentage);
                    clientCircle.Area = new Area(serverCircle.Area.Value);
                    clientCircle.Overlap = new Point<Percent>(new Percent(serverCircle.OverlapX.Value, PercentType.Percentage), new Percent(serverCircle.OverlapY.Value, PercentType.Percentage));
                    clientCircle.Pitch = new Point<Length>(new Length(serverCircle.PitchX.Value), new Length(serverCircle.PitchY.Value));
                    // Circles map scan direction and scan type through the non-rectangular
                    // helpers. Besides the x and y pair, they carry radial and tangential overlap
                    // and pitch.
                    clientCircle.ScanDirection = ScanDirectionHelper.GetScanDirection(serverCircle.ScanDirection.Value);
                    clientCircle.ScanType = ScanTypeHelper.GetScanType(serverCircle.ScanType.Value);
                    clientCircle.OverlapRadial = new Percent(serverCircle.OverlapRadial.Value, PercentType.Percentage);
                    clientCircle.OverlapTangential = new Percent(serverCircle.OverlapTangential.Value, PercentType.Percentage);
                    clientCircle.PitchRadial = new Length(serverCircle.PitchRadial.Value);
                    clientCircle.PitchTangential = new Length(serverCircle.PitchTangential.Value);
                    clientCircle.LoopTime = new Time(serverCircle.LoopTime.Value);
                    clientCircle.Passes = serverCircle.PassCount.Value;
                    return clientCircle;

                // Cleaning cross sections use the same center-to-top-left conversion as
                // rectangles, but no fill style is read for them.
                case enPatternType.ePatternType_CleaningCrossSection:
                    var cleaningEx = (PatternCleaningCrossSectionEx)shape;
                    var cleaning = (PatternCleaningCrossSection)CreateCleaningCrossSection(BeamTypeHelper.GetSALBeamType(cleaningEx.Beam.Value),
                        cleaningEx.Application == null
                            ? null
                            : patterningApplicationManager.GetPatterningApplicationByName(cleaningEx.Application.Name),
                        new Point<Length>(
                            new Length(cleaningEx.CenterX.Value - cleaningEx.Width.Value / 2.0),
                            new Length(cleaningEx.CenterY.Value + cleaningEx.Length.Value / 2.0)),
                        new Size<Length>(new Length(cleaningEx.Width.Value),
                            new Length(cleaningEx.Length.Value)),
                        new Length(cleaningEx.Depth.Value), FlipRotation((cleaningEx.Rotation.Value)));
                    // As for rectangles, the server center is also assigned directly after the
                    // top-left based construction.
                    cleaning.CenterLocation = new Point<Length>(new Length(cleaningEx.CenterX.Value), new Length(cleaningEx.CenterY.Value));
                    GetBasicProperties(cleaning, cleaningEx);
                    GetBaseShapeProperties(cleaning, shape);
                    cleaning.Area = new Area(cleaningEx.Area.Value);
                    cleaning.LoopTime = new Time(cleaningEx.LoopTime.Value);
                    cleaning.Passes = cleaningEx.PassCount.Value;
                    cleaning.Overlap = new Point<Percent>(new Percent(cleaningEx.OverlapX.Value, PercentType.Percentage), new Percent(cleaningEx.OverlapY.Value, PercentType.Percentage));
                    cleaning.Pitch = new Point<Length>(new Length(cleaningEx.PitchX.Value), new Length(cleaningEx.PitchY.Value));
                    cleaning.ScanType = ScanTypeHelper.GetRectangularScanType(cleaningEx.ScanType.Value);
                    cleaning.ScanDirection = ScanDirectionHelper.GetRectangularScanDirection(cleaningEx.ScanDirection.Value);
                    cleaning.RelativeInteractionDiameter = new Percent(cleaningEx.RelativeInteractionDiameter.Value, PercentType.Percentage);
                    return cleaning;

                // Lines are built from their two end points. The server's Length value goes into
                // the client's Lenght property after construction. Rotation is set afterwards
                // because CreateLine takes none.
                case enPatternType.ePatternType_Line:
                    var serverLine = (PatternLineEx)shape;
                    var clientLine = (PatternLine)CreateLine(BeamTypeHelper.GetSALBeamType(serverLine.Beam.Value),
                        serverLine.Application == null
                            ? null
                            : patterningApplicationManager.GetPatterningApplicationByName(serverLine.Application.Name),
                        new Point<Length>(new Length(serverLine.StartX.Value), new Length(serverLine.StartY.Value)),
                        new Point<Length>(new Length(serverLine.EndX.Value), new Length(serverLine.EndY.Value)),
                        new Length(serverLine.Depth.Value));
                    GetBasicProperties(clientLine, serverLine);
                    GetBaseShapeProperties(clientLine, shape);
                    clientLine.Overlap = new Percent(serverLine.Overlap.Value, PercentType.Percentage);
                    clientLine.Pitch = new Length(serverLine.Pitch.Value);
                    clientLine.Lenght = new Length(serverLine.Length.Value);
                    clientLine.Rotation = FlipRotation((serverLine.Rotation.Value));                   
                    clientLine.RelativeInteractionDiameter = new Percent(serverLine.RelativeInteractionDiameter.Value, PercentType.Percentage);
                    clientLine.LoopTime = new Time(serverLine.LoopTime.Value);
                    clientLine.Passes = serverLine.PassCount.Value;
                    return clientLine;

                // Polygon vertices are copied into a zero-based array of typed points before
                // construction, since CreatePolygon takes the point list up front.
                case enPatternType.ePatternType_Polygon:
                    var serverPolygon = (PatternPolygonEx)shape;

                    Point<Length>[] points = new Point<Length>[serverPolygon.Points.Count];
                    // The server point collection is indexed from 1, hence k + 1. With Count 3,
                    // the loop reads positions 1, 2 and 3 into array slots 0, 1 and 2. A Count of
                    // 0 yields an empty array.
                    for (int k = 0; k < serverPolygon.Points.Count; k++)
                    {
                        double x = serverPolygon.Points.PositionX[k + 1];
                        double y = serverPolygon.Points.PositionY[k + 1];
                        points[k] = new Point<Length>(new Length(x), new Length(y));
                    }

                    var clientPolygon = (PatternPolygon)CreatePolygon(BeamTypeHelper.GetSALBeamType(serverPolygon.Beam.Value),
                        serverPolygon.Application == null
                            ? null
                            : patterningApplicationManager.GetPatterningApplicationByName(serverPolygon.Application.Name),
                        points,
                        new Length(serverPolygon.Depth.Value),
                        FlipRotation((serverPolygon.Rotation.Value)));
                    GetBasicProperties(clientPolygon, serverPolygon);
                    GetBaseShapeProperties(clientPolygon, shape);
                    // The client Area comes from the server's TotalBeamArea rather than from an
                    // Area value.
                    clientPolygon.Area = new Area(serverPolygon.TotalBeamArea.Value);
                    clientPolygon.Overlap = new Point<Percent>(new Percent(serverPolygon.OverlapX.Value, PercentType.Percentage), new Percent(serverPolygon.OverlapY.Value, PercentType.Percentage));
                    clientPolygon.Pitch = new Point<Length>(new Length(serverPolygon.PitchX.Value), new Length(serverPolygon.PitchY.Value));   
                    clientPolygon.LoopTime = new Time(serverPolygon.LoopTime.Value);
                    clientPolygon.Passes = serverPolygon.PassCount.Value;
                    // Polygons take the non-rectangular scan type mapping but the rectangular scan
                    // direction mapping.
                    clientPolygon.ScanType = ScanTypeHelper.GetScanType(serverPolygon.ScanType.Value);
                    clientPolygon.ScanDirection = ScanDirectionHelper.GetRectangularScanDirection(serverPolygon.ScanDirection.Value);
                    clientPolygon.CenterLocation = new Point<Length>(new Length(serverPolygon.CenterX.Value), new Length(serverPolygon.CenterY.Value));
                    return clientPolygon;
                    
                // Bitmaps carry a file name and use the same center-to-top-left conversion as
                // rectangles. CreateBitmap takes no depth, so Depth is assigned after
                // construction.
                case enPatternType.ePatternType_Bitmap:
                    var serverBitmap = (PatternBitmapEx)shape;
                    var clientBitmap = (PatternBitmap)CreateBitmap(BeamTypeHelper.GetSALBeamType(serverBitmap.Beam.Value),
                        serverBitmap.Application == null
                            ? null
                            : patterningApplicationManager.GetPatterningApplicationByName(serverBitmap.Application.Name),
                        serverBitmap.FileName.Value,
                        new Point<Length>(
                            new Length(serverBitmap.CenterX.Value - serverBitmap.Width.Value / 2.0),
                            new Length(serverBitmap.CenterY.Value + serverBitmap.Length.Value / 2.0)),
                        new Size<Length>(new Length(serverBitmap.Width.Value),
                            new Length(serverBitmap.Length.Value)),
                        FlipRotation((serverBitmap.Rotation.Value)));
                    // The server center is also assigned directly, as for the other corner-placed
                    // shapes.
                    clientBitmap.CenterLocation = new Point<Length>(new Length(serverBitmap.CenterX.Value), new Length(serverBitmap.CenterY.Value));
                    GetBasicProperties(clientBitmap, serverBitmap);
                    GetBaseShapeProperties(clientBitmap, shape);
                    clientBitmap.Depth = new Length(serverBitmap.Depth.Value);
                    clientBitmap.Overlap = new Point<Percent>(new Percent(serverBitmap.OverlapX.Value, PercentType.Percentage), new Percent(serverBitmap.OverlapY.Value, PercentType.Percentage));
                    clientBitmap.Pitch = new Point<Length>(new Length(serverBitmap.PitchX.Value), new Length(serverBitmap.PitchY.Value));
                    clientBitmap.ScanType = ScanTypeHelper.GetRectangularScanType(serverBitmap.ScanType.Value);
                    clientBitmap.ScanDirection = ScanDirectionHelper.GetRectangularScanDirection(serverBitmap.ScanDirection.Value);
                    clientBitmap.RelativeInteractionDiameter = new Percent(serverBitmap.RelativeInteractionDiameter.Value, PercentType.Percentage);
                    // FixedAspect is copied unchanged into FixedAspectRatio.
                    clientBitmap.FixedAspectRatio = serverBitmap.FixedAspect.Value;
                    clientBitmap.LoopTime = new Time(serverBitmap.LoopTime.Value);
                    clientBitmap.Passes = serverBitmap.PassCount.Value;
                    return clientBitmap;
                    
                // Regular cross sections use the center-to-top-left conversion. They add the scan
                // method, multi-scan pass count and scan ratio that the other shapes do not carry.
                case enPatternType.ePatternType_RegularCrossSection:
                    var rcsEx = (PatternRegularCrossSectionEx) shape;
                    var cleaning1 = (PatternRegularCrossSection) CreateRegularCrossSection(
                        BeamTypeHelper.GetSALBeamType(rcsEx.Beam.Value),
                        rcsEx.Application == null
                            ? null
                            : patterningApplicationManager.GetPatterningApplicationByName(rcsEx.Application.Name),
                        new Point<Length>(
                            new Length(rcsEx.CenterX.Value - rcsEx.Width.Value / 2.0),
                            new Length(rcsEx.CenterY.Value + rcsEx.Length.Value / 2.0)),
                        new Size<Length>(new Length(rcsEx.Width.Value),
                            new Length(rcsEx.Length.Value)),
                        new Length(rcsEx.Depth.Value), FlipRotation((rcsEx.Rotation.Value)));
                    cleaning1.ScanMethod = RCSScanMethodHelper.GetSALRCSScanMethod(rcsEx.ScanMethod.Value);
                    cleaning1.CenterLocation = new Point<Length>(new Length(rcsEx.CenterX.Value),
                        new Length(rcsEx.CenterY.Value));
                    GetBasicProperties(cleaning1, rcsEx);
                    GetBaseShapeProperties(cleaning1, shape);
                    cleaning1.Overlap = new Point<Percent>(new Percent(rcsEx.OverlapX.Value, PercentType.Percentage), new Percent(rcsEx.OverlapY.Value, PercentType.Percentage));
                    cleaning1.Pitch = new Point<Length>(new Length(rcsEx.PitchX.Value), new Length(rcsEx.PitchY.Value));
                    cleaning1.ScanType = ScanTypeHelper.GetRectangularScanType(rcsEx.ScanType.Value);
                    cleaning1.ScanDirection = ScanDirectionHelper.GetRectangularScanDirection(rcsEx.ScanDirection.Value);
                    cleaning1.RelativeInteractionDiameter = new Percent(rcsEx.RelativeInteractionDiameter.Value, PercentType.Percentage);
                    cleaning1.MultiScanPassCount = rcsEx.MultiScanPassCount.Value;
                    cleaning1.ScanRatio = rcsEx.ScanRatio.Value;
                    cleaning1.LoopTime = new Time(rcsEx.LoopTime.Value);
                    cleaning1.Passes = rcsEx.PassCount.Value;
                    return cleaning1;
                    
                // Stream files are positioned by their center, not by a corner, and the file name
                // is passed as read. GetBaseShapeProperties is not called here, so the
                // dose-related quantities are not copied. Passes, LoopTime and TotalTime are read
                // directly instead.
                case enPatternType.ePatternType_StreamFile:
                    var streamFileEx = (PatternStreamFileEx) shape;
                    var streamFile = (PatternStreamFile)CreateStreamFile(BeamTypeHelper.GetSALBeamType(streamFileEx.Beam.Value),
                        streamFileEx.Application == null
                            ? null
                            : patterningApplicationManager.GetPatterningApplicationByName(streamFileEx.Application.Name),
                         streamFileEx.FileName.Value,
                         new Point<Length>(
                             new Length(streamFileEx.CenterX.Value),
                             new Length(streamFileEx.CenterY.Value)),
                             FlipRotation((streamFileEx.Rotation.Value)));
                    GetBasicProperties(streamFile, streamFileEx);             
                    streamFile.Passes = streamFileEx.PassCount.Value;     
                    streamFile.LoopTime = new Time(streamFileEx.LoopTime.Value);
                    streamFile.TotalTime = new Time(streamFileEx.TotalTime.Value);
                    return streamFile;

                // These known server types have no client counterpart and are rejected with the
                // type named in the message. Any other unlisted value falls to default and throws
                // ArgumentOutOfRangeException.
                case enPatternType.ePatternType_EndpointDetection:
                case enPatternType.ePatternType_ITEndpointDetection:
                case enPatternType.ePatternType_Point:
                    throw new NotImplementedException("Pattern is not supported: " + shape.Type);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Copies the physics values shared by shape patterns, wrapping each raw server double in
        /// its quantity type.
        /// </summary>
        private static void GetBaseShapeProperties(PatternShape salPattern, IPatternShapeEx serverPattern)
        {
            salPattern.DwellTime = new Time(serverPattern.DwellTime.Value);
            salPattern.InteractionDiameter = new Length(serverPattern.InteractionDiameter.Value);
            salPattern.MaximumDosePerArea = new ElectricFluxDensity(serverPattern.MaximumDosePerArea.Value);
            salPattern.SaturationCurrentDensity = new SurfaceCurrentDensity(serverPattern.SaturationCurrentDensity.Value);
            salPattern.SaturationSputterRate = serverPattern.SaturationSputterRate.Value;
            salPattern.TotalDiameter = new Length(serverPattern.TotalDiameter.Value);
            salPattern.TotalTime = new Time(serverPattern.TotalTime.Value);
            salPattern.TotalVolumeSputterRate = new VolumeFlowRate(serverPattern.TotalVolumeSputterRate.Value);
            // The server value is inverted before wrapping, so a server VolumePerDose of 4 becomes
            // 0.25. With double arithmetic, a server value of 0 gives positive infinity rather
            // than an exception.
            salPattern.VolumePerDose = new VolumeChargeDensity(1/serverPattern.VolumePerDose.Value);

            // Dose exists only on the control interface. It is converted to client units by
            // PatternShape.ConvertDoseToSALUnits; for other shapes Dose is left untouched.
            if (serverPattern is IPatternShapeControlEx controlPattern)
            {
                salPattern.Dose = PatternShape.ConvertDoseToSALUnits(controlPattern.Dose.Value);
            }
        }

        /// <summary>
        /// Copies fields common to every pattern type, stream files included, and parses the gas
        /// setpoint into per-gas duty cycles. BeamType and PatterningApplication were already
        /// passed at construction and are assigned again here. The application is only overwritten
        /// when the server shape names one.
        /// </summary>
        private void GetBasicProperties(IPattern salPattern, IPatternShapeEx serverPattern)
        {
            salPattern.Enabled = serverPattern.Enable.Value;
            salPattern.Blur = new Length(serverPattern.Blur.Value);
            salPattern.Defocus = new Length(serverPattern.Defocus.Value);
            salPattern.GasType = serverPattern.GasType.Value;
            salPattern.BeamType = BeamTypeHelper.GetSALBeamType(serverPattern.Beam.Value);
            if (serverPattern.Application != null)
            {
                salPattern.PatterningApplication = patterningApplicationManager.GetPatterningApplicationByName(serverPattern.Application.Name);
            }

            // Exclusion zone and gas setpoint exist only on the control interface. For other
            // shapes both are skipped and GasDutyCycles is left as it was.
            if (serverPattern is IPatternShapeControlEx)
            {
                salPattern.IsExclusionZone = ( (IPatternShapeControlEx)serverPattern).ExclusionZone.Value;
                string gasSetpoint = ((IPatternShapeControlEx)serverPattern).GasSetpoint.Value;

                // A GasDutyCycles object is created if missing, even when the setpoint later
                // yields no duty cycles.
                if (salPattern.GasDutyCycles == null)
                {
                    salPattern.GasDutyCycles = new Infrastructure.GasDutyCycles();
                }

                // The setpoint is read as a prefix, a colon and a comma-separated list of duty
                // cycles. The test skips setpoints with no colon and those whose colon is the
                // first character. The Substring takes everything after the first colon.
                if (gasSetpoint.IndexOf(':') > 0)
                {
                    string split = gasSetpoint.Substring(gasSetpoint.IndexOf(':') + 1,
                        gasSetpoint.Length - (gasSetpoint.IndexOf(':') + 1));
                    // For example, setpoint "X:0.5, 0.3" with gas type "A+B" gives tokens "0.5"
                    // and " 0.3" and gasses "A" and "B". That yields A mapped to 0.5 and B mapped
                    // to 0.3, both as fractions.
                    var tokens = split.Split(new[]{','});
                    var gasses = serverPattern.GasType.Value.Split(new[] { '+' });
                    // Each token is paired with the gas at the same position, so there must be at
                    // least as many gas names as tokens. Otherwise the setpoint is logged as
                    // unresolvable and no duty cycles are set.
                    if (gasses.Length >= tokens.Length)
                    {
                        // Duty cycles are only written when the GasDutyCycles object reports
                        // itself available; otherwise the parsed values are dropped without
                        // logging.
                        if (salPattern.GasDutyCycles != null && salPattern.GasDutyCycles.IsAvailable)
                        {
                            IDictionary<string, Percent> gasDutyCycles = new Dictionary<string, Percent>();
                            int index = 0;
                            foreach (var sp in tokens)
                            {
                                // A token that does not parse as a double, such as the empty first
                                // token of "X:,0.3", is skipped. Index still advances, so later
                                // tokens stay aligned with their gas names. This double.TryParse
                                // overload follows the current culture.
                                if (double.TryParse(sp.Trim(), out double dutyCycle))
                                {
                                    // Dictionary.Add throws ArgumentException if the gas type
                                    // string names the same gas twice and both matching tokens
                                    // parse.
                                    gasDutyCycles.Add(gasses[index], new Percent(dutyCycle, PercentType.Fraction));
                                }

                                index++;
                            }

                            // The collected dictionary is handed over in one SetValue call. Gases
                            // whose tokens failed to parse are not in it.
                            salPattern.GasDutyCycles.SetValue(gasDutyCycles);
                        }
                    }
                    else
                    {
                        SalLogger.LogError($"Found more duty cycles than gasses, so unable to resolve duty cycles.");
                    }
                }
            }

            // RefreshTime and ID are copied for every pattern, whether or not it implements the
            // control interface.
            salPattern.RefreshTime = new Time(serverPattern.RefreshTime.Value);
            salPattern.ID = serverPattern.ID;
            
        }

        /// <summary>
        /// Performs only the gas part of GetBasicProperties. It copies GasType and, for control
        /// shapes, parses the setpoint into duty cycles under the same rules. It sets no exclusion
        /// zone, beam, application, refresh time or ID. Being static, it needs no application
        /// manager.
        /// </summary>
        private static void SetSalGasPatternPropertiesFromSeverPatternOldSchool(IPattern salPattern, IPatternShapeEx serverPattern)
        {
            salPattern.GasType = serverPattern.GasType.Value;
            if (serverPattern is IPatternShapeControlEx)
            {
                string gasSetpoint = ((IPatternShapeControlEx) serverPattern).GasSetpoint.Value;

                if (salPattern.GasDutyCycles == null)
                {
                    salPattern.GasDutyCycles = new Infrastructure.GasDutyCycles();
                }

                // Same parsing as in GetBasicProperties: the text after the first colon is split
                // on commas and paired by position with the plus-separated gas names.
                if (gasSetpoint.IndexOf(':') > 0)
                {
                    string split = gasSetpoint.Substring(gasSetpoint.IndexOf(':') + 1,
                        gasSetpoint.Length - (gasSetpoint.IndexOf(':') + 1));
                    var tokens = split.Split(new[] {','});
                    var gasses = serverPattern.GasType.Value.Split(new[]{'+'});
                    if (gasses.Length >= tokens.Length)
                    {
                        if (salPattern.GasDutyCycles != null && salPattern.GasDutyCycles.IsAvailable)
                        {
                            IDictionary<string, Percent> gasDutyCycles = new Dictionary<string, Percent>();
                            int index = 0;
                            foreach (var sp in tokens)
                            {
                                if (double.TryParse(sp.Trim(), out double dutyCycle))
                                {
                                    gasDutyCycles.Add(gasses[index], new Percent(dutyCycle, PercentType.Fraction));
                                }

                                index++;
                            }

                            salPattern.GasDutyCycles.SetValue(gasDutyCycles);
                        }
                    }
                    else
                    {
                        // Reached when the setpoint lists more duty cycles than the gas type names
                        // gases; nothing is written in that case.
                        SalLogger.LogError($"Found more duty cycles than gasses, so unable to resolve duty cycles.");
                    }
                }
            }

        }

        /// <summary>
        /// Every Create method follows this shape: construct with the shared application manager.
        /// On any exception, wrap it as the inner exception of a SALPatterningException, log that,
        /// then throw it.
        /// </summary>
        public IPatternCircle CreateCircle(BeamType beamType, IPatterningApplication patterningApplication,
            Point<Length> centerLocation,
            Length outerDiameter, Length innerDiameter, Length depth)
        {
            try
            {
                return new PatternCircle(patterningApplicationManager, beamType, patterningApplication,
                    centerLocation, outerDiameter, innerDiameter, depth);
            }
            catch (Exception e)
            {
                var exception = new SALPatterningException("Cannot create circle pattern", e);
                SalLogger.LogException(exception);
                throw exception;
            }
        }

        /// <summary>
        /// Rotation-free overload; it delegates with a zero angle.
        /// </summary>
        public IPatternRectangle CreateRectangleByCenterPoint(BeamType beamType,
            IPatterningApplication patterningApplication, Point<Length> centerLocation,
            Size<Length> size, Length depth)
        {
            return CreateRectangleByCenterPoint(beamType, patterningApplication, centerLocation, size, depth, new Angle(0));
        }

        /// <summary>
        /// The center is assigned through an object initializer, so it is set after the constructor
        /// has taken size, depth and rotation.
        /// </summary>
        public IPatternRectangle CreateRectangleByCenterPoint(BeamType beamType,
            IPatterningApplication patterningApplication, Point<Length> centerLocation,
            Size<Length> size, Length depth, Angle rotation)
        {
            try
            {
                return new PatternRectangle(patterningApplicationManager, beamType, patterningApplication,
                    size, depth, rotation) { CenterLocation = centerLocation };
            }
            catch (Exception e)
            {
                var exception = new SALPatterningException("Cannot create rectangle pattern", e);
                SalLogger.LogException(exception);
                throw exception;
            }
        }

        /// <summary>
        /// Rotation-free overload taking the top-left corner; it delegates with a zero angle.
        /// </summary>
        public IPatternRectangle CreateRectangle(BeamType beamType,
            IPatterningApplication patterningApplication, Point<Length> topLeft,
            Size<Length> size, Length depth)
        {
            return CreateRectangle(beamType, patterningApplication, topLeft, size, depth, new Angle(0));
        }

        /// <summary>
        /// Same construction as the center-point variant, but the position is given as the top-left
        /// corner through TopLeftLocation. CreatePatternFromXt calls this overload with its
        /// computed corner.
        /// </summary>
        public IPatternRectangle CreateRectangle(BeamType beamType,
            IPatterningApplication patterningApplication, Point<Length> topLeft,
            Size<Length> size, Length depth, Angle rotation)
        {
            try
            {
                return new PatternRectangle(patterningApplicationManager, beamType, patterningApplication,
                    size, depth, rotation) { TopLeftLocation = topLeft };
            }
            catch (Exception e)
            {
                var exception = new SALPatterningException("Cannot create rectangle pattern", e);
                SalLogger.LogException(exception);
                throw exception;
            }
        }

        /// <summary>
        /// Top-left overload without rotation; it delegates with a zero angle.
        /// </summary>
        public IPatternRegularCrossSection CreateRegularCrossSection(BeamType beamType,
            IPatterningApplication patterningApplication, Point<Length> topLeft, Size<Length> size, Length depth)
        {
            return CreateRegularCrossSection(beamType, patterningApplication, topLeft, size, depth, new Angle(0));
        }

        /// <summary>
        /// Places the section by its top-left corner after construction. Failures are logged and
        /// rethrown as SALPatterningException.
        /// </summary>
        public IPatternRegularCrossSection CreateRegularCrossSection(BeamType beamType,
            IPatterningApplication patterningApplication, Point<Length> topLeft, Size<Length> size, Length depth,
            Angle rotation)
        {
            try
            {
                return new PatternRegularCrossSection(patterningApplicationManager, beamType, patterningApplication,
                    size, depth, rotation) { TopLeftLocation = topLeft };
            }
            catch (Exception e)
            {
                var exception = new SALPatterningException("Cannot create regular cross section pattern", e);
                SalLogger.LogException(exception);
                throw exception;
            }
        }

        /// <summary>
        /// Center-point counterpart of the top-left variant; only the location property set in the
        /// initializer differs.
        /// </summary>
        public IPatternRegularCrossSection CreateRegularCrossSectionByCenterPoint(BeamType beamType,
            IPatterningApplication patterningApplication, Point<Length> centerLocation, Size<Length> size, Length depth,
            Angle rotation)
        {
            try
            {
                return new PatternRegularCrossSection(patterningApplicationManager, beamType, patterningApplication,
                    size, depth, rotation) { CenterLocation = centerLocation };
            }
            catch (Exception e)
            {
                var exception = new SALPatterningException("Cannot create regular cross section pattern", e);
                SalLogger.LogException(exception);
                throw exception;
            }
        }

        /// <summary>
        /// Delegates to the rotated center-point overload with a zero angle.
        /// </summary>
        public IPatternRegularCrossSection CreateRegularCrossSectionByCenterPoint(BeamType beamType,
            IPatterningApplication patterningApplication, Point<Length> centerLocation, Size<Length> size, Length depth)
        {
            return CreateRegularCrossSectionByCenterPoint(beamType, patterningApplication, centerLocation, size, depth,
                new Angle(0));
        }

        /// <summary>
        /// Top-left overload without rotation; it delegates with a zero angle.
        /// </summary>
        public IPatternCleaningCrossSection CreateCleaningCrossSection(BeamType beamType,
            IPatterningApplication patterningApplication, Point<Length> topLeft, Size<Length> size, Length depth)
        {
            return CreateCleaningCrossSection(beamType, patterningApplication, topLeft, size, depth, new Angle(0));
        }

        /// <summary>
        /// Used by CreatePatternFromXt with the top-left corner it derived from the server center
        /// and size.
        /// </summary>
        public IPatternCleaningCrossSection CreateCleaningCrossSection(BeamType beamType,
            IPatterningApplication patterningApplication, Point<Length> topLeft, Size<Length> size, Length depth,
            Angle rotation)
        {
            try
            {
                return new PatternCleaningCrossSection(patterningApplicationManager, beamType, patterningApplication,
                    size, depth, rotation) { TopLeftLocation = topLeft };
            }
            catch (Exception e)
            {
                var exception = new SALPatterningException("Cannot create cleaning cross section pattern", e);
                SalLogger.LogException(exception);
                throw exception;
            }
        }

        /// <summary>
        /// Center-point variant; the location goes through CenterLocation after the constructor has
        /// run.
        /// </summary>
        public IPatternCleaningCrossSection CreateCleaningCrossSectionByCenterPoint(BeamType beamType,
            IPatterningApplication patterningApplication, Point<Length> centerLocation, Size<Length> size, Length depth,
            Angle rotation)
        {
            try
            {
                return new PatternCleaningCrossSection(patterningApplicationManager, beamType, patterningApplication,
                    size, depth, rotation) { CenterLocation = centerLocation };
            }
            catch (Exception e)
            {
                var exception = new SALPatterningException("Cannot create cleaning cross section pattern", e);
                SalLogger.LogException(exception);
                throw exception;
            }
        }

        /// <summary>
        /// Delegates to the rotated center-point overload with a zero angle.
        /// </summary>
        public IPatternCleaningCrossSection CreateCleaningCrossSectionByCenterPoint(BeamType beamType,
            IPatterningApplication patterningApplication, Point<Length> centerLocation, Size<Length> size,
            Length depth)
        {
            return CreateCleaningCrossSectionByCenterPoint(beamType, patterningApplication, centerLocation, size, depth,
                new Angle(0));
        }

        /// <summary>
        /// Lines have no rotation parameter and no location initializer; start and end positions go
        /// straight into the constructor.
        /// </summary>
        public IPatternLine CreateLine(BeamType beamType, IPatterningApplication patterningApplication,
            Point<Length> startPosition, Point<Length> endPosition,
            Length depth)
        {
            try
            {
                return new PatternLine(patterningApplicationManager, beamType, patterningApplication,
                    startPosition,
                    endPosition, depth);
            }
            catch (Exception e)
            {
                var exception = new SALPatterningException("Cannot create line pattern", e);
                SalLogger.LogException(exception);
                throw exception;
            }
        }

        /// <summary>
        /// Rotation-free overload; it delegates with a zero angle.
        /// </summary>
        public IPatternPolygon CreatePolygon(BeamType beamType, IPatterningApplication patterningApplication,
            IList<Point<Length>> points,
            Length depth)
        {
            return CreatePolygon(beamType, patterningApplication, points, depth, new Angle(0));
        }

        /// <summary>
        /// The points list is passed to PatternPolygon as given, with no copy or check made here.
        /// </summary>
        public IPatternPolygon CreatePolygon(BeamType beamType, IPatterningApplication patterningApplication,
            IList<Point<Length>> points, Length depth, Angle rotation)
        {
            try
            {
                return new PatternPolygon(patterningApplicationManager, beamType, patterningApplication,
                    points,
                    depth, rotation);
            }
            catch (Exception e)
            {
                var exception = new SALPatterningException("Cannot create polygon pattern", e);
                SalLogger.LogException(exception);
                throw exception;
            }
        }

        /// <summary>
        /// Stream files take position and rotation in the constructor. There is no top-left or
        /// center initializer and no depth.
        /// </summary>
        public IPatternStreamFile CreateStreamFile(BeamType beamType, IPatterningApplication patterningApplication, string filename, Point<Length> position, Angle rotation)
        {
            try
            {
                return new PatternStreamFile(patterningApplicationManager, beamType, patterningApplication, filename, position, rotation);
            }
            catch (Exception e)
            {
                var exception = new SALPatterningException("Cannot create stream file pattern", e);
                SalLogger.LogException(exception);
                throw exception;
            }
        }

        /// <summary>
        /// Bitmaps take no depth. The top-left corner is set after construction through the
        /// initializer.
        /// </summary>
        public IPatternBitmap CreateBitmap(BeamType beamType, IPatterningApplication patterningApplication, string filename,
            Point<Length> topLeft, Size<Length> size, Angle rotation)
        {
            try
            {
                return new PatternBitmap(patterningApplicationManager, beamType, patterningApplication,
                    filename, size,
                    rotation) { TopLeftLocation = topLeft };
            }
            catch (Exception e)
            {
                var exception = new SALPatterningException("Cannot create bitmap pattern", e);
                SalLogger.LogException(exception);
                throw exception;
            }
        }

        /// <summary>
        /// Rotation-free overload; it delegates with a zero angle.
        /// </summary>
        public IPatternBitmap CreateBitmap(BeamType beamType,
            IPatterningApplication patterningApplication, string filename, Point<Length> topLeft,
            Size<Length> size)
        {
            return CreateBitmap(beamType, patterningApplication, filename, topLeft, size, new Angle(0));
        }
                
        /// <summary>
        /// Center-point variant of CreateBitmap; the center is set after construction.
        /// </summary>
        public IPatternBitmap CreateBitmapByCenterPoint(BeamType beamType, IPatterningApplication patterningApplication,
            string filename,
            Point<Length> centerLocation, Size<Length> size, Angle rotation)
        {
            try
            {
                return new PatternBitmap(patterningApplicationManager, beamType, patterningApplication,
                    filename, size,
                    rotation) { CenterLocation = centerLocation };
            }
            catch (Exception e)
            {
                var exception = new SALPatterningException("Cannot create bitmap pattern", e);
                SalLogger.LogException(exception);
                throw exception;
            }
        }

        /// <summary>
        /// Delegates to the rotated center-point overload with a zero angle.
        /// </summary>
        public IPatternBitmap CreateBitmapByCenterPoint(BeamType beamType,
            IPatterningApplication patterningApplication, string filename,
            Point<Length> centerLocation, Size<Length> size)
        {
            return CreateBitmapByCenterPoint(beamType, patterningApplication, filename, centerLocation, size,
                new Angle(0));
        }

        /// <summary>
        /// Mirrors a server rotation, read in radians, into the opposite direction: a full turn of
        /// 360 degrees minus the rotation, returned in radians. For 0.5 rad this gives about 6.2832
        /// - 0.5 = 5.7832 rad. A negative input such as -0.5 gives about 6.7832, and no wrapping is
        /// done here.
        /// </summary>
        private static Angle FlipRotation(double rotation)
        {
            // Zero is passed through unchanged, so an unrotated shape gets 0 rather than a full
            // turn of 360 degrees.
            if (rotation != 0)
            {
                return new Angle((new Angle(360, AngleUnit.Degree) - new Angle(rotation, AngleUnit.Radian)).GetValue(AngleUnit.Radian));            
            }
            else 
            {
                return new Angle(rotation);
            }
        }

        /// <summary>
        /// Basic and stream file patterns are always reported as supported. Endpoint detection is
        /// probed at run time, and any other value is unsupported.
        /// </summary>
        public bool IsPatternTypeSupported(SupportedPatternType patternType)
        {
            switch (patternType)
            {
                case SupportedPatternType.Basic:
                case SupportedPatternType.StreamFile:
                    return true;
                // Endpoint detection counts as supported only if the named assembly loads and
                // contains the named interface type. The probe runs anew on every call.
                case SupportedPatternType.EndpointDetection:
                    Type type = null;
                    Assembly assembly = null;
                    try
                    {
                        assembly = Assembly.Load("Rendario.XT.ViewServer.gen.SDBPatternEx");
                    }
                    catch (Exception e)
                    {
                        // A load failure is logged and leaves assembly null, so the method returns
                        // false instead of throwing.
                        SalLogger.Log("Failed to load assembly Rendario.XT.ViewServer.gen.SDBPatternEx:\n" + e);
                    }

                    if (assembly != null)
                    {
                        // The type is matched by full name against all types in the assembly;
                        // FirstOrDefault yields null when none matches.
                        type = assembly.GetTypes().FirstOrDefault(t => t.FullName == "Rendario.XT.ViewServer.gen.IPatternEndpointDetectionEx");
                    }

                    return type != null;
                default:
                    return false;
            }

        }

        /// <summary>
        /// Each call returns a new PatternStream sharing the factory's application manager and
        /// session information.
        /// </summary>
        public IPatternStream CreateStream()
        {
            return new PatternStream(patterningApplicationManager, sessionInformation);
        }
    }
}
