/*
 * Groups the subscriber sets of the three server-sent event kinds behind one object that can be
 * disposed.
 */
using System;
using ToolReadiness.Shared.Models.ServerSentEvents.Dto;

namespace ToolReadiness.Client.Interfaces.ServerSentEvents
{
    /// <summary>
    /// In ServerSentEventHandlers, disposing this disposes the one shared binder, and with it the
    /// listener behind all three handlers.
    /// </summary>
    public interface IServerSentEventHandlers : IDisposable
    {
        IServerSentEventHandler<AlignmentProgressEventDto> AlignmentProgressChanged { get; }

        IServerSentEventHandler<DiagnosticImageEventDto> DiagnosticImageChanged { get; }

        IServerSentEventHandler<ModuleCompleteEventDto> OnModuleComplete { get; }
    }
}
