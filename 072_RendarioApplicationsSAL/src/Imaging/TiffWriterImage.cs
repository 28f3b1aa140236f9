/*
 * Gives read access to an image file already on disk, either whole or in fixed-size parts read
 * through a memory-mapped view, and deletes the file on Release. MoveAndInvalidate hands ownership
 * to a new instance; after that the old instance refuses reads, and its Release no longer deletes
 * anything. PartCount is fixed in the constructor from the file size at that moment.
 */
using System;
using System.Linq;
using System.IO.MemoryMappedFiles;
using System.IO;

namespace Rendario.Applications.SAL.Imaging
{
    class TiffWriterImage
    {
        /// <summary>
        /// Default part size in bytes: 10,000,000.
        /// </summary>
        const int DefaultPartSize = 10000000;

        public int PartCount { get; private set; }

        private bool fileIsValid;
        private string fileName;
        readonly int partSize;

        public TiffWriterImage(string fileName, int partSize = DefaultPartSize)
        {
            if (!File.Exists(fileName))
            {
                throw new Exception("File was not saved to the hard drive.");
            }

            fileIsValid = true;
            this.partSize = partSize;
            this.fileName = fileName;
            var fileSize = GetFileSize();
            // Rounded up so a short last part still counts: 25,000,000 bytes with the default size
            // gives 3 parts, and an empty file gives 0.
            PartCount = (int)Math.Ceiling((double)fileSize/(double)this.partSize);
        }

        /// <summary>
        /// The new instance recomputes PartCount from the same file using its own part size.
        /// </summary>
        public TiffWriterImage MoveAndInvalidate(int newPartSize = DefaultPartSize)
        {
            
            if (!fileIsValid)
            {
                throw new Exception("The file was already released. You cannot read from it.");
            }

            var result = new TiffWriterImage(fileName, newPartSize);
            fileIsValid = false;
            // With the name cleared, this instance can no longer reach or delete the file, and
            // Release returns early because fileIsValid is false.
            fileName = "";
            PartCount = 0;
            return result;

        }
        public byte[] GetPart(int partIndex)
        {
            if (!fileIsValid)
            {
                throw new Exception("The file was already released. You cannot read from it.");
            }

            if (partIndex >= PartCount)
            {
                throw new Exception("Trying to read file beyond its limits.");
            }
            byte[] result = null;
            var fileSize = GetFileSize();
            var readSize = partSize; 
            // Held as a long so that offsets such as partIndex * partSize are computed in 64 bits
            // and do not overflow for files larger than 2 GB.
            var startAddress = (long)partSize;
            // Only the last part can be short: for a 25,000,000-byte file, part 2 would end at
            // 30,000,000, so readSize becomes 25,000,000 - 20,000,000 = 5,000,000.
            if (fileSize < (partIndex + 1) * startAddress)
            {
                // last part smaller than partsize
                readSize = (int)(fileSize - partIndex * startAddress);
            }

            // The whole file is mapped, but only the view for this part is read.
            using (var mmf = MemoryMappedFile.CreateFromFile(fileName, FileMode.Open))
            {
                try
                {
                    using (var accessor = mmf.CreateViewAccessor(partIndex * startAddress, readSize))
                    {
                        result = new byte[readSize];
                        // ReadArray returns the number of elements read, and a short read is
                        // treated as a failure.
                        if (accessor.ReadArray(0, result, 0, readSize) != readSize)
                        {
                            throw new Exception("There was a problem to load image data from file.");
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Errors from creating the view or reading, including the short-read check
                    // above, leave as this wrapper with the original as the inner exception.
                    throw new Exception("There was a problem to load raw image data from file.", exception);
                }
            }
            return result;
        }

        public byte[] GetData()
        {
            if (!fileIsValid)
            {
                throw new Exception("The file was already released. You cannot read from it.");
            }
            // Reads the whole file into one array, regardless of the part size.
            return File.ReadAllBytes(fileName);
        }

        /// <summary>
        /// Calling this twice, or after MoveAndInvalidate, does nothing.
        /// </summary>
        public void Release()
        {
            if (!fileIsValid)
            {
                return;
            }
            fileIsValid = false;
            File.Delete(fileName);
        }

        private long GetFileSize()
        {
            var fileInfo = new System.IO.FileInfo(fileName);
            return fileInfo.Length;
        }

    }
}
