/*
 * Answers whether a set of image data sources can grab a frame together by delegating to one
 * multiple-grab-frame action bound to "Instrument.DataSources.MultipleGrabFrame". Availability is
 * read from that same action.
 */
using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL.Infrastructure;
using System.Collections.Generic;
using System.Linq;

namespace Rendario.Applications.SAL.Imaging
{
    public class DataSourceCombinationCheck : IDataSourceCombinationCheck, IIsAvailable
    {
        private readonly OMObjectMultipleGrabFrameAction2 checkAction;

        public DataSourceCombinationCheck(ISALConfiguration configuration, ISessionInformation sessionInfo)
        {
            checkAction = new OMObjectMultipleGrabFrameAction2(sessionInfo, "Instrument.DataSources.MultipleGrabFrame");
        }

        /// <summary>
        /// Checks if the API is available.
        /// </summary>
        public bool IsAvailable
        {
            get { return checkAction.IsAvailable; }
        }

        /// <summary>
        /// Check if datasources can grab at the same time
        /// </summary>
        public bool CanGrabSingleFrame(IEnumerable<IImageDataSource> dataSources)
        {
            // The sources are turned into an array once, so the first check, the stop loop and the
            // second check all see the same sources. If the first check says no, every source is
            // stopped and the question is asked once more, and that second answer is returned as
            // is.
            var dataSources_array = dataSources.ToArray();
            var couldAcquire = checkAction.CanGrabSingleFrame(dataSources_array);
            if (couldAcquire)
                return true;
            StopAcquiring(dataSources_array);
            return checkAction.CanGrabSingleFrame(dataSources_array);
        }

        private static void StopAcquiring(IEnumerable<IImageDataSource> sources)
        {
            foreach (var source in sources)
            {
                source.StopAcquiring();
            }
        }
    }
}
