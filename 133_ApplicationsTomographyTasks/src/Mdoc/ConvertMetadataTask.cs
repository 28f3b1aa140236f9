/*
 * Adds the metadata of one acquired tilt image to in-memory mdoc content through an
 * IMdocMetadataConverter. Execute first decides whether the image belongs to the first tilt series
 * step. It then points the converter at MdocMetadata and passes it the image data together with
 * the tilt, dose and storage settings. Finally it copies the converter's fractions path and prior
 * record dose back into its own outputs.
 */
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.Datamodel.Mdoc;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;
using System;

namespace Applications.Tomography.Tasks.Mdoc
{
    /// <summary>
    /// This class helps to store or delete for each image extra data to the .mdoc file without rewriting the entire file.
    /// </summary>
    public class ConvertMetadataTask : IConvertMetadataTask
    {
        //Inputs
        public MicroscopeImage LastImage { get; set; }
        public IMicroscopeService MicroscopeService { get; set; }
        public IMicroscopeConfigRepository MicroscopeSettingsService { get; set; }
        public IPresetModeManager PresetManager { get; set; }
        public IMdocMetadataConverter MdocMetadataConverter { get; set; } // helper to fill data into an .mdoc

        //Inputs/Outputs
        public IMdocContent MdocMetadata { get; set; }
        public bool ReWriteMdoc { get; set; }
        public string FileDirectory { get; set; }
        public string OutputFileNameBase { get; set; }
        public IImageStorageParameters ImageStorageParameters { get; set; }

        //Outputs
        public string FractionsPath { get; set; }
        public double PriorRecordDose { get; set; }

        public ITiltSchemeParameters TiltSchemeParameters { get; set; }
        public int? NumberOfFractions { get; set; }

        public void Execute()
        {
            //check if, this is the first image of the sequence.
            var descriptorData = LastImage.RawImage.Descriptor;
            // Recomputed on every call, so any value set from outside is overwritten; it is true
            // only for the first tilt series step.
            ReWriteMdoc = IsFirstImage();
            //sequencing the metadata
            MdocMetadataConverter.SetOutput(MdocMetadata);
            // The cast requires CustomData to be a Dictionary<string, object> or null, and any
            // other type throws InvalidCastException. PriorRecordDose goes in here before being
            // replaced below.
            MdocMetadataConverter.Update(descriptorData, LastImage.SpatialScale, LastImage.Statistics, LastImage.MicroscopeData,
                (System.Collections.Generic.Dictionary<string, object>)LastImage.CustomData,
                MicroscopeService, TiltSchemeParameters.CurrentTiltId, TiltSchemeParameters.CurrentTiltAngle, PriorRecordDose,
                FileDirectory, OutputFileNameBase, Resources.MrcFileExtension, ImageStorageParameters, LastImage.ReferenceTransformation, NumberOfFractions, ReWriteMdoc);

            // Read only after Update, so both values reflect this image.
            FractionsPath = MdocMetadataConverter.FractionsPath;
            PriorRecordDose = MdocMetadataConverter.PriorRecordDose;
        }

        /// <summary>
        /// True when the current execution step matches the first tilt series step on both Branch
        /// and TiltStep; for example, a first step of Branch 0, TiltStep 0 and a current step of
        /// Branch 0, TiltStep 2 give false.
        /// </summary>
        private bool IsFirstImage()
        {
            int roughTiltIndex = TiltSchemeParameters.FirstTiltSeriesStep.Branch;
            int roughTiltAngle = TiltSchemeParameters.FirstTiltSeriesStep.TiltStep;

            var isFirstRoughTilt = TiltSchemeParameters.CurrentExecutionStep.Branch.Equals(roughTiltIndex);
            var isFirstTiltAngle = TiltSchemeParameters.CurrentExecutionStep.TiltStep.Equals(roughTiltAngle);
            return isFirstRoughTilt && isFirstTiltAngle;
        }
    }
}
