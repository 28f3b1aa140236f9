using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Common.InterfaceMethodLogger;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Class to perform checks of whether certain combinations of data sources are possible.
    /// </summary>
    [InterfaceMethodLogger(IgnoreCalls = true, IgnoreReturnValue = true)]
    public class DataSourceCombinationCheck : IDataSourceCombinationCheck
    {
        private readonly OMObjectMultipleGrabFrameAction2 checkAction;

        /// <summary>
        /// Concstructor.
        /// </summary>
        /// <param name="configuration">The SAL Configuration object.</param>
        /// <param name="sessionInfo">The SAL session info object.</param>
        public DataSourceCombinationCheck(ISALConfiguration configuration, ISessionInformation sessionInfo)
        {
            checkAction = new OMObjectMultipleGrabFrameAction2(sessionInfo, "Instrument.DataSources" + ".MultipleGrabFrame");
        }

        /// <summary>
        /// Check if at least one of the actions is available.
        /// </summary>
        public bool IsAvailable
        {
            // Simply passes on the action's availability, which is always false.
            get { return checkAction.IsAvailable; }
        }

        /// <summary>
        /// Determine whether all the specified data sources can be grabbed simultaneously.
        /// </summary>
        /// <param name="dataSources">The data sources. The suggested order of preferred detectors is 
        /// T1, T2, ICE, T3 and the order of preferred scan speeds the same as in DataSourceInformation.PerUnitTimeInSeconds.</param>
        /// <returns>True if the specified data sources can be grabbed simultaneously, false otherwise.</returns>
        public bool CanGrabSingleFrame(IEnumerable<IImageDataSource> dataSources)
        {
            // The array is made once, so a lazy enumerable is enumerated a single time and both
            // checks see the same sources.
            IImageDataSource[] dataSourcesArray = dataSources.ToArray();

            if (checkAction.CanGrabSingleFrame(dataSourcesArray))
            {
                return true;
            }

            // If the first check fails, every source is stopped and the check runs again. Side
            // effect: all given sources stop acquiring even though the result may still be false.
            StopAcquiring(dataSourcesArray);
            return checkAction.CanGrabSingleFrame(dataSourcesArray);
        }

        private static void StopAcquiring(IEnumerable<IImageDataSource> sources)
        {
            foreach (IImageDataSource imageDataSource in sources)
            {
                imageDataSource.StopAcquiring();
            }
        }
    }
}
