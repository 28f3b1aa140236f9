using System.IO;
using Rendario.Applications.NanoMineral.BasicTypes;

namespace NanoAppLib.Classification.Pyramids
{
    public static class BsePyramid
    {
        /// <summary>
        /// The BSE pyramid of a measurement in the data folder.
        /// </summary>
        public static string PyramidDirectory(string dataDirectory, string measurementId)
            => Path.Combine(dataDirectory, measurementId, MapsBsePyramidInfo.BsePyramidFolder);
    }
}
