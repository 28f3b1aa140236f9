/*
 * Translates scan types between SAL enums and XT enumerations for rectangular, circular and
 * polygon patterns, in both directions. Each method is a switch that maps exactly two members and
 * throws SALPatterningException for any other value, so a member added on either side fails at
 * conversion time until a case is added for it. The circular and polygon overloads share the name
 * GetScanType and are told apart by argument type, while the rectangular pair is named
 * GetRectangularScanType.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;
using Rendario.Applications.SAL;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Patterning
{
    static class ScanTypeHelper
    {
        /// <summary>
        /// SAL to XT for rectangular patterns: Mesh maps to Mesh and TopDown to TopDown. Any other
        /// value, such as an integer cast outside the enum, raises SALPatterningException naming
        /// that value.
        /// </summary>
        public static Rendario.XT.Instrument.gen.enParameterRectangularScanType GetRectangularScanType(Rendario.Applications.SAL.RectangularScanType saltype)
        {
            switch (saltype)
            {
                case Rendario.Applications.SAL.RectangularScanType.Mesh: return Rendario.XT.Instrument.gen.enParameterRectangularScanType.Mesh;
                case Rendario.Applications.SAL.RectangularScanType.TopDown: return Rendario.XT.Instrument.gen.enParameterRectangularScanType.TopDown;
                default: throw new SALPatterningException(string.Format("Unsupported ScanType '{0}'", saltype.ToString()));
            }


        }

        /// <summary>
        /// SAL to XT for circular patterns, Annular and Spiral only; the overload is picked by the
        /// argument's enum type, not by name.
        /// </summary>
        public static Rendario.XT.Instrument.gen.enParameterCircularScanType GetScanType(Rendario.Applications.SAL.CircularScanType saltype)
        {
            switch (saltype)
            {
                case Rendario.Applications.SAL.CircularScanType.Annular: return Rendario.XT.Instrument.gen.enParameterCircularScanType.Annular;
                case Rendario.Applications.SAL.CircularScanType.Spiral: return Rendario.XT.Instrument.gen.enParameterCircularScanType.Spiral;
                default: throw new SALPatterningException(string.Format("Unsupported ScanType '{0}'", saltype.ToString()));
            }


        }

        /// <summary>
        /// SAL to XT for polygon patterns, Mesh and TopDown only.
        /// </summary>
        public static Rendario.XT.Instrument.gen.enParameterPolygonScanType GetScanType(Rendario.Applications.SAL.PolygonScanType saltype)
        {
            switch (saltype)
            {
                case Rendario.Applications.SAL.PolygonScanType.Mesh: return Rendario.XT.Instrument.gen.enParameterPolygonScanType.Mesh;
                case Rendario.Applications.SAL.PolygonScanType.TopDown: return Rendario.XT.Instrument.gen.enParameterPolygonScanType.TopDown;
                default: throw new SALPatterningException(string.Format("Unsupported ScanType '{0}'", saltype.ToString()));
            }

        }

        /// <summary>
        /// XT to SAL for rectangular patterns; it reverses the first method and uses its own error
        /// text for unmapped values.
        /// </summary>
        public static Rendario.Applications.SAL.RectangularScanType GetRectangularScanType(Rendario.XT.Instrument.gen.enParameterRectangularScanType serverType)
        {
            switch (serverType)
            {
                case Rendario.XT.Instrument.gen.enParameterRectangularScanType.Mesh: return Rendario.Applications.SAL.RectangularScanType.Mesh;
                case Rendario.XT.Instrument.gen.enParameterRectangularScanType.TopDown: return Rendario.Applications.SAL.RectangularScanType.TopDown;
                default: throw new SALPatterningException(string.Format("Unsupported RCSScanMethod '{0}'", serverType.ToString()));
            }

        }

        /// <summary>
        /// XT to SAL for circular patterns; together with the SAL-to-XT overload, Annular and
        /// Spiral come back unchanged after a round trip.
        /// </summary>
        public static Rendario.Applications.SAL.CircularScanType GetScanType(Rendario.XT.Instrument.gen.enParameterCircularScanType serverType)
        {
            switch (serverType)
            {
                case Rendario.XT.Instrument.gen.enParameterCircularScanType.Annular: return Rendario.Applications.SAL.CircularScanType.Annular;
                case Rendario.XT.Instrument.gen.enParameterCircularScanType.Spiral: return Rendario.Applications.SAL.CircularScanType.Spiral;
                default: throw new SALPatterningException(string.Format("Unsupported RCSScanMethod '{0}'", serverType.ToString()));
            }

        }

        /// <summary>
        /// XT to SAL for polygon patterns, Mesh and TopDown only; any other value throws
        /// SALPatterningException.
        /// </summary>
        public static Rendario.Applications.SAL.PolygonScanType GetScanType(Rendario.XT.Instrument.gen.enParameterPolygonScanType serverType)
        {
            switch (serverType)
            {
                case Rendario.XT.Instrument.gen.enParameterPolygonScanType.Mesh: return Rendario.Applications.SAL.PolygonScanType.Mesh;
                case Rendario.XT.Instrument.gen.enParameterPolygonScanType.TopDown: return Rendario.Applications.SAL.PolygonScanType.TopDown;
                default: throw new SALPatterningException(string.Format("Unsupported RCSScanMethod '{0}'", serverType.ToString()));
            }

        }
    }

}
