/*
 * Translates scan-type enums between the SAL patterning API and the server's generated types, in
 * both directions, for rectangular, circular and polygon patterns. Overloads are chosen by the
 * enum type of the argument, so one method name serves both directions. Each mapping pairs exactly
 * two values, and any other value in either direction throws SALPatterningException naming that
 * value.
 */
namespace Rendario.Applications.SAL.Patterning
{
    internal static class ScanTypeHelper
    {
        //
        // Rectangular scan types:
        //

        public static Rendario.XT.Instrument.gen.enParameterRectangularScanType GetRectangularScanType(RectangularScanType saltype)
        {
            // Serpentine maps to the server's inward serpentine and Progressive to its outward
            // serpentine. The reverse method undoes this, so Progressive goes to
            // sparaRSScanTypeSerpentineOutwards and comes back as Progressive.
            return saltype switch
            {
                RectangularScanType.Serpentine => Rendario.XT.Instrument.gen.enParameterRectangularScanType.sparaRSScanTypeSerpentineInwards,
                RectangularScanType.Progressive => Rendario.XT.Instrument.gen.enParameterRectangularScanType.sparaRSScanTypeSerpentineOutwards,
                _ => throw new SALPatterningException(string.Format("Unsupported ScanType '{0}'", saltype.ToString())),
            };
        }
        public static Rendario.XT.Instrument.gen.enParameterCircularScanType GetScanType(CircularScanType saltype)
        {
            // ConcentricInwards becomes sparaCSScanTypeRoundInward and ConcentricOutwards becomes
            // sparaCSScanTypeRoundOutward.
            return saltype switch
            {
                CircularScanType.ConcentricInwards => Rendario.XT.Instrument.gen.enParameterCircularScanType.sparaCSScanTypeRoundInward,
                CircularScanType.ConcentricOutwards => Rendario.XT.Instrument.gen.enParameterCircularScanType.sparaCSScanTypeRoundOutward,
                _ => throw new SALPatterningException(string.Format("Unsupported ScanType '{0}'", saltype.ToString())),
            };
        }
        public static Rendario.XT.Instrument.gen.enParameterPolygonScanType GetScanType(PolygonScanType saltype)
        {
            // The polygon server enum uses the same CS-prefixed member names as the circular one,
            // but it is a distinct type, so this overload is picked for PolygonScanType.
            return saltype switch
            {
                PolygonScanType.ConcentricInwards => Rendario.XT.Instrument.gen.enParameterPolygonScanType.sparaCSScanTypeRoundInward,
                PolygonScanType.ConcentricOutwards => Rendario.XT.Instrument.gen.enParameterPolygonScanType.sparaCSScanTypeRoundOutward,
                _ => throw new SALPatterningException(string.Format("Unsupported ScanType '{0}'", saltype.ToString())),
            };
        }

        //
        // Reverse conversions:
        //

        public static RectangularScanType GetRectangularScanType(Rendario.XT.Instrument.gen.enParameterRectangularScanType serverType)
        {
            // Only the two values that the forward conversion produces are accepted; any other
            // server value throws.
            return serverType switch
            {
                Rendario.XT.Instrument.gen.enParameterRectangularScanType.sparaRSScanTypeSerpentineInwards => RectangularScanType.Serpentine,
                Rendario.XT.Instrument.gen.enParameterRectangularScanType.sparaRSScanTypeSerpentineOutwards => RectangularScanType.Progressive,
                _ => throw new SALPatterningException(string.Format("Unsupported RCSScanMethod '{0}'", serverType.ToString())),
            };
        }
        public static CircularScanType GetScanType(Rendario.XT.Instrument.gen.enParameterCircularScanType serverType)
        {
            // Exact inverse of the circular forward mapping above.
            return serverType switch
            {
                Rendario.XT.Instrument.gen.enParameterCircularScanType.sparaCSScanTypeRoundInward => CircularScanType.ConcentricInwards,
                Rendario.XT.Instrument.gen.enParameterCircularScanType.sparaCSScanTypeRoundOutward => CircularScanType.ConcentricOutwards,
                _ => throw new SALPatterningException(string.Format("Unsupported RCSScanMethod '{0}'", serverType.ToString())),
            };
        }
        public static PolygonScanType GetScanType(Rendario.XT.Instrument.gen.enParameterPolygonScanType serverType)
        {
            // Exact inverse of the polygon forward mapping; as in the other reverse conversions,
            // the error text names RCSScanMethod.
            return serverType switch
            {
                Rendario.XT.Instrument.gen.enParameterPolygonScanType.sparaCSScanTypeRoundInward => PolygonScanType.ConcentricInwards,
                Rendario.XT.Instrument.gen.enParameterPolygonScanType.sparaCSScanTypeRoundOutward => PolygonScanType.ConcentricOutwards,
                _ => throw new SALPatterningException(string.Format("Unsupported RCSScanMethod '{0}'", serverType.ToString())),
            };
        }
    }
}
