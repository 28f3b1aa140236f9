using System;
using System.Drawing;
using System.IO;
using Rendario.Imaging;
using Rendario.Imaging.IO;

namespace Applications.SciencesAppsShared.Tasks.Helpers
{
    /// <summary>
    /// Keeps intermediate images of a computation as MRC files in a time-stamped folder under the temporary folder.
    /// </summary>
    public static class IntermediateImagesHelper
    {
        public static string GetDirectoryPath(string directoryName)
        {
            var path = Path.Combine(Path.GetTempPath(), directoryName + "_" + DateTime.Now.ToString("yyyyMMddHHmmss"));
            Directory.CreateDirectory(path);
            return path;
        }

        public static void SaveIntermediateImage(string directoryPath, string name, RawImage image)
        {
            using (var writer = MrcFileWriter.CreateForNew(Path.Combine(directoryPath, name + ".mrc"), 1))
            {
                writer.Write(image);
            }
        }

        /// <summary>
        /// Saves float values kept row after row as an image of the given size.
        /// </summary>
        public static void SaveIntermediateImage(string directoryPath, string name, float[] values, Size size)
        {
            using (var image = new RawImage(size, RawImage.Encoding.Float, 32, RawImage.Access.ReadWrite))
            {
                using (var writer = image.GetWriteAccess<float>())
                {
                    for (int y = 0; y < size.Height; y++)
                        for (int x = 0; x < size.Width; x++)
                            writer[y, x] = values[x + y * size.Width];
                }
                SaveIntermediateImage(directoryPath, name, image);
            }
        }
    }
}
