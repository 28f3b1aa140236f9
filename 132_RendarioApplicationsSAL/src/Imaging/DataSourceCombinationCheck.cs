using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using System.Linq;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Provides logic for the validation of detector combinations.
    /// </summary>
    public class DataSourceCombinationCheck : IDataSourceCombinationCheck, IIsAvailable
    {
        private readonly OMObjectMultipleGrabFrameAction2 checkAction;

        public DataSourceCombinationCheck(ISALConfiguration configuration, ISessionInformation sessionInfo)
        {
            this.checkAction = new OMObjectMultipleGrabFrameAction2(sessionInfo, @"Instrument.DataSources.MultipleGrabFrame");
        }

        /// <summary>
        /// Gets a value showing whether this object is available or not.
        /// </summary>
        public bool IsAvailable
        {
            get { return this.checkAction.IsAvailable; }
        }

        /// <summary>
        /// Returns if it's possible to acquire a exactly one frame with the given <paramref name="dataSources"/>.
        /// </summary>
        /// <param name="dataSources">The data sources which should be combined.</param>
        /// <returns>true, if a single frame can be grabbed.</returns>
        public bool CanGrabSingleFrame(IEnumerable<IImageDataSource> dataSources)
        {
            // The sources are materialized once so that both checks and the stop loop see the same
            // set.
            IImageDataSource[] array = dataSources.ToArray();
            if (checkAction.CanGrabSingleFrame(array))
            {
                return true;
            }

            // If the first check fails, every source is stopped and the check runs again, which
            // allows for acquisitions still running. The sources stay stopped whatever the result.
            StopAcquiring(array);

            return checkAction.CanGrabSingleFrame(array);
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
