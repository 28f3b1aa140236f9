using System.Collections.Generic;
using System.Linq;

namespace Rendario.Applications.SAL.Imaging
{
    internal partial class OMObjectMultipleGrabFrameAction2
    {
        /// <summary>
        /// Asks the object model's multiple grab frame action whether the given data sources can grab one frame together.
        /// </summary>
        public bool CanGrabSingleFrame(IEnumerable<IImageDataSource> dataSources)
        {
            var sources = dataSources.Cast<ImageDataSource>().Select(ds => ds.DataSource).ToArray();
            return ((Rendario.XT.Instrument.gen.IMultipleGrabFrameAction)OMObject).CanGrabSingleFrame(sources);
        }
    }
}
