/*
 * Creates a file of a fixed size that is deleted when the object is disposed, optionally keeping a
 * write stream open on it in the meantime.
 */
using System.IO;
using Core.Shared.Utilities.Dispose;

namespace Core.Shared.Utilities.FileAndDisk
{
    public sealed class TemporaryFile : DisposableObjectBase
    {
        private FileStream? FileStream { get; }

        public string FileName { get; }

        public TemporaryFile(string fileName, long fileSize, FileShare fileShare = FileShare.None, bool keepFileOpen = false)
        {
            FileName = fileName;

            // FileMode.Create truncates an existing file with the same name, and SetLength sizes
            // it to fileSize bytes.
            var fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write, fileShare);
            fileStream.SetLength(fileSize);

            // When the file is kept open, the chosen FileShare limits how other code may open it
            // until disposal.
            if (!keepFileOpen)
            {
                fileStream.Dispose();
            }
            else
            {
                FileStream = fileStream;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (IsDisposed)
            {
                return;
            }

            // Cleanup runs only on explicit disposal. The stream is closed before the delete so an
            // open handle held by this object does not get in the way of removing the file.
            if (disposing)
            {
                FileStream?.Dispose();
                if (File.Exists(FileName))
                {
                    File.Delete(FileName);
                }
            }

            base.Dispose(disposing);
        }
    }
}
