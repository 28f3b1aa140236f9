// Event data of the microscope access layer that no part holds: the scan resolution that is set now.
namespace Rendario.Applications.SAL
{
    public class ScanResolutionChangedEventArgs : System.EventArgs
    {
        public ScanResolutionChangedEventArgs(ScanResolution scanResolution)
        {
            ScanResolution = scanResolution;
        }

        public ScanResolution ScanResolution { get; }
    }
}
