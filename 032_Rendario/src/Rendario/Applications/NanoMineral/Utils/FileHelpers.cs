using System;
using System.IO;
using System.Linq;

namespace Rendario.Applications.NanoMineral.Utils
{
    public static class FileHelpers
    {
        /// <summary>
        /// Copies a pyramid folder with its sub-folders, overwriting what is there; 16-bit raw
        /// tiles (*.raw16, two bytes per pixel, little-endian) are written as 8-bit *.raw tiles
        /// holding their high bytes. Progress goes from 0 to 1.
        /// </summary>
        public static void CopyDirectoryForce8Bit(string source, string destination, Action<double> progressUpdate)
        {
            var files = Directory.GetFiles(source, "*", SearchOption.AllDirectories);
            for (var i = 0; i < files.Length; i++)
            {
                var relative = files[i].Substring(source.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                var target = Path.Combine(destination, relative);
                Directory.CreateDirectory(Path.GetDirectoryName(target));

                if (string.Equals(Path.GetExtension(target), ".raw16", StringComparison.OrdinalIgnoreCase))
                {
                    var wide = File.ReadAllBytes(files[i]);
                    File.WriteAllBytes(Path.ChangeExtension(target, ".raw"), Enumerable.Range(0, wide.Length / 2).Select(p => wide[2 * p + 1]).ToArray());
                }
                else
                {
                    File.Copy(files[i], target, true);
                }

                progressUpdate?.Invoke((i + 1.0) / files.Length);
            }
        }
    }
}
