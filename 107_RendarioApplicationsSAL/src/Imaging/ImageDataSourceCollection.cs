/*
 * Holds a fixed array of four ImageDataSource slots and exposes one of them, the slot chosen at
 * construction, as the default source; slots stay null until assigned.
 */
using System;
using Rendario.Applications.SAL.Imaging.Interfaces;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// xTOffline IImageDataSource collection
    /// </summary>
    internal class ImageDataSourceCollection
    {
        const int maxImageDataSources = 4;

        int defaultImageDataSourceIndex;

        ImageDataSource[] ImageDataSources = new ImageDataSource[maxImageDataSources];

        internal ImageDataSourceCollection(int defaultImageDataSourceIndex)
        {
            // Only indices 0 to 3 are accepted, so 4 or -1 throw here and the property's array
            // access cannot go out of range later.
            if (defaultImageDataSourceIndex < 0 || defaultImageDataSourceIndex >= maxImageDataSources)
            {
                throw new IndexOutOfRangeException("Invalid ImageDataSource index");
            }
            this.defaultImageDataSourceIndex = defaultImageDataSourceIndex;
        }

        /// <summary>
        /// Gets a reference to the default acquisition image source.
        /// </summary>
        internal ImageDataSource DefaultImageDataSource
        {
            get
            {
                // Returns null until a source has been assigned through the setter.
                return ImageDataSources[defaultImageDataSourceIndex];
            }
            set
            {
                ImageDataSources[defaultImageDataSourceIndex] = value;
            }
        }
    }
}
