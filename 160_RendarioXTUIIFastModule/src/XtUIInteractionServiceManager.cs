/*
 * Hosts this module's WCF services over net.tcp and writes each host's life cycle to the module
 * log. StartService builds each ServiceHost, attaches six event handlers, adds one endpoint with a
 * default NetTcpBinding, and opens it. The handlers only write log entries: faults are logged as
 * errors and unrecognized messages as warnings.
 */
using System;
using System.ServiceModel;

namespace Rendario.XTUI.IFastModule
{
    /// <summary>
    /// Contract exposed by the first host; every operation is request-reply, since none is marked
    /// one-way.
    /// </summary>
    [ServiceContract]
    interface IPatterningUI
    {
        [OperationContract]
        bool IsAvailable();

        [OperationContract]
        void SelectAllPatterns();

        [OperationContract]
        int GetGraphicsCount();
    }

    /// <summary>
    /// Starts three WCF hosts on one net.tcp port, each at its own path under RendarioServices. Each
    /// host is tried on its own, so one that fails to open is logged and aborted without stopping
    /// the others.
    /// </summary>
    public static class XtUIInteractionServiceManager
    {
        /// <summary>
        /// The hosts start in sequence, patterning first, quad second and the third last, and each
        /// is opened synchronously before the next one is built.
        /// </summary>
        public static void StartService()
        {
            // InSite XT UI Interataction Service
            ServiceHost serPatternHost = new ServiceHost(typeof(PatterningUIService));
            // Handlers are attached before Open so that the Opening and Opened transitions are
            // logged too.
            serPatternHost.Opening += PatternServiceHostOpening;
            serPatternHost.Opened += PatternServiceHostOpened;
            serPatternHost.Closing += PatternServiceHostClosing;
            serPatternHost.Closed += PatternServiceHostClosed;
            serPatternHost.Faulted += PatternServiceHostFaulted;
            serPatternHost.UnknownMessageReceived += PatternServiceHostUnknownMessage;
            try
            {
                // All three endpoints share one port with different paths, and each uses the
                // NetTcpBinding defaults, including its default security mode.
                serPatternHost.AddServiceEndpoint(typeof(IPatterningUI), new NetTcpBinding(),
                    @"net.tcp://localhost:59777/RendarioServices/PatterningUIService");
                serPatternHost.Open();
            }
            catch (CommunicationException ce)
            {
                // Only CommunicationException is caught here; any other exception from
                // AddServiceEndpoint or Open leaves StartService, and the hosts after it are not
                // started.
                LogWriter.Write("Failed to start PatterningUIService. Error: " + Environment.NewLine + ce, Rendario.Infra.LogWriter.Severity.Error);
                // Abort moves the failed host straight to the Closed state without a graceful
                // shutdown.
                serPatternHost.Abort();
            }

            // Quad Service
            ServiceHost serQuadUIHost = new ServiceHost(typeof(XtQuadUIService));
            // Same pattern as the first host, using the quad handlers and the IXtQuadUI contract
            // from the services assembly.
            serQuadUIHost.Opening += QuadServiceHostOpening;
            serQuadUIHost.Opened += QuadServiceHostOpened;
            serQuadUIHost.Closing += QuadServiceHostClosing;
            serQuadUIHost.Closed += QuadServiceHostClosed;
            serQuadUIHost.Faulted += QuadServiceHostFaulted;
            serQuadUIHost.UnknownMessageReceived += QuadServiceHostUnknownMessage;
            try
            {
                serQuadUIHost.AddServiceEndpoint(typeof(Applications.xTUIServices.IXtQuadUI), new NetTcpBinding(),
                    @"net.tcp://localhost:59777/RendarioServices/XtQuadUIService");
                serQuadUIHost.Open();
            }
            catch (CommunicationException ce)
            {
                LogWriter.Write("Failed to start XtQuadUIService. Error: " + Environment.NewLine + ce, Rendario.Infra.LogWriter.Severity.Error);
                serQuadUIHost.Abort();
            }

            // EasyLift Service
            ServiceHost serEasyLiftUIHost = new ServiceHost(typeof(EasyLiftUIService));
            // The third host is wired the same way, with its own handlers and the IEasyLiftUI
            // contract.
            serEasyLiftUIHost.Opening += EasyLiftServiceHostOpening;
            serEasyLiftUIHost.Opened += EasyLiftServiceHostOpened;
            serEasyLiftUIHost.Closing += EasyLiftServiceHostClosing;
            serEasyLiftUIHost.Closed += EasyLiftServiceHostClosed;
            serEasyLiftUIHost.Faulted += EasyLiftServiceHostFaulted;
            serEasyLiftUIHost.UnknownMessageReceived += EasyLiftServiceHostUnknownMessage;
            try
            {
                serEasyLiftUIHost.AddServiceEndpoint(typeof(Applications.xTUIServices.IEasyLiftUI), new NetTcpBinding(),
                    @"net.tcp://localhost:59777/RendarioServices/EasyLiftUIService");
                serEasyLiftUIHost.Open();
            }
            catch (CommunicationException ce)
            {
                LogWriter.Write("Failed to start EasyLiftUIService. Error: " + Environment.NewLine + ce, Rendario.Infra.LogWriter.Severity.Error);
                serEasyLiftUIHost.Abort();
            }
        }

