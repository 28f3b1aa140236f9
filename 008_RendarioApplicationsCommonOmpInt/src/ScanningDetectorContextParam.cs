namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// Selects segments of a segmented scanning detector, by their names, for one acquisition.
    /// </summary>
    public class ScanningDetectorContextParam
    {
        public ScanningDetectorContextParam(string detector, string[] segments)
        {
            Detector = detector;
            Segments = segments;
        }

        public string Detector { get; }

        public string[] Segments { get; }
    }
}
