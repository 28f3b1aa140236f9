/*
 * Converts scan types between SAL enums and XT parameter enums, in both directions, for
 * rectangular, circular and polygon patterns. Each direction maps only Stream and Spot, and any
 * other value throws SALPatterningException carrying the value's name. The circular and polygon
 * converters share the name GetScanType and are told apart by parameter type, and both rectangular
 * converters are named GetRectangularScanType.
 */
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Patterning
{
    internal static class ScanTypeHelper
    {
        #region Helpers

        /// <summary>
        /// SAL to XT for rectangles. For example, SAL_RECTANGULAR_SPOT becomes
        /// enParameterRectangularScanTypeSpot, and the overload taking
        /// enParameterRectangularScanType turns it back, so a round trip returns the starting
        /// value.
        /// </summary>
        public static enParameterRectangularScanType GetRectangularScanType(RectangularScanType saltype)
        {
            switch (saltype)
            {
                case RectangularScanType.SAL_RECTANGULAR_STREAM:
                    return enParameterRectangularScanType.enParameterRectangularScanTypeStream;
                case RectangularScanType.SAL_RECTANGULAR_SPOT:
                    return enParameterRectangularScanType.enParameterRectangularScanTypeSpot;
                default:
                    // An unlisted value, such as an integer cast to the enum, lands here, and
                    // ToString names it in the message; a cast value with no named member prints
                    // as its number.
                    throw new SALPatterningException($"Unsupported ScanType '{saltype.ToString()}'");
            }
        }

        /// <summary>
        /// SAL to XT for circles, with the same Stream and Spot pairing as the rectangular case.
        /// </summary>
        public static enParameterCircularScanType GetScanType(CircularScanType saltype)
        {
            switch (saltype)
            {
                case CircularScanType.SAL_CIRCULAR_STREAM:
                    return enParameterCircularScanType.enParameterCircularScanTypeStream;
                case CircularScanType.SAL_CIRCULAR_SPOT:
                    return enParameterCircularScanType.enParameterCircularScanTypeSpot;
                default:
                    throw new SALPatterningException($"Unsupported ScanType '{saltype.ToString()}'");
            }
        }

        public static enParameterPolygonScanType GetScanType(PolygonScanType saltype)
        {
            switch (saltype)
            {
                case PolygonScanType.SAL_POLYGON_STREAM:
                    return enParameterPolygonScanType.enParameterPolygonScanTypeStream;
                case PolygonScanType.SAL_POLYGON_SPOT:
                    return enParameterPolygonScanType.enParameterPolygonScanTypeSpot;
                default:
                    throw new SALPatterningException($"Unsupported ScanType '{saltype.ToString()}'");
            }
        }

        /// <summary>
        /// XT to SAL for rectangles. The error text names RCSScanMethod instead of ScanType, so the
        /// message shows which direction failed.
        /// </summary>
        public static RectangularScanType GetRectangularScanType(enParameterRectangularScanType serverType)
        {
            switch (serverType)
            {
                case enParameterRectangularScanType.enParameterRectangularScanTypeStream:
                    return RectangularScanType.SAL_RECTANGULAR_STREAM;
                case enParameterRectangularScanType.enParameterRectangularScanTypeSpot:
                    return RectangularScanType.SAL_RECTANGULAR_SPOT;
                default:
                    throw new  SALPatterningException($"Unsupported RCSScanMethod '{serverType.ToString()}'");
            }
        }

        /// <summary>
        /// XT to SAL for circles, the inverse of the circular GetScanType above.
        /// </summary>
        public static CircularScanType GetScanType(enParameterCircularScanType serverType)
        {
            switch (serverType)
            {
                case enParameterCircularScanType.enParameterCircularScanTypeStream:
                    return CircularScanType.SAL_CIRCULAR_STREAM;
                case enParameterCircularScanType.enParameterCircularScanTypeSpot:
                    return CircularScanType.SAL_CIRCULAR_SPOT;
                default:
                    throw new SALPatterningException($"Unsupported RCSScanMethod '{serverType.ToString()}'");
            }
        }

        /// <summary>
        /// XT to SAL for polygons, with the same Stream and Spot pairing and the same exception for
        /// any other value.
        /// </summary>
        public static PolygonScanType GetScanType(enParameterPolygonScanType serverType)
        {
            switch (serverType)
            {
                case enParameterPolygonScanType.enParameterPolygonScanTypeStream:
                    return PolygonScanType.SAL_POLYGON_STREAM;
                case enParameterPolygonScanType.enParameterPolygonScanTypeSpot:
                    return PolygonScanType.SAL_POLYGON_SPOT;
                default:
                    throw new SALPatterningException($"Unsupported RCSScanMethod '{serverType.ToString()}'");
            }
        }
        #endregion
    }
}
