namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// Where and how a camera stores the images of an acquisition: the storage (folder) name under the camera's root,
    /// the file name prefix, the file format and what it stores of the fractions, and whether a dark reference is
    /// acquired and the gain reference stored with them.
    /// </summary>
    public class ImageStorageParameters : IImageStorageParameters
    {
        public ImageStorageParameters(string storageName, string fileNamePrefix, ImageFileFormat fileFormat, DoseFractionationOutputFormat doseFractionationOutputFormat)
        {
            StorageName = storageName;
            FileNamePrefix = fileNamePrefix;
            FileFormat = fileFormat;
            DoseFractionationOutputFormat = doseFractionationOutputFormat;
        }

        public string StorageName { get; }

        public string FileNamePrefix { get; }

        public ImageFileFormat FileFormat { get; }

        public DoseFractionationOutputFormat DoseFractionationOutputFormat { get; }

        public bool AcquireDarkReferenceImage { get; set; }

        public bool StoreGainReferenceImage { get; set; }
    }
}
