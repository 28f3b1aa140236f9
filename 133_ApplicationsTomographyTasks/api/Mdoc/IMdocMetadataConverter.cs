// Added: the converter of an image's metadata into a section of the mdoc content, written from ConvertMetadataTask.
using System.Collections.Generic;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Imaging;
using Rendario.SharedObjects;

namespace Applications.Tomography.Datamodel.Mdoc
{
    public interface IMdocMetadataConverter
    {
        /// <summary>The path of the image's fractions file, when it has fractions.</summary>
        string FractionsPath { get; }

        /// <summary>The dose of the series up to and with the last image converted.</summary>
        double PriorRecordDose { get; }

        void SetOutput(IMdocContent content);

        /// <summary>
        /// Adds the section of one image; reWriteMdoc starts the content anew with the series' values, for the first image.
        /// </summary>
        void Update(RawImageDescriptor descriptor, SpatialScale? spatialScale, ImageStatistics statistics, MicroscopeData microscopeData,
            Dictionary<string, object> customData, IMicroscopeService microscopeService, int tiltId, double tiltAngle, double priorRecordDose,
            string fileDirectory, string outputFileNameBase, string imageFileExtension, IImageStorageParameters imageStorageParameters,
            PhysicalTransformation? referenceTransformation, int? numberOfFractions, bool reWriteMdoc);
    }
}
