/*
 * Converts detector types between the SAL DetectorType enum and the platform's
 * xTInstrument.enDetectorType enum through a two-way EnumTranslator. DetectorTypeHelperTranslator
 * registers 28 pairs in its constructor, and the static constructor of DetectorTypeHelper adds 7
 * more to one shared instance. The static helpers pass straight through to that instance. Lookups
 * that miss in either direction are turned from KeyNotFoundException into SALException, and
 * IsPlatformTypeSupported lets callers test a platform value without triggering that exception.
 */
using System;
namespace Rendario.Applications.SAL.Infrastructure
{
    public static class DetectorTypeHelper
    {
        /// <summary>
        /// Shared by every caller for the whole process. It is filled once in the static
        /// constructor and only read afterwards.
        /// </summary>
        private static DetectorTypeHelperTranslator detectorTranslator;

        static DetectorTypeHelper()
        {
            // This construction sits outside the try block below, so an exception thrown here is
            // not logged by that handler.
            detectorTranslator = new DetectorTypeHelperTranslator();
          
            // Add uses Dictionary.Add in both directions, so a repeated SAL or platform value
            // throws ArgumentException. Because this is a static constructor, rethrowing makes the
            // first use of DetectorTypeHelper fail with TypeInitializationException, and the class
            // stays unusable for the rest of the process.
            try
            {
                detectorTranslator = new DetectorTypeHelperTranslator();
                // These seven pairs come on top of the 28 from the translator's constructor.
                // Values on both sides must stay unique across all 35 pairs.
                detectorTranslator.Add(DetectorType.FIRST_CONTRAST, xTInstrument.enDetectorType.enDT_FleetFirst);
                detectorTranslator.Add(DetectorType.BrightField, xTInstrument.enDetectorType.enDT_BrightField);
                detectorTranslator.Add(DetectorType.HighAngle, xTInstrument.enDetectorType.enDT_HighAngle);
                detectorTranslator.Add(DetectorType.Segment, xTInstrument.enDetectorType.enDT_Segment);
                detectorTranslator.Add(DetectorType.Multi, xTInstrument.enDetectorType.enDT_Multi);
                detectorTranslator.Add(DetectorType.External, xTInstrument.enDetectorType.enDT_External);
                detectorTranslator.Add(DetectorType.EDS , xTInstrument.enDetectorType.enDT_EDX);
            }
            catch (Exception e)
            {
                SalLogger.Log(string.Format("Failure to initialize DetectorTypeHelper, Error {0}", e));
                throw;
            }
        }

        /// <summary>
        /// Throws SALException rather than KeyNotFoundException when the type is not registered,
        /// because of the override in DetectorTypeHelperTranslator.
        /// </summary>
        public static xTInstrument.enDetectorType GetPlatformDetectorType(DetectorType detectorType)
        {
            return detectorTranslator.Convert(detectorType);
        }

        /// <summary>
        /// Reverse lookup. The translator chooses the Convert overload from the argument type,
        /// because TFrom and TTo are different enums.
        /// </summary>
        public static DetectorType GetSALDetectorType(xTInstrument.enDetectorType detectoryTypePlatform)
        {
            return detectorTranslator.Convert(detectoryTypePlatform);
        }

        /// <summary>
        /// Use this before GetSALDetectorType when an unknown platform value should not be treated
        /// as an error.
        /// </summary>
        public static bool IsPlatformTypeSupported(xTInstrument.enDetectorType value)
        {
            return detectorTranslator.IsPlatformTypeSupported(value);
        }
    }

    /// <summary>
    /// Preloads the 28 base pairs, so every instance starts with them. DetectorTypeHelper then adds
    /// more pairs to its own instance.
    /// </summary>
    public class DetectorTypeHelperTranslator : EnumTranslator<DetectorType, xTInstrument.enDetectorType>
    {
        public DetectorTypeHelperTranslator() : base()
        {
            Add(DetectorType.BF, xTInstrument.enDetectorType.enDT_BF);
            Add(DetectorType.BF1, xTInstrument.enDetectorType.enDT_BF1);
            Add(DetectorType.BF2, xTInstrument.enDetectorType.enDT_BF2);
            Add(DetectorType.BF3, xTInstrument.enDetectorType.enDT_BF3);
            Add(DetectorType.BF4, xTInstrument.enDetectorType.enDT_BF4);
            Add(DetectorType.DF, xTInstrument.enDetectorType.enDT_DF);
            Add(DetectorType.DF1, xTInstrument.enDetectorType.enDT_DF1);
            Add(DetectorType.DF2, xTInstrument.enDetectorType.enDT_DF2);
            Add(DetectorType.DF3, xTInstrument.enDetectorType.enDT_DF3);
            Add(DetectorType.DF4, xTInstrument.enDetectorType.enDT_DF4);
            Add(DetectorType.DF5, xTInstrument.enDetectorType.enDT_DF5);
            Add(DetectorType.ABF, xTInstrument.enDetectorType.enDT_ABF);
            Add(DetectorType.ADF, xTInstrument.enDetectorType.enDT_ADF);
            Add(DetectorType.HAADF, xTInstrument.enDetectorType.enDT_HAADF);
            Add(DetectorType.EDF, xTInstrument.enDetectorType.enDT_EDF);
            Add(DetectorType.LADF, xTInstrument.enDetectorType.enDT_LADF);
            Add(DetectorType.MADF, xTInstrument.enDetectorType.enDT_MADF);
            Add(DetectorType.IDF, xTInstrument.enDetectorType.enDT_IDF);
            Add(DetectorType.PED, xTInstrument.enDetectorType.enDT_PED);
            Add(DetectorType.DPC, xTInstrument.enDetectorType.enDT_DPC);
            Add(DetectorType.DPCX, xTInstrument.enDetectorType.enDT_DPCX);
            Add(DetectorType.DPCY, xTInstrument.enDetectorType.enDT_DPCY);
            Add(DetectorType.iDPC, xTInstrument.enDetectorType.enDT_iDPC);
            Add(DetectorType.ADFI, xTInstrument.enDetectorType.enDT_ADFI);
            Add(DetectorType.BFI, xTInstrument.enDetectorType.enDT_BFI);
            Add(DetectorType.I, xTInstrument.enDetectorType.enDT_I);
            Add(DetectorType.BFD , xTInstrument.enDetectorType.enDT_BFD);
            Add(DetectorType.DFD, xTInstrument.enDetectorType.enDT_DFD);
        }

        /// <summary>
        /// Keeps the lookup of the base class but puts the SAL value into a SALException, with the
        /// KeyNotFoundException kept as the inner exception.
        /// </summary>
        public override xTInstrument.enDetectorType Convert(DetectorType value)
        {
            try
            {
                return base.Convert(value);
            }
            catch (System.Collections.Generic.KeyNotFoundException knfe)
            {
                throw new SALException(string.Format("No detector type of '{0}'", value), knfe);
            }
        }

        public override DetectorType Convert(xTInstrument.enDetectorType value)
        {
            try
            {
                return base.Convert(value);
            }
            catch (System.Collections.Generic.KeyNotFoundException knfe)
            {
                throw new SALException(string.Format("No platform detector type of '{0}'", value), knfe);
            }
        }

        /// <summary>
        /// Reads the protected reverseLookup directly, so the check cannot throw and only covers
        /// pairs that were added through Add.
        /// </summary>
        public bool IsPlatformTypeSupported(xTInstrument.enDetectorType value)
        {
            return reverseLookup.ContainsKey(value);
        }
    }
}
