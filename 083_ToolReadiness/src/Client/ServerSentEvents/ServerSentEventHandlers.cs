/*
 * Creates one handler per server-sent event kind. All of them share one binder, and therefore one
 * listener and one stream.
 */
using ToolReadiness.Client.Interfaces.ServerSentEvents;
using ToolReadiness.Shared.Models.ServerSentEvents.Dto;

namespace ToolReadiness.Client.ServerSentEvents
{
    internal sealed class ServerSentEventHandlers : IServerSentEventHandlers
    {
        private readonly ServerSentEventBinder _binder;

        public IServerSentEventHandler<AlignmentProgressEventDto> AlignmentProgressChanged { get; }

        public IServerSentEventHandler<DiagnosticImageEventDto> DiagnosticImageChanged { get; }

        public IServerSentEventHandler<ModuleCompleteEventDto> OnModuleComplete { get; }

        public ServerSentEventHandlers(ServerSentEventBinder binder)
        {
            _binder = binder;
            // These names must equal the event: values that the listener reads from the stream.
            // The binding compares them with ==, which is case-sensitive.
            AlignmentProgressChanged = new ServerSentEventHandler<AlignmentProgressEventDto>(binder, "AlignmentProgress");
            DiagnosticImageChanged = new ServerSentEventHandler<DiagnosticImageEventDto>(binder, "DiagnosticImage");
            OnModuleComplete = new ServerSentEventHandler<ModuleCompleteEventDto>(binder, "ModuleComplete");
        }

        /// <summary>
        /// The handlers are not disposed one by one; disposing the binder disposes the shared
        /// listener.
        /// </summary>
        public void Dispose() => _binder.Dispose();
    }
}
