using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.SAL.Exceptions;
using Rendario.Common.Logging;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Represents an IFrameAction object in the xT object model that can be
    /// used to acquire a series of images from several detectors at the same time.
    /// </summary>
    internal class OMObjectParallelCompleteFrameAction : ObjectModelObject, IFrameAction
    {
        /// <summary>
        /// Referencing the contained object with an accurate type.
        /// </summary>
        private xTInstrument.IMultipleCompleteFrameAction Action
        {
            get
            {
                return (xTInstrument.IMultipleCompleteFrameAction)this.OMObject;
            }
        }

        /// <summary>
        /// The per-source complete-frame actions that Execute has started, which Abort aborts.
        /// </summary>
        private List<OMObjectCompleteFrameAction> runningActions = new List<OMObjectCompleteFrameAction>();

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="sessionInfo">The current xT session information.</param>
        /// <param name="objectName">The key of the object in the object model that
        /// can be accessed with the specified session.</param>
        public OMObjectParallelCompleteFrameAction(
            ISessionInformation sessionInfo, string objectName
            )
            : base(sessionInfo, objectName)
        {
            // Nothing much to do here, so far.
        }

        #region IFrameAction members

        /// <summary>
        /// Blocks the caller until every data source has finished its complete-frame action; every
        /// entry in datasources must be an ImageDataSource or the cast throws.
        /// </summary>
        public void Execute(ICollection<IImageDataSource> datasources, int numberOfFrames)
        {
            List<OMObjectCompleteFrameAction> actions = new List<OMObjectCompleteFrameAction>();
            using (ObjectModelActionsStatusWatcher statusWatcher = new ObjectModelActionsStatusWatcher())
            {
                // First stop imaging of all data sources's their action frames will not hang on the action
                // Prepare action objects at the same time and subscribe each to the ObjectModelActionsStatusWatcher
                // in a way in which we get notified about its completion

                foreach (ImageDataSource dataSource in datasources.Cast<ImageDataSource>())
                {
                    // A source that is still imaging would leave its complete-frame action
                    // hanging, so it is stopped first.
                    if (dataSource.GetState() != ImageDataSourceState.NotImaging)
                    {
                        dataSource.StopAcquiring();
                    }

                    // Each source gets its own CompleteFrame object addressed by its data source
                    // index, e.g. index 2 gives
                    // "Instrument.DataSources.DataSource2.CompleteFrame".
                    OMObjectCompleteFrameAction action = new OMObjectCompleteFrameAction(sessionInfo, "Instrument.DataSources.DataSource" + dataSource.DataSourceIndex + ".CompleteFrame");
                    // The watcher must see every action before any is started, so no completion
                    // can be missed.
                    statusWatcher.Watch(action);
                    actions.Add(action);
                }

                try
                {
                    runningActions = actions;
                    // Start all actions as quick as possible, so they will be performed in parallel; or rather no more that ~10 ms between successive action starts
                    foreach (OMObjectCompleteFrameAction action in actions)
                    {
                        // Starts are issued back to back without waiting, so the actions overlap
                        // in time.
                        action.Execute(numberOfFrames);
                    }
                    // Runs inside try so sources are stopped even if a start or the wait throws.
                    WaitActivelyForAllActionsToFinish(statusWatcher);
                }
                finally
                {
                    runningActions = new List<OMObjectCompleteFrameAction>();
                    // Stop imaging of all data sources still imaging after the complete frame actions
                    foreach (ImageDataSource dataSource in datasources.Cast<ImageDataSource>())
                    {
                        // Leaves no source imaging after the frames, whether the actions succeeded
                        // or not.
                        if (dataSource.GetState() != ImageDataSourceState.NotImaging)
                        {
                            dataSource.StopAcquiring();
                        }
                    }
                }

                // Throw an exception if some action hasn't finished properly
                if (statusWatcher.AnyAborted)
                {
                    // Aborted takes precedence over failed and cancelled; only one exception is
                    // raised even if several states occurred.
                    throw new BadMultiDetectorCombinationException();
                }

                if (statusWatcher.AnyFailed)
                {
                    // Failure codes from all failed actions are joined, e.g. "Imaging failed with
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
            // Aborts the per-source complete-frame actions that Execute has started, then this
            // object's own action.
            foreach (OMObjectCompleteFrameAction action in runningActions)
            {
                action.Abort();
            }

            this.Action.Abort();
        }
        #endregion

        #region privates
        /// <summary>
        /// Polls every 10 ms with no timeout, so this returns only once the watcher reports all
        /// actions finished.
        /// </summary>
        private void WaitActivelyForAllActionsToFinish(ObjectModelActionsStatusWatcher statusWatcher)
        {
            while (!statusWatcher.AllFinished)
            {
                Sleeping.Sleep(10);
            }
        }
        #endregion
    }
}
