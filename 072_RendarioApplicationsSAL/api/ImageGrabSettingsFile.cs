// Grab settings of the microscope access layer that no part holds, for a grab that the server writes to a file.
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL
{
    public class ImageGrabSettingsFile : ImageGrabSettings
    {
        public ImageGrabSettingsFile(ScanResolution scanResolution, Time dwellTime, string fileName)
            : base(scanResolution, dwellTime)
        {
            FileName = fileName;
        }

        public string FileName { get; set; }
    }
}
