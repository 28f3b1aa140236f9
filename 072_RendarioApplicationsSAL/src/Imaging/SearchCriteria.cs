/*
 * Describes a detector preset by beam type, detector type, detector mode, rendering mode and an
 * optional electron lens mode, and turns it into a dotted object model string. Static tables map
 * each supported enum value to its token. A value with no entry is rejected with a
 * SALImagingException before the string is built. IsEqual compares all five fields and treats a
 * missing lens mode as different from every set one.
 */
namespace Rendario.Applications.SAL.Imaging
{
    using Rendario.Common.Metadata;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A value type with public fields, so copies are independent, and default(SearchCriteria) has
    /// no lens mode.
    /// </summary>
    internal struct SearchCriteria
    {
        public BeamType beamType;
        public Rendario.Applications.SAL.DetectorType detectorType;
        public Rendario.Applications.SAL.DetectorMode detectorMode;
        public Rendario.Applications.SAL.RenderingMode renderingMode;
        public Rendario.Applications.SAL.ElectronBeamLensMode? electronBeamLensMode;
        /// <summary>
        /// Filled once by the static constructor and only read after that.
        /// </summary>
        private static Dictionary<BeamType, string> beamTypeTranslator;
        private static Dictionary<Rendario.Applications.SAL.DetectorType, string> detectorTypeTranslator;
        private static Dictionary<Rendario.Applications.SAL.DetectorMode, string> detectorModeTranslator;
        private static Dictionary<Rendario.Applications.SAL.RenderingMode, string> renderingModeTranslator;
        private static Dictionary<Rendario.Applications.SAL.ElectronBeamLensMode, string> electronBeamLensTranslator;

        static SearchCriteria()
        {
            beamTypeTranslator = new Dictionary<BeamType, string>();
            beamTypeTranslator.Add(BeamType.Electron, "Electron");
            beamTypeTranslator.Add(BeamType.Ion, "Ion");
            detectorTypeTranslator = new Dictionary<Rendario.Applications.SAL.DetectorType, string>();
            detectorTypeTranslator.Add(Rendario.Applications.SAL.DetectorType.TLD, "TLD");
            detectorTypeTranslator.Add(Rendario.Applications.SAL.DetectorType.CDEM, "CDEM");
            detectorTypeTranslator.Add(Rendario.Applications.SAL.DetectorType.ETD, "ETD");
            // The token for Everhart_Thornley is "GSED", not the enum name.
            detectorTypeTranslator.Add(Rendario.Applications.SAL.DetectorType.Everhart_Thornley, "GSED");
            detectorTypeTranslator.Add(Rendario.Applications.SAL.DetectorType.LVSED, "LVSED");
            detectorTypeTranslator.Add(Rendario.Applications.SAL.DetectorType.ICE, "ICE");
            detectorTypeTranslator.Add(Rendario.Applications.SAL.DetectorType.CBS, "CBS");
            detectorModeTranslator = new Dictionary<Rendario.Applications.SAL.DetectorMode, string>();
            detectorModeTranslator.Add(Rendario.Applications.SAL.DetectorMode.SE, "SE");
            detectorModeTranslator.Add(Rendario.Applications.SAL.DetectorMode.SI, "SI");
            detectorModeTranslator.Add(Rendario.Applications.SAL.DetectorMode.Custom, "Custom");
            detectorModeTranslator.Add(Rendario.Applications.SAL.DetectorMode.BSE, "BSE");
            renderingModeTranslator = new Dictionary<Rendario.Applications.SAL.RenderingMode, string>();
            renderingModeTranslator.Add(Rendario.Applications.SAL.RenderingMode.RealTimeMode, "RTM");
            renderingModeTranslator.Add(Rendario.Applications.SAL.RenderingMode.SequenceMode, "SEQ");
            renderingModeTranslator.Add(Rendario.Applications.SAL.RenderingMode.SpiralMode, "SPI");
            electronBeamLensTranslator = new Dictionary<Rendario.Applications.SAL.ElectronBeamLensMode, string>();
            electronBeamLensTranslator.Add(Rendario.Applications.SAL.ElectronBeamLensMode.mode1, "Mode1");
            electronBeamLensTranslator.Add(Rendario.Applications.SAL.ElectronBeamLensMode.mode2, "Mode2");
        }

        /// <summary>
        /// Use this constructor for electron beam criteria, because GetOMString needs the lens mode
        /// for Electron.
        /// </summary>
        public SearchCriteria(BeamType beamType, Rendario.Applications.SAL.DetectorType detectorType, Rendario.Applications.SAL.DetectorMode detectorMode, Rendario.Applications.SAL.RenderingMode renderingMode, Rendario.Applications.SAL.ElectronBeamLensMode electronBeamLensMode)
        {
            this.beamType = beamType;
            this.detectorType = detectorType;
            this.detectorMode = detectorMode;
            this.renderingMode = renderingMode;
            this.electronBeamLensMode = new Rendario.Applications.SAL.ElectronBeamLensMode?(electronBeamLensMode);
        }

