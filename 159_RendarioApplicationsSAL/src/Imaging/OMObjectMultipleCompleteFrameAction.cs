using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Starts a multi-detector complete-frame action and checks that every source really scanned.
    /// </summary>
    internal class OMObjectMultipleCompleteFrameAction : ObjectModelObject, IFrameAction
    {
        private IMultipleCompleteFrameAction Action
        {
            get { return (IMultipleCompleteFrameAction)OMObject; }
        }

        /// <summary>
        /// Keyed by ObjectID. waitingForEvent is set once Acquiring has been seen, and
        /// eventReceived once Available has been seen.
        /// </summary>
        private Dictionary<int, (bool waitingForEvent, bool eventReceived)> dataSourcesStates =
            new Dictionary<int, (bool waitingForEvent, bool eventReceived)>();

        public OMObjectMultipleCompleteFrameAction(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName) { }

        /// <summary>
        /// Executes grab frame action for multiple detectors.
        /// </summary>
        /// <param name="datasources">Collection of datasources to be used in acquiring frame.</param>
        /// <param name="numberOfFrames">Integer giving the number of frames to acquire in case of
        /// scan based action</param>
        public void Execute(ICollection<IImageDataSource> datasources, int numberOfFrames)
        {
            int filtered = 0;
            dataSourcesStates.Clear();
            XT.Instrument.gen.IImageDataSource[] sources = new XT.Instrument.gen.IImageDataSource[datasources.Count];

            // Every item is cast to ImageDataSource, so other IImageDataSource types throw here.
            // Busy sources are stopped first so that they can join the action.
            foreach (ImageDataSource source in datasources)
            {
                if (source.GetState() != ImageDataSourceState.Available)
                {
                    source.StopAcquiring();
                }

                // Each entry starts as (false, false), so success needs both state events for
                // every source.
                lock (dataSourcesStates)
                    dataSourcesStates[source.DataSource.ObjectID] = (false, false);
                sources[filtered++] = source.DataSource;

                source.StateChanged += Ds_StateChanged;
            }

            try
            {
                Action.StartEx(sources, numberOfFrames, Rendario.XT.Common.gen.enCallType.enCallType_Async);
                // Handlers are removed in finally, so they are detached even when StartEx or the
                // wait throws.
                WaitForEventsWithTimeout(datasources.Count);
            }
            finally
            {
                foreach (IImageDataSource source in datasources)
                {
                    source.StateChanged -= Ds_StateChanged;
                }
            }

            // Any source missing its Acquiring or Available event within the timeout counts as an
            // unsupported combination.
            if (!AllEventsReceived(datasources.Count))
            {
                throw new BadMultiDetectorCombinationException();
            }
        }

        /// <summary>
        /// Polls every 50 ms. The default of 5000 ms gives up to 100 polls.
        /// </summary>
        private void WaitForEventsWithTimeout(int datasourcesCount, int timeoutMs = 5000)
        {
            int waitTime = 50;
            for (int timeWaited = 0, timeoutTimes = timeoutMs / waitTime;
                !AllEventsReceived(datasourcesCount) && timeWaited < timeoutTimes;
                timeWaited++)
            {
                Sleeping.Sleep(waitTime);
            }
        }

        private bool AllEventsReceived(int datasourcesCount)
        {
            // Duplicate sources share one ObjectID and so one dictionary entry, which makes the
            // count check fail.
            lock (dataSourcesStates)
                return dataSourcesStates.Count == datasourcesCount &&
                       dataSourcesStates.All(x => x.Value.waitingForEvent && x.Value.eventReceived);
        }

        /// <summary>
        /// Events can arrive on other threads and in either order. An Available event that comes
        /// before Acquiring is kept when the Acquiring event follows.
        /// </summary>
        private void Ds_StateChanged(object sender, EventArgs<ImageDataSourceState> e)
        {
            XT.Instrument.gen.IImageDataSource ids = ((OMObjectIImageDataSource)sender).DataSource;
            lock (dataSourcesStates)
            if (e.Data == ImageDataSourceState.Acquiring)
            {
                // register that we are expecting to get this event, keeping an Available event that came first
                dataSourcesStates[ids.ObjectID] = (true, dataSourcesStates.TryGetValue(ids.ObjectID, out var value) && value.eventReceived);
            }
            else if (e.Data == ImageDataSourceState.Available)
            {
                // register that we received this event
                if (dataSourcesStates.ContainsKey(ids.ObjectID))
                {
                    var value = dataSourcesStates[ids.ObjectID];
                    // in case the Acquiring event came first, update really expected state
                    dataSourcesStates[ids.ObjectID] = (value.waitingForEvent, true);
                }
                else
                {
                    // in case the Available event came first
                    dataSourcesStates[ids.ObjectID] = (false, true);
                }
            }
        }

        public void Abort()
        {
            Action.Abort();
        }
    }
}
