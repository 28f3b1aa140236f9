/*
 * Writes MdocMetadata to disk in one step: it builds the file path with the static MdocWriter
 * helper, then hands the content and path to the injected IMdocWriter.
 */
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.Tomography.Datamodel.Mdoc;
using Applications.Tomography.Datamodel.Serialization;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.Mdoc
{
    public class WriteMdocTask : IWriteMdocTask
    {
        //Inputs
        public IMdocContent MdocMetadata { get; set; }
        public string FileDirectory { get; set; }
        public string OutputFileNameBase { get; set; }
        public IMdocWriter MdocWriter { get; set; }
        public IDirectoryHelper DirectoryHelper { get; set; }

        public bool MdocFileWrittenToSessionFolder { get; private set; }

        public void Execute()
        {
            // Fully qualified because the MdocWriter property would otherwise hide the class of
            // the same name.
            var mdocFilePath = Applications.Tomography.Datamodel.Serialization.MdocWriter.AssembleMdocFileName(DirectoryHelper, FileDirectory, OutputFileNameBase, string.Empty);
            // Stores the writer's return value; it stays false until Execute has run.
            MdocFileWrittenToSessionFolder = MdocWriter.Write(MdocMetadata, mdocFilePath, true);
        }
    }
}
