/*
 * Starts one grab over several image data sources and waits until the ordinary ones report that
 * they are running. Execute splits the sources into RTM and other detectors and subscribes to
 * state changes of the others. It starts the others with a single advanced multiple-grab call,
 * while the RTM ones are only started and stopped. Each Running event signals a countdown sized to
 * the non-RTM sources. Execute waits on that countdown, removes its handlers and throws
 * BadMultiDetectorCombinationException when the count does not reach zero in time.
 */
using System;
using System.Threading;
using Common;
using Rendario.Applications.SAL.Infrastructure;
using xTInstrument;
using System.Collections.Generic;
using System.Linq;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Represents a MultipleGrabFrame OM object, which handles multiple data sources.
    /// </summary>
    internal class OMObjectMultipleGrabFrameAction : ObjectModelObject
    {
        #region Fields
        /// <summary>
        /// Set anew by each Execute call and counted down by ds_StateChanged. Its initial count
        /// equals the number of non-RTM sources.
        /// </summary>
        private CountdownEvent dataSourcesAcquiring;
        #endregion // Fields

        #region Construction
        public OMObjectMultipleGrabFrameAction(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
        #endregion // Construction

        #region Methods
        public void Execute(ICollection<IImageDataSource> datasources, ScanResolution resolution, int colorDepth, double dwellTime, int numberOfFrames, int lineIntegration, int scanInterlacing)
        {
            IMultipleGrabFrameAction action = (IMultipleGrabFrameAction)OMObject;
            List<xTInstrument.IImageDataSource> normalDetectors = new List<xTInstrument.IImageDataSource>();
            List<xTInstrument.IImageDataSource> specialDetectors = new List<xTInstrument.IImageDataSource>();

            foreach (ImageDataSource ds in datasources)
            {
                // Running sources are stopped first, so that the countdown can observe their
                // transition to Running after the start below.
                if (ds.GetState() == ImageDataSourceState.Running)
                {
                    ds.StopAcquiring();
                }
                // RTM detectors are kept out of both the multiple-grab call and the countdown.
                // After that call they are only started and stopped one by one.
                if (ds.DataSource.AttachedDetector.Type == enDetectorType.RTMDetector)
                {
                    specialDetectors.Add(ds.DataSource);
                }
                else
                {
                    normalDetectors.Add(ds.DataSource);
                    ds.StateChanged += new EventHandler<EventArgs<ImageDataSourceState>>(ds_StateChanged);
                }
            }
            var normalDataSources = datasources.Where(ds => !(((ImageDataSource)ds).DataSource.AttachedDetector.Type == enDetectorType.RTMDetector));
            var old = normalDataSources.ToArray();
            // The count has one slot per non-RTM source. For three sources with one RTM detector
            // it is 2, and with only RTM sources it is 0, so the event is already set and the wait
            // succeeds at once.
            this.dataSourcesAcquiring = new CountdownEvent(old.Length);
            bool started = false;
            try
            {

                string parameterString = string.Format("res={0}(w) {1}(h) {2}(d), dwelltime={3}, " +
                "#frames={4}", resolution.Width, resolution.Height, colorDepth, dwellTime,
                numberOfFrames);
                LogObjectModelMethodCall("Execute", parameterString);

                // Only the non-RTM sources are passed to the advanced start, which receives line
                // integration and interlacing even when they are 1.
                action.StartAdvanced(normalDetectors.ToArray(), resolution.Width, resolution.Height, colorDepth, dwellTime, numberOfFrames, lineIntegration, scanInterlacing, enCallType.ShortCall);
                foreach (xTInstrument.IImageDataSource ds in specialDetectors)
                {
                    ds.Start();
                    ds.Stop();
                }
                // This line is reached only if every start above returned. If one threw, the
                // finally block skips the wait and the timeout error, and the original exception
                // propagates.
                started = true;
            }
            finally
            {
                // The wait runs in finally, but only when the start completed. It waits 1 s
                // and then 9 s more, 10 s in total, and the later success is logged as a warning.
                bool signaled = !started || this.dataSourcesAcquiring.Wait(TimeSpan.FromSeconds(1));

                if (!signaled)
                {
                    signaled = this.dataSourcesAcquiring.Wait(TimeSpan.FromSeconds(9));
                    if (signaled)
                    {
                            SalLogger.LogWarning("Waited for state change event from detectors more than 1s.");
                    }
                }

                // Handlers are removed on every path, including failed starts, so later state
                // changes no longer signal this countdown.
                foreach (IImageDataSource ds in old)
                {
                    ((ImageDataSource)ds).StateChanged -= new EventHandler<EventArgs<ImageDataSourceState>>(ds_StateChanged);
                }

                // Reached when neither wait brought the count to zero, for example two non-RTM
                // sources with only one Running event within 10 s.
                if (!signaled)
                {
                    SalLogger.LogError("Missing state change event for detector.");
                    throw new BadMultiDetectorCombinationException();
                }
            }
        }
        #endregion // Methods

        #region Event Handlers
        /// <summary>
        /// Only Running is counted, and Stopping and Stopped are ignored. A further Running event
        /// after the count has reached zero makes CountdownEvent.Signal throw.
        /// </summary>
        void ds_StateChanged(object sender, EventArgs<ImageDataSourceState> e)
        {
            if (e.Data == ImageDataSourceState.Running)
            {
                dataSourcesAcquiring.Signal();
            }
        }
        #endregion // Event Handlers
    }
}
