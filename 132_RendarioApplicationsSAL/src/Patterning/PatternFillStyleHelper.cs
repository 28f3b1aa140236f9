/*
 * Converts fill styles between the server's xTInstrument.enParameterFillStyle and PatternFillStyle
 * in both directions, with two overloads that invert each other: enFillIn pairs with Filled and
 * enFillOut with Empty. Any other value in either direction throws SALPatterningException naming
 * that value, so a round trip either returns the input or fails.
 */
namespace Rendario.Applications.SAL.Patterning
{
    internal static class PatternFillStyleHelper
    {
        public static PatternFillStyle GetFillStyle(xTInstrument.enParameterFillStyle serverPatternFillStyle)
        {
            PatternFillStyle result;

            switch (serverPatternFillStyle)
            {
                case xTInstrument.enParameterFillStyle.enFillIn:
                    result = PatternFillStyle.Filled;
                    break;

                case xTInstrument.enParameterFillStyle.enFillOut:
                    result = PatternFillStyle.Empty;
                    break;

                // Reached for any server value other than enFillIn and enFillOut, including values
                // with no named member, for which ToString gives the number.
                default:
                    throw new SALPatterningException(string.Format("Unsupported pattern fill style '{0}'", serverPatternFillStyle.ToString()));
            }

            return result;
        }

        public static xTInstrument.enParameterFillStyle GetFillStyle(PatternFillStyle patternFillStyle)
        {
            xTInstrument.enParameterFillStyle result;

            switch (patternFillStyle)
            {
                case PatternFillStyle.Filled:
                    result = xTInstrument.enParameterFillStyle.enFillIn;
                    break;

                case PatternFillStyle.Empty:
                    result = xTInstrument.enParameterFillStyle.enFillOut;
                    break;

                // A PatternFillStyle other than Filled or Empty is rejected here instead of being
                // passed on to the server.
                default:
                    throw new SALPatterningException(string.Format("Unsupported pattern fill style '{0}'", patternFillStyle.ToString()));
            }

            return result;
        }
    }
}
