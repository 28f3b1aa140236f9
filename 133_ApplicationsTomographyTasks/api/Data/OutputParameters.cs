// Added: where the files of an acquisition go, written from their callers: the session's folder, the name of the
// current position's files (which the position's activities set) and the series' mdoc content.
using System;
using System.IO;
using Applications.Tomography.Datamodel.Mdoc;

namespace Applications.Tomography.Tasks.Data
{
    public class OutputParameters : IOutputParameters
    {
        private readonly string _fileDirectory;

        public OutputParameters(string fileDirectory)
        {
            _fileDirectory = fileDirectory ?? throw new ArgumentNullException(nameof(fileDirectory));
        }

        public string OutputFileName { get; set; }

        public string OutputFileNameBase => OutputFileName;

        public IMdocContent MdocMetadata { get; } = new MdocContent();

        public double PriorRecordDose { get; set; }

        /// <summary>The autoloader slot of the grid that the files belong to, once one is set.</summary>
        public int? CurrentSampleSlotId { get; private set; }

        public string GetFileDirectory() => _fileDirectory;

        public string GetSessionNameForOffload() => Path.GetFileName(_fileDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));

        public void SetCurrentSampleSlotId(int sampleSlotId) => CurrentSampleSlotId = sampleSlotId;
    }
}
