/*
 * Converts scan directions between SAL enums and the server's parameter enums. Rectangular
 * directions map to two server enums, the general enParameterScanDirection and
 * enParameterRectangularScanDirection, with the same seven pairings in both: Bouss with
 * SerpentineBottom, ReverseBouss with SerpentineTop, DownReturn with ReturnRight, UpReturn with
 * ReturnLeft, BottomReturn with ReturnBottom, TopReturn with ReturnTop and Spiral with Spiral.
 * Circular directions pair Circle with Circular and the clockwise and anticlockwise values with
 * their namesakes. Each method is the inverse of a partner, so a round trip returns the starting
 * value, and any unmapped value throws SALPatterningException naming it.
 */
namespace Rendario.Applications.SAL.Patterning
{
    using SDBPatternDefinitionExLib = SDBPATTERNEXLIBLib;
    using xTInstrument             = xTInstrument;

    using Common.Metadata;

    using Rendario.Applications.SAL.Infrastructure;

    using Common.Metadata;

    internal static class ScanDirectionHelper
    {
        /// <summary>
        /// Overload chosen by the compiler when the argument is the general
        /// enParameterScanDirection; for example, eParameterScanDirection_DownReturn gives
        /// ReturnRight.
        /// </summary>
        public static RectangularScanDirection GetRectangularScanDirection( xTInstrument.enParameterScanDirection serverScanDirection )
        {
            switch(serverScanDirection)
            {
                case xTInstrument.enParameterScanDirection.eParameterScanDirection_Bouss:           return RectangularScanDirection.SerpentineBottom;
                case xTInstrument.enParameterScanDirection.eParameterScanDirection_ReverseBouss:    return RectangularScanDirection.SerpentineTop;
                case xTInstrument.enParameterScanDirection.eParameterScanDirection_BottomReturn:    return RectangularScanDirection.ReturnBottom;
                case xTInstrument.enParameterScanDirection.eParameterScanDirection_DownReturn:      return RectangularScanDirection.ReturnRight;
                case xTInstrument.enParameterScanDirection.eParameterScanDirection_UpReturn:        return RectangularScanDirection.ReturnLeft;
                case xTInstrument.enParameterScanDirection.eParameterScanDirection_TopReturn:       return RectangularScanDirection.ReturnTop;
                case xTInstrument.enParameterScanDirection.eParameterScanDirection_Spiral:          return RectangularScanDirection.Spiral;
                // Any other server value ends here, including an undefined numeric one, whose
                // ToString is just the number.
                default: throw new SALPatterningException(string.Format("Unsupported scan direction '{0}'", serverScanDirection.ToString() ) );
            }
        }


        /// <summary>
        /// Same pairings as the overload above, for the rectangular-specific server enum; the case
        /// order differs, but each value gives the same result.
        /// </summary>
        public static RectangularScanDirection GetRectangularScanDirection( xTInstrument.enParameterRectangularScanDirection serverScanDirection )
        {
            switch(serverScanDirection)
            {
                case xTInstrument.enParameterRectangularScanDirection.eParameterRectangularScanDirection_Bouss:        return RectangularScanDirection.SerpentineBottom;
                case xTInstrument.enParameterRectangularScanDirection.eParameterRectangularScanDirection_DownReturn:   return RectangularScanDirection.ReturnRight;
                case xTInstrument.enParameterRectangularScanDirection.eParameterRectangularScanDirection_UpReturn:     return RectangularScanDirection.ReturnLeft;
                case xTInstrument.enParameterRectangularScanDirection.eParameterRectangularScanDirection_ReverseBouss: return RectangularScanDirection.SerpentineTop;
                case xTInstrument.enParameterRectangularScanDirection.eParameterRectangularScanDirection_Spiral:       return RectangularScanDirection.Spiral;
                case xTInstrument.enParameterRectangularScanDirection.eParameterRectangularScanDirection_BottomReturn: return RectangularScanDirection.ReturnBottom;
                case xTInstrument.enParameterRectangularScanDirection.eParameterRectangularScanDirection_TopReturn:     return RectangularScanDirection.ReturnTop;
                default: throw new SALPatterningException(string.Format("Unsupported scan direction '{0}'", serverScanDirection.ToString() ) );
            }
        }

