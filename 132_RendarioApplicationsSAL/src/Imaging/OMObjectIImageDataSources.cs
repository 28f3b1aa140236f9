using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Represents the data sources object in the object model.
    /// </summary>
    internal class OMObjectIImageDataSources : ObjectModelObject
    {
        #region Construction
        public OMObjectIImageDataSources(ISessionInformation sessionInfo)
            : base(sessionInfo, "Instrument.DataSources")
        {
        }
        #endregion // Construction

        #region Methods
        /// <summary>
        /// Starts all given data sources at once.
        /// </summary>
        public void MultipleStart(ICollection<IImageDataSource> datasources)
        {
            // The array is sized by the whole collection, but only ImageDataSource items are
            // copied, so any other implementations leave null slots at the end.
            xTInstrument.IImageDataSource[] objectModelDataSources = new xTInstrument.IImageDataSource[datasources.Count];
            int index = 0;
            foreach (ImageDataSource dataSource in datasources.OfType<ImageDataSource>())
            {
                objectModelDataSources[index++] = dataSource.DataSource;
            }
            // Every source is passed to the instrument in one start call.
            DataSources.MultipleStart(objectModelDataSources);
        }

        public void Abort()
        {
            // The collection has no abort of its own, so every data source in it is stopped at once.
            List<xTInstrument.IImageDataSource> sources = new List<xTInstrument.IImageDataSource>();
            foreach (xTInstrument.IImageDataSource source in DataSources)
            {
                sources.Add(source);
            }
            DataSources.MultipleStop(sources.ToArray());
        }
        #endregion // Methods

        #region Properties
        private xTInstrument.IImageDataSources DataSources
        {
            get
            {
                return (xTInstrument.IImageDataSources)OMObject;
            }
        }
        #endregion // Properties
    }
}
