// Added: the pattern of the names of a tilt series' image files, written from the names that
// ImageStorageParametersFactory.GetFileNamePrefix gives (_image number_tilt angle_date_time, then what is appended).
namespace Applications.Tomography.Utilities
{
    public static class TomographyFilePatterns
    {
        public const string FilenameSuffixPattern = @"_\d{3}_-?\d+[.,]\d{2}_\d{8}_\d{6}[^.]*";
    }
}
