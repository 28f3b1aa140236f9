/*
 * Runs a complete-frame grab on several data sources at once. Each source gets its own per-source
 * complete-frame action; all are started one after another and then polled until every one has
 * finished. A status watcher collects the outcomes, which are turned into exceptions only after
 * the sources have been stopped again. An Abort made while Execute is waiting reaches the
 * per-source actions through runningActions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Provides functions to match a single or multiple DataSources to an OMObjectCompleteFrameAction.
    /// </summary>
    class OMObjectParallelCompleteFrameAction : ObjectModelObject, IFrameAction
    {
        /// <summary>
        /// The underlying object-model object viewed as the multiple-frame action; in this class
        /// only Abort uses it.
        /// </summary>
        private IMultipleCompleteFrameAction Action { get { return (IMultipleCompleteFrameAction)this.OMObject; } }

        /// <summary>
        /// The per-source actions that Execute has started, which Abort aborts.
        /// </summary>
        private List<OMObjectCompleteFrameAction> runningActions = new List<OMObjectCompleteFrameAction>();

        public OMObjectParallelCompleteFrameAction(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {} 

        public void Execute(ICollection<IImageDataSource> datasources, int numberOfFrames)
        {
            var omCompleteFrameActions = new List<OMObjectCompleteFrameAction>();
            // The outcome checks stay inside the using block so they read the watcher before it is
            // disposed.
            using (var statusWatcher = new ObjectModelActionsStatusWatcher())
            {
                // The cast throws InvalidCastException for any source that is not an
                // ImageDataSource, before any action has started.
                foreach (var datasource in datasources.Cast<ImageDataSource>())
                {
                    // A source in any state other than Parked is stopped before its action is
                    // created.
                    if (datasource.GetState() != ImageDataSourceState.Parked)
                    {
                        datasource.StopAcquiring();
                    }
                    // Each action addresses its source by index; for example, index 2 gives
                    // Instrument.DataSources.DataSource2.CompleteFrame.
                    var omCompleteFrameAction = new OMObjectCompleteFrameAction(this.fw,
                     "Instrument.DataSources.DataSource" + datasource.DataSourceIndex + ".CompleteFrame");

                    // Every action is registered with the watcher before any of them is started.
                    statusWatcher.Watch(omCompleteFrameAction);
                    omCompleteFrameActions.Add(omCompleteFrameAction);
                }
                try
                {
                    // Published before the first start, so an Abort made during start-up already
                    // sees every action.
                    runningActions = omCompleteFrameActions;
                    foreach (var omCompleteFrameAction in omCompleteFrameActions)
                    {
                        omCompleteFrameAction.Execute(numberOfFrames);
                    }
                    // Polls every 10 ms with no timeout, so it returns only when the watcher
                    // reports that all actions have finished.
                    WaitActivelyForAllActionsToFinish(statusWatcher);
                }
                finally
                {
                    // The list is replaced rather than cleared, so an Abort still looping over the
                    // old list is not disturbed. This block also runs when starting or waiting
                    // throws.
                    runningActions = new List<OMObjectCompleteFrameAction>();
                    // Sources are stopped again after the grab, whether it succeeded, failed or
                    // threw.
                    foreach (var datasource in datasources.Cast<ImageDataSource>())
                    {
                        if (datasource.GetState() != ImageDataSourceState.Parked)
                        {
                            datasource.StopAcquiring();
                        }
                    }
                }
                
                // The order sets priority when outcomes are mixed: an abort wins over a failure,
                // and a failure over a cancellation. For example, one aborted and one failed
                // action raise BadMultiDetectorCombinationException.
                if (statusWatcher.AnyAborted)
                {
                    throw new BadMultiDetectorCombinationException();
                }

                if (statusWatcher.AnyFailed)
                {
                    // The error codes are joined with commas, for example "Imaging failed with
                    // error code(s): 3, 7".
                    throw new SALImagingException("Imaging failed with error code(s): " + string.Join(", ", statusWatcher.ErrorCodes));
                }

                if (statusWatcher.AnyCancelled)
                {
                    throw new ImageGrabAbortedException();
                }
            }
        }

        public void Abort()
        {
            // Aborts the per-source actions of a running Execute first, then the object-model
            // multiple action itself; when nothing is running, only the latter is aborted.
            foreach (var omCompleteFrameAction in runningActions)
            {
                omCompleteFrameAction.Abort();
            }

            this.Action.Abort();
        }

        private void WaitActivelyForAllActionsToFinish(ObjectModelActionsStatusWatcher statusWatcher)
        {
            while (!statusWatcher.AllFinished)
            {
                Sleeping.Sleep(10);
            }
        }
    }
}
