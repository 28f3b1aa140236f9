using System;

namespace Rendario.Applications.SAL.Imaging
{
    using Infrastructure;

    internal class ImageDataSourceCollection
    {
        /// <summary>
        /// How many different image data sources we handle.
        /// </summary>
        const int maxImageDataSources = 4;

        /// <summary>
        /// Stores which index in the imageDataSources is the default.  In 99%
        /// of the cases, this will equal to SEM for a SEM instrument and TEM
        /// for a TEM.
        /// 
        /// The xTDataSourceCollection equivalent was the xtRawImageDataSource
        /// property.
        /// </summary>
        int defaultImageDataSourceIndex;

        ImageDataSource[] ImageDataSources = new ImageDataSource[maxImageDataSources];

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="defaultImageDataSourceIndex">SEM or TEM.  Whichever is to be
        /// the default.</param>
        internal ImageDataSourceCollection(int defaultImageDataSourceIndex)
        {
            // Rejects an index outside the array at construction so the DefaultImageDataSource
            // getter and setter cannot go out of range later.
            if (defaultImageDataSourceIndex < 0 || defaultImageDataSourceIndex >= maxImageDataSources)
            {
                throw new IndexOutOfRangeException("Invalid ImageDataSource index");
            }

            this.defaultImageDataSourceIndex = defaultImageDataSourceIndex;
        }

        /// <summary>
        /// Gets or sets the default image data source.  When setting, ensure
        /// that the input is of the correct type (SEM/TEM).
        /// </summary>
        /// <value>The TEM or SEM <see cref="ImageDataSource"/></value>
        internal ImageDataSource DefaultImageDataSource
        {
            get
            {
                return ImageDataSources[defaultImageDataSourceIndex];
            }

            set
            {
                // No type check is made here; the caller must supply a source of the matching
                // kind.
                ImageDataSources[defaultImageDataSourceIndex] = value;
            }
        }
    }
}
