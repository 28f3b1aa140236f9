/*
 * Contract for the task that writes collected mdoc content to a file whose path is built from
 * FileDirectory and OutputFileNameBase.
 */
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.Tomography.Datamodel.Mdoc;
using Applications.Tomography.Datamodel.Serialization;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.Mdoc
{
    public interface IWriteMdocTask : ITask
    {
        //Inputs
        IMdocContent MdocMetadata { get; set; }
        string FileDirectory { get; set; }
        string OutputFileNameBase { get; set; }
        IMdocWriter MdocWriter { get; set; }
        IDirectoryHelper DirectoryHelper { get; set; }

        /// <summary>
        /// Result of the last write, read after Execute.
        /// </summary>
        bool MdocFileWrittenToSessionFolder { get; }
    }
}
