/*
 * Names the folder of each kind of result pyramid under one images folder, with a subfolder per
 * texture layer, element and mineral. It only builds paths and creates nothing on disk.
 */
using System.Globalization;
using System.IO;
using Rendario.Applications.NanoMineral.ProcessingTypes;

namespace NanoAppLib.Classification.Pyramids
{
    /// <summary>
    /// The folder of each result pyramid under the images folder.
    /// </summary>
    public class PyramidDataPaths
    {
        private readonly string _imagesFolder;

        public PyramidDataPaths(string imagesFolder)
        {
            _imagesFolder = imagesFolder;
        }

        public string PathToMergedCompositionalRangePyramid => Path.Combine(_imagesFolder, "Merged");

        public string PathToUnclassifiedLayerPyramid() => Path.Combine(_imagesFolder, "Unclassified");

        public string PathToPorosityPyramid() => Path.Combine(_imagesFolder, "Porosity");

        public string PathToTextureLayerPyramid(TextureLayer textureLayer) => Path.Combine(_imagesFolder, "Texture", textureLayer.Name);

        /// <summary>
        /// The atomic number is written with the invariant culture, so 26 always maps to Element/26
        /// whatever the locale.
        /// </summary>
        public string PathToElementPyramid(int atomicNumber) => Path.Combine(_imagesFolder, "Element", atomicNumber.ToString(CultureInfo.InvariantCulture));

        public string PathToMineralPyramid(string compositionalRangeId) => Path.Combine(_imagesFolder, "Mineral", compositionalRangeId);
    }
}