        /// <summary>
        /// Inverse of the first GetRectangularScanDirection; for example, ReturnLeft gives
        /// eParameterScanDirection_UpReturn, which maps back to ReturnLeft.
        /// </summary>
        public static xTInstrument.enParameterScanDirection GetServerScanDirection( RectangularScanDirection scanDirection )
        {
            switch(scanDirection)
            {
                case RectangularScanDirection.SerpentineBottom: return xTInstrument.enParameterScanDirection.eParameterScanDirection_Bouss;
                case RectangularScanDirection.SerpentineTop:    return xTInstrument.enParameterScanDirection.eParameterScanDirection_ReverseBouss;
                case RectangularScanDirection.ReturnBottom:     return xTInstrument.enParameterScanDirection.eParameterScanDirection_BottomReturn;
                case RectangularScanDirection.ReturnRight:      return xTInstrument.enParameterScanDirection.eParameterScanDirection_DownReturn;
                case RectangularScanDirection.ReturnLeft:       return xTInstrument.enParameterScanDirection.eParameterScanDirection_UpReturn;
                case RectangularScanDirection.ReturnTop:        return xTInstrument.enParameterScanDirection.eParameterScanDirection_TopReturn;
                case RectangularScanDirection.Spiral:           return xTInstrument.enParameterScanDirection.eParameterScanDirection_Spiral;
                default: throw new SALPatterningException(string.Format("Unsupported scan direction '{0}'", scanDirection.ToString() ) );
            }
        }

        /// <summary>
        /// Inverse of the second GetRectangularScanDirection, producing the rectangular-specific
        /// server enum instead of the general one that GetServerScanDirection returns.
        /// </summary>
        public static xTInstrument.enParameterRectangularScanDirection GetServerRectangularScanDirection( RectangularScanDirection scanDirection )
        {
            switch(scanDirection)
            {
                case RectangularScanDirection.SerpentineBottom: return xTInstrument.enParameterRectangularScanDirection.eParameterRectangularScanDirection_Bouss;
                case RectangularScanDirection.ReturnRight:      return xTInstrument.enParameterRectangularScanDirection.eParameterRectangularScanDirection_DownReturn;
                case RectangularScanDirection.ReturnLeft:       return xTInstrument.enParameterRectangularScanDirection.eParameterRectangularScanDirection_UpReturn;
                case RectangularScanDirection.SerpentineTop:    return xTInstrument.enParameterRectangularScanDirection.eParameterRectangularScanDirection_ReverseBouss;
                case RectangularScanDirection.Spiral:           return xTInstrument.enParameterRectangularScanDirection.eParameterRectangularScanDirection_Spiral;
                case RectangularScanDirection.ReturnBottom:     return xTInstrument.enParameterRectangularScanDirection.eParameterRectangularScanDirection_BottomReturn;
                case RectangularScanDirection.ReturnTop:        return xTInstrument.enParameterRectangularScanDirection.eParameterRectangularScanDirection_TopReturn;
               
                default:
                    throw new SALPatterningException(string.Format("Unsupported scan direction '{0}'", scanDirection.ToString() ) );
            }
        }

        /// <summary>
        /// Overload of GetServerScanDirection selected by a CircularScanDirection argument; it
        /// returns the circular server enum, so its result cannot be used where
        /// enParameterScanDirection is expected.
        /// </summary>
        public static xTInstrument.enParameterCircularScanDirection GetServerScanDirection( CircularScanDirection scanDirection )
        {
            switch(scanDirection)
            {
                case CircularScanDirection.Circular:  return xTInstrument.enParameterCircularScanDirection.eParameterCircularScanDirection_Circle;
                case CircularScanDirection.Anticlockwise: return xTInstrument.enParameterCircularScanDirection.eParameterCircularScanDirection_Anticlockwise;
                case CircularScanDirection.Clockwise: return xTInstrument.enParameterCircularScanDirection.eParameterCircularScanDirection_Clockwise;
                default: throw new SALPatterningException(string.Format("Unsupported scan direction '{0}'", scanDirection.ToString() ) );
            }
        }



        /// <summary>
        /// Inverse of the circular GetServerScanDirection: eParameterCircularScanDirection_Circle
        /// gives Circular, and the two turning directions keep their names.
        /// </summary>
        public static CircularScanDirection GetScanDirection( xTInstrument.enParameterCircularScanDirection serverScanDirection )
        {
            switch(serverScanDirection)
            {
                case xTInstrument.enParameterCircularScanDirection.eParameterCircularScanDirection_Circle: return CircularScanDirection.Circular;
                case xTInstrument.enParameterCircularScanDirection.eParameterCircularScanDirection_Anticlockwise: return CircularScanDirection.Anticlockwise;
                case xTInstrument.enParameterCircularScanDirection.eParameterCircularScanDirection_Clockwise: return CircularScanDirection.Clockwise;
                default: throw new SALPatterningException(string.Format("Unsupported scan direction '{0}'", serverScanDirection.ToString() ) );
            }
        }
    }
}
