/*
 * Translates the scan method between the SAL RCSScanMethod enum and the server
 * enParameterRCSScanMethod in both directions, pairing Raster with Raster and Vector with Vector.
 * Any other value throws SALPatterningException naming it, so the two methods are exact inverses
 * over the two supported values.
 */
namespace Rendario.Applications.SAL.Patterning
{
    using xTInstrument = xTInstrument;

    internal static class RCSScanMethodHelper
    {
        public static xTInstrument.enParameterRCSScanMethod GetServerRCSScanMethod(Applications.SAL.RCSScanMethod salrcssm)
        {
            switch (salrcssm)
            {
                case RCSScanMethod.Raster:
                    return xTInstrument.enParameterRCSScanMethod.eParameterRCSScanMethod_Raster;

                case RCSScanMethod.Vector:
                    return xTInstrument.enParameterRCSScanMethod.eParameterRCSScanMethod_Vector;

                default:
                    // Reached by any value other than Raster and Vector, including an undefined
                    // numeric cast, whose ToString prints the number.
                    throw new SALPatterningException(string.Format("Unsupported RCSScanMethod '{0}'", salrcssm.ToString()));
            }
        }

        public static Applications.SAL.RCSScanMethod GetSALRCSScanMethod(xTInstrument.enParameterRCSScanMethod svrrcssm)
        {
            switch (svrrcssm)
            {
                case xTInstrument.enParameterRCSScanMethod.eParameterRCSScanMethod_Raster:
                    return RCSScanMethod.Raster;

                case xTInstrument.enParameterRCSScanMethod.eParameterRCSScanMethod_Vector:
                    return RCSScanMethod.Vector;

                default:
                    throw new SALPatterningException(string.Format("Unsupported RCSScanMethod '{0}'", svrrcssm.ToString()));
            }
        }
    }
}
