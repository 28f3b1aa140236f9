/*
 * Starts and stops groups of image data sources through the object model's data source collection,
 * which is bound to "Instrument.DataSources".
 */
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Imaging
{
    internal class OMObjectIImageDataSources : ObjectModelObject
    {
        public OMObjectIImageDataSources(ISessionInformation sessionInfo)
            : base(sessionInfo, "Instrument.DataSources")
        { }

        public void MultipleStart(ICollection<IImageDataSource> datasources)
        {
            XT.Instrument.gen.IImageDataSource[] sources = new XT.Instrument.gen.IImageDataSource[datasources.Count];

            int filtered = 0;
            // OfType skips items that are not ImageDataSource, and each item kept contributes its
            // underlying instrument data source.
            foreach (ImageDataSource source in datasources.OfType<ImageDataSource>())
            {
                sources[filtered++] = source.DataSource;
            }
            DataSources.MultipleStart(sources);
        }

        public void Abort()
        {
            // The collection has no abort of its own, so every data source in it is stopped at once.
            List<XT.Instrument.gen.IImageDataSource> sources = new List<XT.Instrument.gen.IImageDataSource>();
            // Enumerates the collection into a list because MultipleStop takes an array.
            foreach (XT.Instrument.gen.IImageDataSource source in DataSources)
            {
                sources.Add(source);
            }
            DataSources.MultipleStop(sources.ToArray());
        }

        /// <summary>
        /// Cast on every read, so the collection is always resolved through the base class's
        /// current OMObject.
        /// </summary>
        private IImageDataSources DataSources
        {
            get { return (IImageDataSources)OMObject; }
        }
    }
}
