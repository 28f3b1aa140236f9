using System;
using System.Collections.Generic;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// This class contains several helper functions to convert between the SAL specific Detector type and
    /// the ObjectModel (Rendario.Platform) Detector type.
    /// </summary>
    public static class DetectorTypeHelper
    {
        /// <summary>
        /// This is filled once by the static constructor; after that it is only read.
        /// </summary>
        static DetectorTypeHelperTranslator detectorTranslator;

        /// <summary>
        /// Init dictionary (for SAL and ObjectModel detector type conversions).
        /// </summary>
        static DetectorTypeHelper()
        {
            // This first instance is replaced straight away inside the try, so only the one built
            // there is used.
            detectorTranslator = new DetectorTypeHelperTranslator();

            // If any entry fails, the error is logged and rethrown, so the type initializer fails
            // and every later use of DetectorTypeHelper throws TypeInitializationException.
            try
            {
                detectorTranslator = new DetectorTypeHelperTranslator();

                // These entries are added on top of those from the translator's constructor; a
                // pair that is already registered makes Dictionary.Add throw ArgumentException and
                // aborts the static initialization.
                detectorTranslator.Add(DetectorType.xCDA, enDetectorType.edtxCDA);
                detectorTranslator.Add(DetectorType.xT, enDetectorType.edtxT);
                detectorTranslator.Add(DetectorType.EBIC, enDetectorType.edtEBIC);
                detectorTranslator.Add(DetectorType.STEM3_BF, enDetectorType.edtSTEM3_BF);
                detectorTranslator.Add(DetectorType.STEM3_DF, enDetectorType.edtSTEM3_DF);
                detectorTranslator.Add(DetectorType.STEM3_HAADF, enDetectorType.edtSTEM3_HAADF);
                detectorTranslator.Add(DetectorType.STEM3_HAADF2, enDetectorType.edtSTEM3_HAADF2);
                detectorTranslator.Add(DetectorType.STEM3_HAADF3, enDetectorType.edtSTEM3_HAADF3);
                detectorTranslator.Add(DetectorType.STEM3_FLSTEM3, enDetectorType.edtSTEM3_FLSTEM3);
                detectorTranslator.Add(DetectorType.CBS, enDetectorType.edtCBS);
                detectorTranslator.Add(DetectorType.VCD, enDetectorType.edtVCD);
                detectorTranslator.Add(DetectorType.IDet, enDetectorType.edtIDet);
                detectorTranslator.Add(DetectorType.External, enDetectorType.edtExternal);
                detectorTranslator.Add(DetectorType.Stage, enDetectorType.edtStage);
                detectorTranslator.Add(DetectorType.Endeavor, enDetectorType.edtEndeavor);
                detectorTranslator.Add(DetectorType.ABS, enDetectorType.edtABS);
                detectorTranslator.Add(DetectorType.ICE, enDetectorType.edtICE);
                detectorTranslator.Add(DetectorType.DBS, enDetectorType.edtDBS);
            }
            catch (Exception e)
            {
                SalLogger.Log(string.Format("Failure to initialize DetectorTypeHelper, Error {0}", e));
                throw;
            }
        }

        /// <summary>
        /// Convert from SAL detector type to a platform detector type, if possible.
        /// </summary>
        /// <param name="detectorType">The SAL detector type.</param>
        /// <returns>The platform detector type.</returns>
        /// <exception cref="SALException">When the conversion was not possible.</exception>
        public static enDetectorType GetPlatformDetectorType(DetectorType detectorType)
        {
            // This throws SALException for SAL types that have no entry.
            return detectorTranslator.Convert(detectorType);
        }
        /// <summary>
        /// Convert from platform detector type to a SAL detector type, if possible.
        /// </summary>
        /// <param name="detectoryTypePlatform">The platform detector type.</param>
        /// <returns>The SAL detector type.</returns>
        /// <exception cref="SALException">When the conversion was not possible.</exception>
        public static DetectorType GetSALDetectorType(enDetectorType detectoryTypePlatform)
        {
            return detectorTranslator.Convert(detectoryTypePlatform);
        }

        /// <summary>
        /// Test if the SAL detector type narrowly defined by this enum's platform counterpart captures the full extent of the enum used on platform.
        /// </summary>
        /// <param name="value">enum to test</param>
        /// <returns>true if the enum narrowly defined by the platform counterpart is valid.</returns>
        public static bool IsPlatformTypeSupported(enDetectorType value)
        {
            // Use this to check a platform type before calling GetSALDetectorType, so unmapped
            // types can be skipped without catching an exception.
            return detectorTranslator.IsPlatformTypeSupported(value);
        }
    }

    /// <summary>
    /// Translator for converting between a detector type in the SAL domain and the ObjectModel
    /// counterpart. 
    /// </summary>
    public class DetectorTypeHelperTranslator : EnumTranslator<DetectorType, enDetectorType>
    {
        /// <summary>
        /// Every pair added here must be unique on both sides, because Add fills a forward and a
        /// reverse dictionary.
        /// </summary>
        public DetectorTypeHelperTranslator()
        {
            Add(DetectorType.Custom, enDetectorType.edtCustom);
            Add(DetectorType.ETD, enDetectorType.edtETD);
            Add(DetectorType.TLD_i, enDetectorType.edtTLD_i);

            Add(DetectorType.TLD_s, enDetectorType.edtTLD_s);
            Add(DetectorType.TLD_x, enDetectorType.edtTLD_x);
            Add(DetectorType.ETD_x, enDetectorType.edtETD_x);
            Add(DetectorType.ICD, enDetectorType.edtICD);
            Add(DetectorType.T4, enDetectorType.edtT4);

            Add(DetectorType.T5, enDetectorType.edtT5);
            Add(DetectorType.STEM_BF, enDetectorType.edtSTEM_BF);
            Add(DetectorType.STEM_DF, enDetectorType.edtSTEM_DF);
            Add(DetectorType.STEM_HAADF, enDetectorType.edtSTEM_HAADF);
            Add(DetectorType.STEM_FLSTEM, enDetectorType.edtSTEM_FLSTEM);

            Add(DetectorType.EDS, enDetectorType.edtEDS);
            Add(DetectorType.WDS, enDetectorType.edtWDS);
            Add(DetectorType.T1, enDetectorType.edtT1);
            Add(DetectorType.BSED_M, enDetectorType.edtBSED_M);
            Add(DetectorType.BSED_S, enDetectorType.edtBSED_S);
            Add(DetectorType.BSED_C, enDetectorType.edtBSED_C);
            Add(DetectorType.BSED_D, enDetectorType.edtBSED_D);
            Add(DetectorType.TV, enDetectorType.edtTV);
            Add(DetectorType.IR, enDetectorType.edtIR);
            Add(DetectorType.T2, enDetectorType.edtT2);
            Add(DetectorType.T3, enDetectorType.edtT3);
            Add(DetectorType.TS, enDetectorType.edtTS);
            Add(DetectorType.MD1, enDetectorType.edtMD1);
            Add(DetectorType.MD2, enDetectorType.edtMD2);
            Add(DetectorType.MD3, enDetectorType.edtMD3);
        }

        /// <summary>
        /// The KeyNotFoundException from the lookup is turned into a SALException that names the
        /// missing type.
        /// </summary>
        public override enDetectorType Convert(DetectorType value)
        {
            try
            {
                return base.Convert(value);
            }
            catch(KeyNotFoundException e)
            {
                throw new SALException(string.Format("No detector type of '{0}'", value), e);
            }
        }

        /// <summary>
        /// This is the reverse direction; an unmapped platform type becomes a SALException.
        /// </summary>
        public override DetectorType Convert(enDetectorType value)
        {
            try
            {
                return base.Convert(value);
            }
            catch (KeyNotFoundException e)
            {
                throw new SALException(string.Format("No platform detector type of '{0}'", value), e);
            }
        }

        /// <summary>
        /// Is the SAL enum represented by this enum capturing the full extent of the platform enum.
        /// </summary>
        /// <param name="value">the platform enum</param>
        /// <returns>true if the SAL enum captures the full extent.</returns>
        public bool IsPlatformTypeSupported(enDetectorType value)
        {
            // This checks the reverse lookup, so it is true only for platform types that have an
            // entry.
            return reverseLookup.ContainsKey(value);
        }
    }
}