        /// <summary>
        /// Leaves the lens mode null, which fits Ion, where GetOMString ignores it.
        /// </summary>
        public SearchCriteria(BeamType beamType, Rendario.Applications.SAL.DetectorType detectorType, Rendario.Applications.SAL.DetectorMode detectorMode, Rendario.Applications.SAL.RenderingMode renderingMode)
        {
            this.beamType = beamType;
            this.detectorType = detectorType;
            this.detectorMode = detectorMode;
            this.renderingMode = renderingMode;
            this.electronBeamLensMode = null;
        }

        public bool IsEqual(SearchCriteria sc)
        {
            if ((((this.beamType == sc.beamType) && (this.detectorType == sc.detectorType)) && (this.detectorMode == sc.detectorMode)) && (this.renderingMode == sc.renderingMode))
            {
                Rendario.Applications.SAL.ElectronBeamLensMode? nullable = this.electronBeamLensMode;
                Rendario.Applications.SAL.ElectronBeamLensMode? nullable2 = sc.electronBeamLensMode;
                // Comparing GetValueOrDefault alone would make null equal to a lens mode holding
                // the enum default, so HasValue is compared as well; two nulls are equal.
                return ((((Rendario.Applications.SAL.ElectronBeamLensMode) nullable.GetValueOrDefault()) == ((Rendario.Applications.SAL.ElectronBeamLensMode) nullable2.GetValueOrDefault())) && (nullable.HasValue == nullable2.HasValue));
            }
            return false;
        }

        public override string ToString()
        {
            object[] args = new object[5];
            args[0] = this.beamType;
            args[1] = this.detectorType;
            args[2] = this.detectorMode;
            args[3] = this.renderingMode;
            // A missing lens mode prints as "Not specified" instead of an empty value.
            args[4] = !this.electronBeamLensMode.HasValue ? "Not specified" : ((object) this.electronBeamLensMode);
            return string.Format("Beam {0}, Detector Type {1}, Detector Mode {2}, Rendering Mode {3}, Lens Mode {4}", args);
        }

        /// <summary>
        /// Rejects criteria whose values are not in the tables; the lens mode is only checked when
        /// it is set.
        /// </summary>
        private void CheckCriteriaForImplementation()
        {
            try
            {
                if (((((beamTypeTranslator[this.beamType] == null) || (detectorTypeTranslator[this.detectorType] == null)) || (detectorModeTranslator[this.detectorMode] == null)) || (renderingModeTranslator[this.renderingMode] == null)) || (this.electronBeamLensMode.HasValue && (electronBeamLensTranslator[this.electronBeamLensMode.Value] == null)))
                {
                    throw new SALImagingException(string.Format("Detector preset is not implemented for criteria: {0}", this.ToString()));
                }
            }
            catch (KeyNotFoundException exception)
            {
                // The dictionary indexer throws KeyNotFoundException for an unmapped value, which
                // becomes the inner exception of the same SALImagingException.
                throw new SALImagingException(string.Format("Detector preset is not implemented for criteria: {0}", this.ToString()), exception);
            }
        }

        public string GetOMString()
        {
            string beamPart;
            // Must run first, so unmapped values fail with SALImagingException rather than
            // KeyNotFoundException from the lookups below.
            this.CheckCriteriaForImplementation();
            // The detector part is type, mode, then rendering mode: TLD, SE and RealTimeMode give
            // "TLD.SE.RTM".
            string detectorPart = string.Format("{0}.{1}.{2}", detectorTypeTranslator[this.detectorType], detectorModeTranslator[this.detectorMode], renderingModeTranslator[this.renderingMode]);
            switch (this.beamType)
            {
                case BeamType.Electron:
                    // Requires a lens mode, since Value on an empty nullable throws
                    // InvalidOperationException. With mode1 this part is "Electron.Mode1".
                    beamPart = string.Format("{0}.{1}", beamTypeTranslator[BeamType.Electron], electronBeamLensTranslator[this.electronBeamLensMode.Value]);
                    break;

                case BeamType.Ion:
                    // The lens mode is not used for Ion, even when it is set.
                    beamPart = beamTypeTranslator[BeamType.Ion];
                    break;

                default:
                    throw new SALImagingException(string.Format("Beam type {0} is not supported.", this.beamType));
            }
            // The beam part comes first, for example "Electron.Mode1.TLD.SE.RTM", or
            // "Ion.ETD.BSE.SEQ" for Ion with ETD, BSE and SequenceMode.
            return string.Format("{0}.{1}", beamPart, detectorPart);
        }
    }
}
