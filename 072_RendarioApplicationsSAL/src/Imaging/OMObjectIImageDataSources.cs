/*
 * Wraps the Instrument.DataSources collection to start a given set of data sources with one call
 * and to stop all of them with another.
 */
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Imaging;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Imaging
{
    internal class OMObjectIImageDataSources : ObjectModelObject
    {
        public OMObjectIImageDataSources(ISessionInformation sessionInfo)
            : base(sessionInfo, "Instrument.DataSources")
        {
        }

        public void MultipleStart(ICollection<IImageDataSource> datasources)
        {
            // The array has one slot per item in the collection, filled in enumeration order from
            // the items that are ImageDataSource.
            Rendario.XT.Instrument.gen.IImageDataSource[] xtDataSources = new Rendario.XT.Instrument.gen.IImageDataSource[datasources.Count];

            int index = 0;
            foreach (var dataSource in datasources.OfType<ImageDataSource>())
            {
                    xtDataSources[index++] = dataSource.DataSource;
            }

            this.DataSources.MultipleStart(xtDataSources);
        }

        public void Abort()
        {
            // The collection has no abort of its own, so every data source in it is stopped at once.
            var xtDataSources = new List<Rendario.XT.Instrument.gen.IImageDataSource>();
            // Enumerates the live collection, so the stop covers whatever data sources the
            // instrument lists at this moment, passed as one array.
            foreach (Rendario.XT.Instrument.gen.IImageDataSource dataSource in this.DataSources)
            {
                xtDataSources.Add(dataSource);
            }

            this.DataSources.MultipleStop(xtDataSources.ToArray());
        }

        private IImageDataSources DataSources
        {
            get { return (IImageDataSources)this.OMObject; }
        }
    }
}
