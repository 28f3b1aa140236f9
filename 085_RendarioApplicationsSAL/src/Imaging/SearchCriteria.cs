/*
 * Holds one combination of beam type, detector type, detector mode, rendering mode and optional
 * electron lens mode, and turns it into a dotted object-model string. GetOMString first runs
 * CheckCriteriaForImplementation against the static translator dictionaries and only then joins
 * the translated parts. Any enum value without a dictionary entry therefore surfaces as
 * SALImagingException before a string is built. IsEqual and ToString both work on the same five
 * fields.
 */
using System;
using System.Collections.Generic;

using SDBPatternEx = Rendario.XT.ViewServer.gen.SDBPatternEx;
using BeamType = Rendario.Common.Metadata.BeamType;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// A struct with public mutable fields, so each copy is independent and changing a field on a
    /// copy leaves the original unchanged.
    /// </summary>
    internal struct SearchCriteria
    {
        public BeamType beamType;
        public DetectorType detectorType;
        public DetectorMode detectorMode;
        public RenderingMode renderingMode;
        /// <summary>
        /// Null means no lens mode was given, which is what the four-argument constructor stores.
        /// </summary>
        public ElectronBeamLensMode? electronBeamLensMode;

        public SearchCriteria(BeamType beamType, DetectorType detectorType, DetectorMode detectorMode, RenderingMode renderingMode, ElectronBeamLensMode electronBeamLensMode)
        {
            this.beamType = beamType;
            this.detectorType = detectorType;
            this.detectorMode = detectorMode;
            this.renderingMode = renderingMode;
            this.electronBeamLensMode = electronBeamLensMode;
        }

        public SearchCriteria(BeamType beamType, DetectorType detectorType, DetectorMode detectorMode, RenderingMode renderingMode)
        {
            this.beamType = beamType;
            this.detectorType = detectorType;
            this.detectorMode = detectorMode;
            this.renderingMode = renderingMode;
            this.electronBeamLensMode = null;
        }

        /// <summary>
        /// Compares field by field; the nullable lens mode matches only when both sides are null or
        /// both hold the same value, so criteria built with Mode1 and without a lens mode are not
        /// equal.
        /// </summary>
        public bool IsEqual(SearchCriteria sc)
        {
            return this.beamType == sc.beamType
                && this.detectorType == sc.detectorType
                && this.detectorMode == sc.detectorMode
                && this.renderingMode == sc.renderingMode
                && this.electronBeamLensMode == sc.electronBeamLensMode;
        }

        public override string ToString()
        {
            // A null lens mode prints as "Not specified", and this text is what the error messages
            // in CheckCriteriaForImplementation show.
            return string.Format("Beam {0}, Detector Type {1}, Detector Mode {2}, Rendering Mode {3}, Lens Mode {4}", beamType, detectorType, detectorMode, renderingMode, electronBeamLensMode == null ? "Not specified" : electronBeamLensMode.ToString());
        }

        /// <summary>
        /// Each translator maps an enum value to the text used in the object-model string; an enum
        /// value missing from a translator is reported as not implemented.
        /// </summary>
        private static Dictionary<BeamType, string> beamTypeTranslator = new Dictionary<BeamType, string>
        {
            {BeamType.Electron, "Electron" },
            {BeamType.Ion, "Ion"}
        };

        /// <summary>
        /// Some texts differ from the enum names: Everhart becomes CDEM and LVD becomes GSED.
        /// </summary>
        private static Dictionary<DetectorType, string> detectorTypeTranslator = new Dictionary<DetectorType, string>
        {
            {DetectorType.TLD, "TLD" },
            {DetectorType.Everhart, "CDEM" },
            {DetectorType.ETD, "ETD" },
            {DetectorType.LVD, "GSED" },
            {DetectorType.LVSED, "LVSED" },
            {DetectorType.ICE, "ICE" },
            {DetectorType.CBS, "CBS" }
        };
        private static Dictionary<DetectorMode, string> detectorModeTranslator = new Dictionary<DetectorMode, string>
        {
            { DetectorMode.SE, "SE"},
            { DetectorMode.SI, "SI" },
            { DetectorMode.Custom, "Custom" },
            { DetectorMode.BSE, "BSE" }
        };
        private static Dictionary<RenderingMode, string> renderingModeTranslator = new Dictionary<RenderingMode, string>
        {
            { RenderingMode.RTM, "RTM"},
            { RenderingMode.SEQ, "SEQ"},
            { RenderingMode.SPI, "SPI" }
        };
        private static Dictionary<ElectronBeamLensMode, string> electronBeamLensTranslator = new Dictionary<ElectronBeamLensMode, string>
        {
            {ElectronBeamLensMode.Mode1, "Mode1" },
            {ElectronBeamLensMode.Mode2, "Mode2"}
        };
        private void CheckCriteriaForImplementation()
        {
            try
            {
                // Indexing a missing key throws KeyNotFoundException, which is caught below. The
                // lens mode is looked up only when it is set, so a null lens mode passes this
                // check.
                if (beamTypeTranslator[beamType] is null || detectorTypeTranslator[detectorType] is null || detectorModeTranslator[detectorMode] is null || renderingModeTranslator[renderingMode] is null || (electronBeamLensMode != null && electronBeamLensTranslator[electronBeamLensMode.Value] is null))
                {
                    throw new SALImagingException(string.Format("Detector preset is not implemented for criteria: {0}", this.ToString()));
                }
            }
            catch (KeyNotFoundException e)
            {
                // Throws with the same message as above and keeps the lookup failure as the inner
                // exception.
                throw new SALImagingException(string.Format("Detector preset is not implemented for criteria: {0}", this.ToString()), e);
            }
        }

        public string GetOMString()
        {
            this.CheckCriteriaForImplementation();
            // Detector part is type.mode.rendering; for example ETD, SE and RTM give "ETD.SE.RTM".
            string detectorOMString = string.Format("{0}.{1}.{2}", detectorTypeTranslator[detectorType], detectorModeTranslator[detectorMode], renderingModeTranslator[renderingMode]);
            string lensModeString;

            switch (this.beamType)
            {
                case BeamType.Electron:
                    // Electron criteria need a lens mode here, because Nullable.Value throws
                    // InvalidOperationException when it is null.
                    lensModeString = string.Format("{0}.{1}", beamTypeTranslator[BeamType.Electron], electronBeamLensTranslator[this.electronBeamLensMode.Value]);
                    break;
                case BeamType.Ion:
                    lensModeString = beamTypeTranslator[BeamType.Ion];
                    break;
                default:
                    throw new SALImagingException(string.Format("Beam type {0} is not supported.", this.beamType));
            }
            // Beam part comes first; for example Electron with Mode1, ETD, SE and RTM gives
            // "Electron.Mode1.ETD.SE.RTM", while Ion with ICE, SI and SEQ gives "Ion.ICE.SI.SEQ".
            return string.Format("{0}.{1}", lensModeString, detectorOMString);
        }
    }
}
