/*
 * Converts scan types between SAL enums and the server's rectangular, circular and polygon
 * scan-type enums in both directions. Rectangular and circular types pair Normal with Normal and
 * TruncatedRaster with TruncatedRaster, and polygon types pair ConcentricRaster and ParallelRaster
 * with their namesakes. Overloads of GetRectangularScanType and GetScanType are told apart by
 * parameter type. Each SAL-to-server method is undone by its server-to-SAL partner, and any
 * unmapped value throws SALPatterningException naming it.
 */
namespace Rendario.Applications.SAL.Patterning
{
    using SDBPatternDefinitionExLib = SDBPATTERNEXLIBLib;
    using xTInstrument = xTInstrument;

    using Common.Metadata;

    using Rendario.Applications.SAL.Infrastructure;

    using Common.Metadata;

    internal static class ScanTypeHelper
    {

        /// <summary>
        /// SAL to server; for example, TruncatedRaster gives
        /// eParameterRectangularScanType_TruncatedRaster.
        /// </summary>
        public static xTInstrument.enParameterRectangularScanType GetRectangularScanType(RectangularScanType saltype)
        {
            switch(saltype)
            {
                case RectangularScanType.Normal:
                    return xTInstrument.enParameterRectangularScanType.eParameterRectangularScanType_Normal;

                case RectangularScanType.TruncatedRaster:
                    return xTInstrument.enParameterRectangularScanType.eParameterRectangularScanType_TruncatedRaster;

                default:
                    throw new SALPatterningException(string.Format("Unsupported ScanType '{0}'", saltype.ToString()));
            }
        }

        /// <summary>
        /// Chosen for a CircularScanType argument; it returns the circular server enum.
        /// </summary>
        public static xTInstrument.enParameterCircularScanType GetScanType(CircularScanType saltype)
        {
            switch(saltype)
            {
                case CircularScanType.Normal:
                    return xTInstrument.enParameterCircularScanType.eParameterCircularScanType_Normal;

                case CircularScanType.TruncatedRaster:
                    return xTInstrument.enParameterCircularScanType.eParameterCircularScanType_TruncatedRaster;
                
                default:
                    throw new SALPatterningException(string.Format("Unsupported ScanType '{0}'", saltype.ToString()));
            }
        }

        /// <summary>
        /// Chosen for a PolygonScanType argument; only the two raster kinds are mapped, and
        /// everything else throws.
        /// </summary>
        public static xTInstrument.enParameterPolygonScanType GetScanType(PolygonScanType saltype)
        {
            switch(saltype)
            {
                case PolygonScanType.ConcentricRaster:
                    return xTInstrument.enParameterPolygonScanType.eParameterPolygonScanType_ConcentricRaster;

                case PolygonScanType.ParallelRaster:
                    return xTInstrument.enParameterPolygonScanType.eParameterPolygonScanType_ParallelRaster;

                default:
                    throw new SALPatterningException(string.Format("Unsupported ScanType '{0}'", saltype.ToString()));
            }
        }

        //--

        public static RectangularScanType GetRectangularScanType(xTInstrument.enParameterRectangularScanType serverType)
        {
            // Server to SAL for rectangular types, undoing the SAL-to-server
            // GetRectangularScanType for both supported values.
            switch(serverType)
            {
                case xTInstrument.enParameterRectangularScanType.eParameterRectangularScanType_Normal:
                    return RectangularScanType.Normal;
                
                case xTInstrument.enParameterRectangularScanType.eParameterRectangularScanType_TruncatedRaster:
                    return RectangularScanType.TruncatedRaster;
                    
                default:
                    throw new SALPatterningException(string.Format("Unsupported RCSScanMethod '{0}'", serverType.ToString()));
            }
        }

        public static CircularScanType GetScanType(xTInstrument.enParameterCircularScanType serverType)
        {
            switch(serverType)
            {
                case xTInstrument.enParameterCircularScanType.eParameterCircularScanType_Normal:
                    return CircularScanType.Normal;
                    
                case xTInstrument.enParameterCircularScanType.eParameterCircularScanType_TruncatedRaster:
                    return CircularScanType.TruncatedRaster;
            }

            // Unmatched values fall out of the switch and reach this throw, which acts like a
            // default case.
            throw new SALPatterningException(string.Format("Unsupported RCSScanMethod '{0}'", serverType.ToString()));
        }

        public static PolygonScanType GetScanType(xTInstrument.enParameterPolygonScanType serverType)
        {
            switch(serverType)
            {
                case xTInstrument.enParameterPolygonScanType.eParameterPolygonScanType_ConcentricRaster:
                    return PolygonScanType.ConcentricRaster;
                
                case xTInstrument.enParameterPolygonScanType.eParameterPolygonScanType_ParallelRaster:
                    return PolygonScanType.ParallelRaster;
            }

            // Same pattern for polygon types: only ConcentricRaster and ParallelRaster return, and
            // every other value throws here.
            throw new SALPatterningException(string.Format("Unsupported RCSScanMethod '{0}'", serverType.ToString()));
        }

    }
}
