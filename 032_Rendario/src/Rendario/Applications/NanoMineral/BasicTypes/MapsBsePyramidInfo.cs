/*
 * Stores a single relative path in a text file inside a data folder and reads it back. Saving
 * overwrites any earlier file, and reading gives null when the file is absent.
 */
using System.IO;


namespace Rendario.Applications.NanoMineral.BasicTypes
{
    public class MapsBsePyramidInfo
    {
        public static string SavedFileName { get; } = "BsePath.txt";
        public static string BsePyramidFolder { get; } = "BSE";

        public static void SaveRelativePath(string dataPath, string relativeBsePath)
        {
            File.WriteAllText(Path.Combine(dataPath, SavedFileName), relativeBsePath);
        }

        public static string ReadRelativePath(string path)
        {
            // Both methods use the same file name, so reading needs the folder that was passed
            // when saving.
            var infoPath = Path.Combine(path, SavedFileName);
            if (!File.Exists(infoPath))
            {
                return null;
            }

            return File.ReadAllText(infoPath);
        }
    }
}
