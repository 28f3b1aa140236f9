using System.IO;

namespace Applications.EpuD.Datamodel
{
    /// <summary>
    /// The current EPU-D session; an acquisition's output folder is the folder of its name in the
    /// session's output folder.
    /// </summary>
    public class EpuDDataService : IEpuDDataService
    {
        public EpuDSession CurrentSession { get; set; }

        public bool AcquisitionOutputFolderExists(string acquisitionName)
        {
            var outputFolder = CurrentSession?.OutputFolder;
            return !string.IsNullOrEmpty(outputFolder) && Directory.Exists(Path.Combine(outputFolder, acquisitionName));
        }
    }
}
