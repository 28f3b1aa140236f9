using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Infrastructure.Common.AcquisitionSimulation
{
    /// <summary>
    /// The image lists that the acquisition simulation draws its images from, one for each kind of
    /// acquisition. A list that has no folder, or whose folder holds no image, is generated.
    /// </summary>
    public static class TestImageIteratorHelper
    {
        private const string SimulationImagesFolder = "SimulationImages";

        private static readonly IReadOnlyDictionary<string, string> TestImageDefs = new Dictionary<string, string>
        {
            { "Atlas", "Atlas" },
            { "GridSquare", "GridSquare" },
            { "FoilHole", "FoilHole" },
            { "Data", "Data" },
        };

        private static readonly ConcurrentDictionary<string, IImageListIterator> Iterators =
            new ConcurrentDictionary<string, IImageListIterator>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The folder under the program's folder that holds the simulation images.
        /// </summary>
        public static string GetSimulationImagesLocation()
            => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SimulationImagesFolder);

        /// <summary>
        /// Each image list with its default folder, relative to the simulation images folder.
        /// </summary>
        public static IReadOnlyDictionary<string, string> GetTestImageDefs() => TestImageDefs;

        /// <summary>
        /// Points an image list at a folder; a list without a name is ignored.
        /// </summary>
        public static void UpdateTestImageIterator(string iterator, string location)
        {
            if (string.IsNullOrEmpty(iterator))
            {
                return;
            }

            Iterators[iterator] = new FolderImagesIterator(location);
        }

        /// <summary>
        /// The image list that the simulation uses for an acquisition kind.
        /// </summary>
        public static IImageListIterator GetTestImageIterator(string iterator)
        {
            return Iterators.TryGetValue(iterator, out var images) && images.Count > 0
                ? images
                : new GeneratedImagesIterator();
        }
    }
}
