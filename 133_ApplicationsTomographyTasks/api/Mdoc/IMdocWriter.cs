// Added: the writer of mdoc files, written from WriteMdocTask.
namespace Applications.Tomography.Datamodel.Mdoc
{
    public interface IMdocWriter
    {
        /// <summary>Writes the content as the text of an mdoc file; true when the file was written.</summary>
        bool Write(IMdocContent content, string mdocFilePath, bool createDirectory);
    }
}
