/*
 * Runs a complete-frame acquisition on several image data sources at the same time and waits for
 * all of them to end. Execute stops any busy sources, creates and starts one per-source
 * complete-frame action under a shared status watcher, polls until all report finished, then stops
 * the sources again. The list of running actions is shared with Abort, which can be called while
 * Execute waits. Outcomes are mapped to exceptions after the sources have been stopped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata.Quantities;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Imaging
{
    internal class OMObjectParallelCompleteFrameAction : ObjectModelObject, IFrameAction
    {
        /// <summary>
        /// Casts the wrapped object-model object on every access; Abort uses it to abort the
        /// combined action as well.
        /// </summary>
        private IMultipleCompleteFrameAction Action
        {
            get
            {
                return (IMultipleCompleteFrameAction)OMObject;
            }
        }

        /// <summary>
        /// The per-source actions that Execute has started, which Abort aborts.
        /// </summary>
        private List<OMObjectCompleteFrameAction> runningActions = new List<OMObjectCompleteFrameAction>();

        public OMObjectParallelCompleteFrameAction(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Every entry in datasources is cast to ImageDataSource, and LINQ Cast throws
        /// InvalidCastException for any entry of another type.
        /// </summary>
        public void Execute(ICollection<IImageDataSource> datasources, int numberOfFrames)
        {

            List<OMObjectCompleteFrameAction> actions = new List<OMObjectCompleteFrameAction>();

            using (ObjectModelActionsStatusWatcher watcher = new ObjectModelActionsStatusWatcher())
            {
                foreach (ImageDataSource ds in datasources.Cast<ImageDataSource>())
                {
                    // A source that is not idle is stopped first, so the complete-frame action
                    // starts from the idle state.
                    if (ds.GetState() != ImageDataSourceState.IDS_IDLE)
                    {
                        ds.StopAcquiring();
                    }

                    // The per-source action name comes from the source index, so index 2 gives
                    // "Instrument.DataSources.DataSource2.CompleteFrame".
                    OMObjectCompleteFrameAction action = new OMObjectCompleteFrameAction(SessionInformation, "Instrument.DataSources.DataSource" + ds.DataSourceIndex + ".CompleteFrame");
                    watcher.Watch(action);
                    actions.Add(action);
                }
                try
                {
                    // Published before the actions start so that an Abort arriving during the wait
                    // reaches each started action.
                    runningActions = actions;
                    foreach (OMObjectCompleteFrameAction omObjectCompleteFrameAction in actions)
                    {
                        omObjectCompleteFrameAction.Execute(numberOfFrames);
                    }

                    // Blocks until the watcher reports all actions finished; there is no timeout.
                    WaitActivelyForAllActionsToFinish(watcher);
                }
                finally
                {
                    // Runs even when starting or waiting throws: Abort then has nothing left to
                    // abort, and any source still busy is stopped.
                    runningActions = new List<OMObjectCompleteFrameAction>();
                    foreach (ImageDataSource ds in datasources.Cast<ImageDataSource>())
                    {
                        if (ds.GetState() != ImageDataSourceState.IDS_IDLE)
                        {
                            ds.StopAcquiring();
                        }
                    }
                }


                // Checked in this order, so an aborted action produces
                // BadMultiDetectorCombinationException even if others also failed or were
                // cancelled; failures report every collected error code.
                if (watcher.AnyAborted)
                {
                    throw new BadMultiDetectorCombinationException();
                }

                if (watcher.AnyFailed)
                {
                    throw new SALImagingException("Imaging failed with error code(s): " +
                                                   string.Join(", ", watcher.ErrorCodes));
                }

                if (watcher.AnyCancelled)
                {
                    throw new ImageGrabAbortedException();
                }
            }
        }

        /// <summary>
        /// Aborts each per-source action that is running, then the combined object-model action.
        /// </summary>
        public void Abort()
        {
            foreach (OMObjectCompleteFrameAction action in runningActions)
            {
                action.Abort();
            }

            this.Action.Abort();
        }

        /// <summary>
        /// Polls the watcher every 10 ms until every watched action has finished.
        /// </summary>
        private void WaitActivelyForAllActionsToFinish(ObjectModelActionsStatusWatcher statusWatcher)
        {
            while (!statusWatcher.AllFinished)
            {
                Sleeping.Sleep(10);
            }
        }
    }
}
