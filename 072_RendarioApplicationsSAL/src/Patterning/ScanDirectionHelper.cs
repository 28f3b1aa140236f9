/*
 * Translates scan directions between the SAL enumerations and the server's. Two server
 * enumerations, the general scan direction and the rectangle-specific one, map onto the same seven
 * RectangularScanDirection values, and circular directions have their own pair. Each listed case
 * maps back to where it came from, so a round trip returns the original value. Any unlisted value
 * throws SALPatterningException carrying the value's name.
 */
using System;

using Rendario.Applications.SAL.Patterning;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Patterning
{
    static class ScanDirectionHelper
    {
        /// <summary>
        /// Reverse of GetServerScanDirection for rectangles. For example, enSpiralPartialInto
        /// becomes TopLeftSpiralIn, and GetServerScanDirection turns it back.
        /// </summary>
        public static RectangularScanDirection GetRectangularScanDirection(enParameterScanDirection serverScanDirection)
        {
            switch (serverScanDirection)
            {
                case enParameterScanDirection.enHorizontal:
                    return RectangularScanDirection.TopLeftRight;
                case enParameterScanDirection.enVertical:
                    return RectangularScanDirection.LeftTopBottom;
                case enParameterScanDirection.enSpiralPartialInto:
                    return RectangularScanDirection.TopLeftSpiralIn;
                case enParameterScanDirection.enUpwardVertical:
                    return RectangularScanDirection.BottomLeftTop;
                case enParameterScanDirection.enSerpentineHorizontal:
                    return RectangularScanDirection.TopLeftHSerpIn;
                case enParameterScanDirection.enSerpentineVertical:
                    return RectangularScanDirection.TopLeftVSerpIn;
                // The Max entries are passed through like ordinary values rather than rejected.
                case enParameterScanDirection.enParameterScanDirection_Max:
                    return RectangularScanDirection.Max;
                default:
                    throw new SALPatterningException(String.Format("Unsupported scan direction '{0}'", serverScanDirection.ToString()));
            }
        }
        /// <summary>
        /// The pairing follows this table, not the member names; for example, enBL_Vertical yields
        /// LeftTopBottom. GetServerRectangularScanDirection must stay in step with it.
        /// </summary>
        public static RectangularScanDirection GetRectangularScanDirection(enParameterRectangularScanDirection serverScanDirection)
        {
            switch (serverScanDirection)
            {
                case enParameterRectangularScanDirection.enTL_Horizontal:
                    return RectangularScanDirection.TopLeftRight;
                case enParameterRectangularScanDirection.enBL_Vertical:
                    return RectangularScanDirection.LeftTopBottom;
                case enParameterRectangularScanDirection.enBR_Spiral:
                    return RectangularScanDirection.TopLeftSpiralIn;
                case enParameterRectangularScanDirection.enTR_Vertical:
                    return RectangularScanDirection.BottomLeftTop;
                case enParameterRectangularScanDirection.enTL_HorizontalSerpentine:
                    return RectangularScanDirection.TopLeftHSerpIn;
                case enParameterRectangularScanDirection.enTL_VerticalSerpentine:
                    return RectangularScanDirection.TopLeftVSerpIn;
                case enParameterRectangularScanDirection.enRect_Max:
                    return RectangularScanDirection.Max;
                default:
                    throw new SALPatterningException(String.Format("Unsupported scan direction '{0}'", serverScanDirection.ToString()) );
            }
        }
        /// <summary>
        /// Shares its name with the circular overload below, and the argument type selects which
        /// one runs.
        /// </summary>
        public static enParameterScanDirection GetServerScanDirection(RectangularScanDirection scanDirection)
        {
            switch (scanDirection)
            {
                case RectangularScanDirection.TopLeftRight:
                    return enParameterScanDirection.enHorizontal;
                case RectangularScanDirection.LeftTopBottom:
                    return enParameterScanDirection.enVertical;
                case RectangularScanDirection.TopLeftSpiralIn:
                    return enParameterScanDirection.enSpiralPartialInto;
                case RectangularScanDirection.BottomLeftTop:
                    return enParameterScanDirection.enUpwardVertical;
                case RectangularScanDirection.TopLeftHSerpIn:
                    return enParameterScanDirection.enSerpentineHorizontal;
                case RectangularScanDirection.TopLeftVSerpIn:
                    return enParameterScanDirection.enSerpentineVertical;
                case RectangularScanDirection.Max:
                    return enParameterScanDirection.enParameterScanDirection_Max;
                default:
                    throw new SALPatterningException(String.Format("Unsupported scan direction '{0}'", scanDirection.ToString()) );
            }
        }
        /// <summary>
        /// Inverse of the rectangle-specific overload above; for example, TopLeftRight becomes
        /// enTL_Horizontal and maps back to TopLeftRight.
        /// </summary>
        public static enParameterRectangularScanDirection GetServerRectangularScanDirection(RectangularScanDirection scanDirection)
        {
            switch (scanDirection)
            {
                case RectangularScanDirection.TopLeftRight:
                    return enParameterRectangularScanDirection.enTL_Horizontal;
                case RectangularScanDirection.LeftTopBottom:
                    return enParameterRectangularScanDirection.enBL_Vertical;
                case RectangularScanDirection.TopLeftSpiralIn:
                    return enParameterRectangularScanDirection.enBR_Spiral;
                case RectangularScanDirection.BottomLeftTop:
                    return enParameterRectangularScanDirection.enTR_Vertical;
                case RectangularScanDirection.TopLeftHSerpIn:
                    return enParameterRectangularScanDirection.enTL_HorizontalSerpentine;
                case RectangularScanDirection.TopLeftVSerpIn:
                    return enParameterRectangularScanDirection.enTL_VerticalSerpentine;
                case RectangularScanDirection.Max:
                    return enParameterRectangularScanDirection.enRect_Max;
                default:
                    throw new SALPatterningException(String.Format("Unsupported scan direction '{0}'", scanDirection.ToString()) );
            }
        }

        /// <summary>
        /// Maps the three SAL circular directions onto their server counterparts of the same name.
        /// </summary>
        public static enParameterCircularScanDirection GetServerScanDirection(CircularScanDirection scanDirection)
        {
            switch (scanDirection)
            {
                case CircularScanDirection.SpiralOut:
                    return enParameterCircularScanDirection.enSpiralOut;
                case CircularScanDirection.SpiralIn:
                    return enParameterCircularScanDirection.enSpiralIn;
                case CircularScanDirection.Concentric:
                    return enParameterCircularScanDirection.enConcentric;
                default:
                    throw new SALPatterningException(String.Format("Unsupported scan direction '{0}'", scanDirection.ToString()));
            }
        }

        /// <summary>
        /// Inverse of the circular mapping above.
        /// </summary>
        public static CircularScanDirection GetScanDirection(enParameterCircularScanDirection serverScanDirection)
        {
            switch (serverScanDirection)
            {
                case enParameterCircularScanDirection.enSpiralOut:
                    return CircularScanDirection.SpiralOut;
                case enParameterCircularScanDirection.enSpiralIn:
                    return CircularScanDirection.SpiralIn;
                case enParameterCircularScanDirection.enConcentric:
                    return CircularScanDirection.Concentric;
                default:
                    throw new SALPatterningException(String.Format("Unsupported scan direction '{0}'", serverScanDirection.ToString()));
            }
        }
    }
}
