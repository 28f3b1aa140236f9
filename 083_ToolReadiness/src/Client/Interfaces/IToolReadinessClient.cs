/*
 * Declares the client's asynchronous calls and the events it raises from the server's pushed
 * events. The newer module calls are reached through V2. Three of its events carry the same
 * payload types as the three handlers of IServerSentEventHandlers. AlignmentStatusChanged carries
 * an AlignmentResult instead.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ToolReadiness.Client.JsonPatch;
using ToolReadiness.Shared.Models;
using ToolReadiness.Shared.Models.Dto;
using ToolReadiness.Shared.Models.ServerSentEvents.Dto;

namespace ToolReadiness.Client.Interfaces
{
    /// <summary>
    /// Client of the tool-readiness server: alignments, their results and its server-sent events.
    /// </summary>
    public interface IToolReadinessClient : IDisposable
    {
        /// <summary>
        /// The IsEnded extension of the AlignmentResult tells whether the alignment has reached
        /// Passed, Failed or Cancelled.
        /// </summary>
        event EventHandler<AlignmentResult> AlignmentStatusChanged;

        /// <summary>
        /// This payload type and those of the next two events match the AlignmentProgress,
        /// DiagnosticImage and ModuleComplete handlers that ServerSentEventHandlers creates.
        /// </summary>
        event EventHandler<AlignmentProgressEventDto> AlignmentProgressChanged;

        event EventHandler<DiagnosticImageEventDto> DiagnosticImageChanged;

        event EventHandler<ModuleCompleteEventDto> OnModuleComplete;

        IToolReadinesClientV2 V2 { get; }

        Task<Alignment> GetAlignmentByIdAsync(int id);

        Task<ActiveManualAlignmentDto> GetActiveManualAlignment();

        Task<List<Alignment>> GetAllAlignmentsAsync();

        Task<string> GetSystemType();

        Task<int> RequestNewAlignmentAsync(string applicationName);

        Task<int> RequestNewAlignmentAsync(string applicationName, InputParameters inputParameters, int referenceAlignmentId = 0);

        /// <summary>
        /// Each tuple names a use case and its modules, the same shape as AlignmentRequestUseCase
        /// with its AlignmentRequestModule list in CustomSequenceAlignmentRequest.
        /// </summary>
        Task<int> RequestCustomSequenceAlignmentAsync(string applicationName, InputParameters inputParameters, List<(string useCase, List<string> modules)> useCases);

        Task<AlignmentExecutionStatus> GetAlignmentStatusByIdAsync(int id);

        Task<HistoricalDataResult> GetHistoricalDataAsync(string applicationName, InputParameters inputParameters);

        /// <summary>
        /// Its arguments match the three fields of ManualAlignmentRequest.
        /// </summary>
        Task<bool> StartManualAlignmentAsync(string useCaseName, string moduleName, InputParameters inputParameters);

        Task<bool> EndManualAlignmentAsync();

        Task<AlignmentExecutionStatus> WaitForAlignmentCompletionAsync(int id);

        Task<bool> IsServerAvailable();

        Task<string> GetServerVersionAsync();

        Task<bool> CanAlignmentRun(string applicationName, InputParameters inputParameters);

        Task<bool> CancelAlignmentAsync();

        /// <summary>
        /// The answer is the Required flag of the returned HolePosition.
        /// </summary>
        Task<HolePosition> IsHolePositionRequired();

        Task<bool> SetConnectionSettingsAsync(ConnectionSettings connectionSettings);

        Task<AlignmentLookAheadDto> AlignmentLookAheadHours();

        Task<AlignmentResult> GetAlignmentResultByIdAsync(int id);

        Task<List<AlignmentResult>> GetAllAlignmentResultsAsync();

        /// <summary>
        /// Settings travel as JSON Patch documents. JsonPatchDocument writes them as a bare array
        /// of operations and reads them back with FromJson.
        /// </summary>
        Task SetGlobalAlignmentSettings(IJsonPatchDocument<InputParameters> jsonPatchDocument);

        Task<IJsonPatchDocument<InputParameters>> GetGlobalAlignmentSettings();

        Task<AlignmentEstimationResult> GetEstimatedAlignmentDurationAsync(string applicationName, InputParameters inputParameters);
    }
}
