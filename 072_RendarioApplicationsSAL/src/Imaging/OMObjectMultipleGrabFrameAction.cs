/*
 * Coordinates acquisition across several detectors at once. DataSourceCombinationCheck asks the
 * multiple-grab action whether a set of sources can grab a frame together, stopping them and
 * asking once more on refusal. Execute stops running sources, starts one synchronous grab for the
 * non-ion sources, runs ion sources individually, then blocks until each non-ion source raises an
 * Acquiring state change, counted by a CountdownEvent shared with ds_StateChanged. Handlers are
 * detached on every outcome, and a missing state change ends in
 * BadMultiDetectorCombinationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Imaging;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Imaging
{
    public class DataSourceCombinationCheck : IDataSourceCombinationCheck,
        IIsAvailable
    {
        private readonly OMObjectMultipleGrabFrameAction2 checkAction;

        public DataSourceCombinationCheck(ISALConfiguration configuration, ISessionInformation sessionInfo)
        {
            checkAction = new OMObjectMultipleGrabFrameAction2(sessionInfo, "Instrument.DataSources.MultipleGrabFrame");
        }

        public bool IsAvailable
        {
            get { return checkAction.IsAvailable; }
        }

        public bool CanGrabSingleFrame(IEnumerable<IImageDataSource> dataSources)
        {
            // Materialized once so the same array serves the first check, the stop and the second
            // check.
            var sources = dataSources.ToArray();
            var canGrabSimultanous = checkAction.CanGrabSingleFrame(sources);
            if (canGrabSimultanous)
                return true;

            // A refusal leads to stopping every source in the set and a second check, whose answer
            // is returned as is.
            StopAcquiring(sources);

            // try again
            return checkAction.CanGrabSingleFrame(sources);
        }

        private static void StopAcquiring(IEnumerable<IImageDataSource> sources)
        {
            foreach (var dataSource in sources)
            {
                dataSource.StopAcquiring();
            }
        }
    }

    internal partial class OMObjectMultipleGrabFrameAction2 : ObjectModelAction
    {
        public OMObjectMultipleGrabFrameAction2(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Returns false unconditionally, so DataSourceCombinationCheck.IsAvailable is false too.
        /// </summary>
        public override bool IsAvailable
        {
            get { return false; }
        }
    }

    internal class OMObjectMultipleGrabFrameAction : ObjectModelObject
    {
        /// <summary>
        /// Created anew by each Execute with one count per non-ion source and decremented by
        /// ds_StateChanged while Execute waits on it.
        /// </summary>
        private CountdownEvent dataSourcesAcquiring;

        public OMObjectMultipleGrabFrameAction(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public void Execute(ICollection<IImageDataSource> datasources, Rendario.Applications.SAL.ScanResolution resolution,
            int colorDepth, double dwellTime, int numberOfFrames, int lineIntegration, int scanInterlacing)
        {
            IMultipleGrabFrameAction multipleGrabFrameAction = (IMultipleGrabFrameAction)OMObject;
            List<Rendario.XT.Instrument.gen.IImageDataSource> sources = new List<Rendario.XT.Instrument.gen.IImageDataSource>();
            List<Rendario.XT.Instrument.gen.IImageDataSource> ionDetectors = new List<Rendario.XT.Instrument.gen.IImageDataSource>();
            // Every item is cast to ImageDataSource, so any other IImageDataSource implementation
            // throws InvalidCastException here.
            foreach (ImageDataSource ds in datasources)
            {
                if (ds.GetState() == ImageDataSourceState.Acquiring)
                {
                    // Force a new scan by stopping it
                    ds.StopAcquiring();
                }

                // Ion detectors cannot acquire images
                if (ds.DataSource.AttachedDetector.Type == enDetectorType.enDetectorType_Ion)
                {
                    ionDetectors.Add(ds.DataSource);
                }
                else
                {
                    sources.Add(ds.DataSource);
                    // Only non-ion sources are subscribed, matching the count used below, since
                    // ion sources are not part of the multiple grab.
                    ds.StateChanged += ds_StateChanged;
                }
            }

            // Re-selects the non-ion sources to size the countdown and to unsubscribe later; three
            // sources with one ion detector give a count of 2, and with none the count is 0 and
            // the countdown starts already set.
            var dataSourcesForAcquisition = datasources.Where(ds =>
                ((ImageDataSource) ds).DataSource.AttachedDetector.Type !=
                enDetectorType.enDetectorType_Ion).ToArray();
            this.dataSourcesAcquiring = new CountdownEvent(dataSourcesForAcquisition.Length);
            // Stays false if the start or an ion start/stop throws; the finally block then skips
            // the wait and the final check, so the original exception is not replaced.
            bool started = false;
            try
            {
                string logArguments = string.Format("res={0}(w) {1}(h) {2}(d), dwelltime={3}, #frames={4}",
                    resolution.Width, resolution.Height, colorDepth, dwellTime, numberOfFrames);
                LogObjectModelMethodCall("Execute", logArguments);
                multipleGrabFrameAction.StartAdvanced(sources.ToArray(), resolution.Width, resolution.Height,
                    colorDepth, dwellTime, numberOfFrames, lineIntegration, scanInterlacing,
                    enCallType.enCallType_Synchronous);

                foreach (var dataSource in ionDetectors)
                {
                    // For ion beams we need to get images this way, as the ImageSource is null
                    dataSource.Start();
                    dataSource.Stop();
                }
                started = true;
            }
            finally
            {
                // Once the start completed, waits up to 10 s in total for every non-ion source to
                // report Acquiring; a late arrival after 1 s is logged only as a warning.
                var allDataSourcesUpdated = !started || dataSourcesAcquiring.Wait(TimeSpan.FromSeconds(1));
                if (!allDataSourcesUpdated)
                {
                    allDataSourcesUpdated = dataSourcesAcquiring.Wait(TimeSpan.FromSeconds(9));
                    if (allDataSourcesUpdated)
                    {
                        SalLogger.LogWarning("Waited for state change event from detectors more than 1s.");
                    }
                }

                // Detaching in finally leaves no handler attached after the call, whatever the
                // outcome, so later state changes cannot signal a countdown replaced by the next
                // Execute.
                foreach (var dataSource in dataSourcesForAcquisition)
                {
                    ((ImageDataSource) dataSource).StateChanged -= ds_StateChanged;
                }

                // Reached only when the start succeeded and the waits ran out without all signals;
                // the handlers are already detached when this throws.
                if (!allDataSourcesUpdated)
                {
                    SalLogger.LogError("Missing state change event for detector.");
                    throw new BadMultiDetectorCombinationException();
                }
            }
        }

        private void ds_StateChanged(object sender, Rendario.EventArgs<ImageDataSourceState> e)
        {
            // Ready and Inactive notifications are ignored; each Acquiring notification takes one
            // count off.
            if (e.Data == ImageDataSourceState.Acquiring)
            {
                dataSourcesAcquiring.Signal();
            }
        }
    }
}
