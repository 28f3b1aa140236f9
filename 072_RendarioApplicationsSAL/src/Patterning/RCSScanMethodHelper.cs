using System;
using Rendario.Applications.SAL.Patterning;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>
    /// Two-way mapping for the RCS scan method. Only Standard and Balanced are supported, and every
    /// other value throws.
    /// </summary>
    static class RCSScanMethodHelper
    {
        /// <summary>
        /// Converts a SAL RCSScanMethod enumeration to Xt internal representation.
        /// </summary>
        /// <param name="salrcssm">Needs to be converted</param>
        /// <returns>The converted parameter.</returns>
        /// <exception cref="SALPatterningException">If salrcssm is unknown</exception>
        public static enParameterRCSScanMethod GetServerRCSScanMethod(RCSScanMethod salrcssm)
        {
            // Keep this mapping and GetSALRCSScanMethod as exact inverses.
            switch (salrcssm)
            {
                case RCSScanMethod.Standard:
                    return enParameterRCSScanMethod.enRCSStandardScanMethod;
                case RCSScanMethod.Balanced:
                    return enParameterRCSScanMethod.enRCSBalancedScanMethod;
                default:
                    throw new SALPatterningException(String.Format("Unsupported RCSScanMethod '{0}'", 
                        salrcssm.ToString()));
            }
        }

        /// <summary>
        /// Converts an Xt RCSScanMethod parameter to the corresponding value of the SAL RCSScanMethod.
        /// </summary>
        /// <param name="svrrcssm">Server scanmethod to be converted.</param>
        /// <returns>Value in the corresponding SAL RCSScanMethod</returns>
        /// <exception cref="SALPatterningException">If svrrcssm is unknown</exception>
        public static RCSScanMethod GetSALRCSScanMethod(enParameterRCSScanMethod svrrcssm)
        {
            switch (svrrcssm)
            {
                case enParameterRCSScanMethod.enRCSStandardScanMethod:
                    return RCSScanMethod.Standard;
                case enParameterRCSScanMethod.enRCSBalancedScanMethod:
                    return RCSScanMethod.Balanced;
                default:
                    throw new SALPatterningException(String.Format("Unsupported RCSScanMethod '{0}'", 
                        svrrcssm.ToString()));
            }
        }
    }
}