        #region Pattern Host

        /// <summary>
        /// Pattern host handlers: each writes one fixed line through LogWriter.Write, which returns
        /// at once, so host state changes never wait on file output.
        /// </summary>
        private static void PatternServiceHostOpening(object sender, EventArgs e)
        {
            LogWriter.Write("PatterningUIService opening.", Rendario.Infra.LogWriter.Severity.Information);
        }

        private static void PatternServiceHostOpened(object sender, EventArgs e)
        {
            LogWriter.Write("PatterningUIService opened.", Rendario.Infra.LogWriter.Severity.Information);
        }

        private static void PatternServiceHostClosing(object sender, EventArgs e)
        {
            LogWriter.Write("PatterningUIService closing.", Rendario.Infra.LogWriter.Severity.Information);
        }

        private static void PatternServiceHostClosed(object sender, EventArgs e)
        {
            LogWriter.Write("PatterningUIService closed.", Rendario.Infra.LogWriter.Severity.Information);
        }

        /// <summary>
        /// A fault is logged at Error severity; this handler does not abort or reopen the host.
        /// </summary>
        private static void PatternServiceHostFaulted(object sender, EventArgs e)
        {
            LogWriter.Write("PatterningUIService faulted.", Rendario.Infra.LogWriter.Severity.Error);
        }

        /// <summary>
        /// Raised for messages with no matching operation; it is logged as a warning without the
        /// message content.
        /// </summary>
        private static void PatternServiceHostUnknownMessage(object sender, EventArgs e)
        {
            LogWriter.Write("PatterningUIService Unknown Message Received.", Rendario.Infra.LogWriter.Severity.Warning);
        }

        #endregion

        #region Quad Host

        /// <summary>
        /// The quad host handlers mirror the pattern host ones, with XtQuadUIService named in each
        /// message.
        /// </summary>
        private static void QuadServiceHostOpening(object sender, EventArgs e)
        {
            LogWriter.Write("XtQuadUIService opening.", Rendario.Infra.LogWriter.Severity.Information);
        }

        private static void QuadServiceHostOpened(object sender, EventArgs e)
        {
            LogWriter.Write("XtQuadUIService opened.", Rendario.Infra.LogWriter.Severity.Information);
        }

        private static void QuadServiceHostClosing(object sender, EventArgs e)
        {
            LogWriter.Write("XtQuadUIService closing.", Rendario.Infra.LogWriter.Severity.Information);
        }

        private static void QuadServiceHostClosed(object sender, EventArgs e)
        {
            LogWriter.Write("XtQuadUIService closed.", Rendario.Infra.LogWriter.Severity.Information);
        }

        /// <summary>
        /// Error severity, like the other faulted handlers.
        /// </summary>
        private static void QuadServiceHostFaulted(object sender, EventArgs e)
        {
            LogWriter.Write("XtQuadUIService faulted.", Rendario.Infra.LogWriter.Severity.Error);
        }

        private static void QuadServiceHostUnknownMessage(object sender, EventArgs e)
        {
            LogWriter.Write("XtQuadUIService Unknown Message Received.", Rendario.Infra.LogWriter.Severity.Warning);
        }

        #endregion

        #region EasyLift Host

        /// <summary>
        /// Third host handlers use the same severities: Information for transitions, Error for
        /// faults and Warning for unknown messages.
        /// </summary>
        private static void EasyLiftServiceHostOpening(object sender, EventArgs e)
        {
            LogWriter.Write("EasyLiftUIService opening.", Rendario.Infra.LogWriter.Severity.Information);
        }

        private static void EasyLiftServiceHostOpened(object sender, EventArgs e)
        {
            LogWriter.Write("EasyLiftUIService opened.", Rendario.Infra.LogWriter.Severity.Information);
        }

        private static void EasyLiftServiceHostClosing(object sender, EventArgs e)
        {
            LogWriter.Write("EasyLiftUIService closing.", Rendario.Infra.LogWriter.Severity.Information);
        }

        private static void EasyLiftServiceHostClosed(object sender, EventArgs e)
        {
            LogWriter.Write("EasyLiftUIService closed.", Rendario.Infra.LogWriter.Severity.Information);
        }

        private static void EasyLiftServiceHostFaulted(object sender, EventArgs e)
        {
            LogWriter.Write("EasyLiftUIService faulted.", Rendario.Infra.LogWriter.Severity.Error);
        }

        /// <summary>
        /// None of these handlers reads sender or e.
        /// </summary>
        private static void EasyLiftServiceHostUnknownMessage(object sender, EventArgs e)
        {
            LogWriter.Write("EasyLiftUIService Unknown Message Received.", Rendario.Infra.LogWriter.Severity.Warning);
        }
        #endregion

    }
}
