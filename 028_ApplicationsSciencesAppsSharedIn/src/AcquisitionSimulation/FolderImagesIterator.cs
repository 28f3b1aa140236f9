/*
 * Reads a folder's matching files once, at construction, and steps through them in a cycle. Files
 * added or removed later are not seen; only a new iterator lists them again. A missing folder, or
 * one with no matching file, gives an empty list. Current, Next and Previous then return null, and
 * the index stays 0.
 */
using System;
using System.IO;
using System.Linq;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Infrastructure.Common.AcquisitionSimulation
{
    /// <summary>
    /// Walks the image files of one folder in name order, starting over after the last one.
    /// </summary>
    public class FolderImagesIterator : IImageListIterator
    {
        /// <summary>
        /// Extensions are matched case-insensitively, so "A.TIF" counts as an image.
        /// </summary>
        private static readonly string[] ImageExtensions = { ".tif", ".tiff", ".mrc", ".png", ".jpg", ".bmp", ".smv" };

        private readonly string[] _files;

        public FolderImagesIterator(string folder)
        {
            Folder = folder;
            _files = Directory.Exists(folder)
                ? Directory.GetFiles(folder)
                    .Where(file => ImageExtensions.Contains(Path.GetExtension(file), StringComparer.OrdinalIgnoreCase))
                    .OrderBy(file => file, StringComparer.OrdinalIgnoreCase)
                    .ToArray()
                : Array.Empty<string>();
        }

        public string Folder { get; }

        public int Count => _files.Length;

        public int CurrentIndex { get; private set; }

        public string Current => Count == 0 ? null : _files[CurrentIndex];

        public string Previous()
        {
            if (Count > 0)
            {
                // Adding Count before the modulo keeps the index non-negative. With 5 files, index
                // 0 becomes (0 + 5 - 1) % 5 = 4, the last file.
                CurrentIndex = (CurrentIndex + Count - 1) % Count;
            }

            return Current;
        }

        public string Next()
        {
            if (Count > 0)
            {
                CurrentIndex = (CurrentIndex + 1) % Count;
            }

            return Current;
        }

        public void Reset()
        {
            CurrentIndex = 0;
        }
    }
}
