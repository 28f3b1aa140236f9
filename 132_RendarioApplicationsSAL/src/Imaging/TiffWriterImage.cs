/*
 * Gives chunked or whole access to an image file that is already on disk, and owns that file,
 * since Release deletes it. The part count is fixed at construction from the file size and the
 * part size. GetPart reads one part through a memory-mapped view. MoveAndInvalidate hands
 * ownership to a new instance, which may use a different part size; after that, this instance
 * refuses reads and its Release does nothing.
 */
using Rendario.Common.Quantities;
using System;
using System.IO;
using System.Linq;
using Rendario.Applications.SAL.Imaging;
using Rendario.Common.Metadata;
using MetadataQuantified = Rendario.Common.Metadata.MetadataQuantified;

namespace Rendario.Applications.SAL.Imaging
{
    internal class TiffWriterImage
    {
        private const int DefaultPartSize = 1000 * 1000 * 10; //10MB

        private bool fileIsValid;
        private string fileName;
        private readonly int partSize;

        public TiffWriterImage(string fileName, int partSize = DefaultPartSize)
        {
            // Throws if the file doesn't exist, so every instance starts out with a file to read.
            if (!File.Exists(fileName))
            {
                throw new Exception("File was not saved to the hard drive.");
            }

            this.fileIsValid = true;

            this.partSize = partSize;
            this.fileName = fileName;

            long fileSize = GetFileSize();

            // Rounds up so that a short last part still counts: 25,000,000 bytes with the
            // 10,000,000 default gives 3 parts. An empty file gives 0, so GetPart rejects every
            // index.
            this.PartCount = (int)Math.Ceiling((double)fileSize / partSize);
        }

        public int PartCount { get; private set; }

        public TiffWriterImage MoveAndInvalidate(int newPartSize = DefaultPartSize)
        {
            if (!this.fileIsValid)
            {
                throw new Exception("The file was already released. You cannot read from it.");
            }

            // The new instance re-checks that the file exists and recomputes the part count for
            // the new size before this instance is invalidated.
            TiffWriterImage tiff = new TiffWriterImage(this.fileName, newPartSize);

            this.fileIsValid = false;
            this.fileName = "";
            this.PartCount = 0;

            return tiff;
        }

        public byte[] GetPart(int partIndex)
        {
            if (!this.fileIsValid)
            {
                throw new Exception("The file was already released. You cannot read from it.");
            }

            if (partIndex >= this.PartCount)
            {
                throw new Exception("Trying to read file beyond its limits.");
            }

            byte[] data = null;

            long fileSize = GetFileSize();
            int howManyBytesToRead = this.partSize;
            // Only the last part can be shorter; in the 25,000,000-byte example, part 2 reads
            // 5,000,000 bytes.
            if (fileSize < (partIndex + 1) * (long)partSize)
            {
                howManyBytesToRead = (int)(fileSize - (partIndex * (long)partSize));
            }

            using (System.IO.MemoryMappedFiles.MemoryMappedFile reader = System.IO.MemoryMappedFiles.MemoryMappedFile.CreateFromFile(this.fileName, FileMode.Open))
            {
                try
                {
                    using (System.IO.MemoryMappedFiles.MemoryMappedViewAccessor accessor = reader.CreateViewAccessor(partIndex * (long)partSize, howManyBytesToRead))
                    {
                        data = new byte[howManyBytesToRead];

                        if (accessor.ReadArray<byte>(0, data, 0, howManyBytesToRead) != howManyBytesToRead)
                        {
                            throw new Exception("There was a problem to load image data from file.");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Wraps any read failure, including the count mismatch above, and keeps the
                    // original as the inner exception.
                    throw new Exception("There was a problem to load raw image data from file.", ex);
                }
            }

            return data;
        }

        public byte[] GetData()
        {
            if (!this.fileIsValid)
            {
                throw new Exception("The file was already released. You cannot read from it.");
            }

            return File.ReadAllBytes(this.fileName);
        }

        public void Release()
        {
            // Calling Release again does nothing, and it also does nothing after
            // MoveAndInvalidate, which leaves the file to the new owner.
            if (!this.fileIsValid)
            {
                return;
            }

            this.fileIsValid = false;

            File.Delete(this.fileName);
        }

        private long GetFileSize()
        {
            FileInfo fileInfo = new FileInfo(this.fileName);
            return fileInfo.Length;
        }
    }
}
