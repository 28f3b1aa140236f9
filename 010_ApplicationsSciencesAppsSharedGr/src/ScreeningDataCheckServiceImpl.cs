/*
 * Exposes a session-checking service over gRPC by forwarding each call to an injected
 * IScreeningDataCheckService and packing its answer into a SessionConfiguredResultMessage. Every
 * handler does its work synchronously and returns an already-completed task.
 */
using System.Threading.Tasks;

using Applications.SciencesAppsShared.GridAtlas.ServiceShared;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces;

using Grpc.Core;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceGrpc
{
  public class ScreeningDataCheckServiceImpl : ScreeningDataCheckSvc.ScreeningDataCheckSvcBase
  {
    private readonly IScreeningDataCheckService _screeningDataCheckService;

    public ScreeningDataCheckServiceImpl(IScreeningDataCheckService screeningDataCheckService)
    {
      _screeningDataCheckService = screeningDataCheckService;
    }

    public override Task<SessionConfiguredResultMessage> InitializeScreeningSession(
      ScreeningDataCheckRequester request,
      ServerCallContext context)
    {
      // Only the service's result matters here; the request message carries nothing that is passed
      // along.
      ScreeningDataCheckDto screeningDataCheckDto =
        _screeningDataCheckService.InitializeScreeningSession();
      // The null-coalescing fallback is needed because generated protobuf string properties reject
      // null, so a success with no error text still serializes.
      return Task.FromResult(
        new SessionConfiguredResultMessage
        {
          Success = screeningDataCheckDto.IsInitialized,
          FailureReason = screeningDataCheckDto.ErrorDescription ?? string.Empty
        });
    }

    /// <summary>
    /// Only the boolean outcome is reported, so FailureReason keeps its default on failure.
    /// </summary>
    public override Task<SessionConfiguredResultMessage> ResetScreeningSession(
      ScreeningDataCheckRequester request,
      ServerCallContext context)
    {
      return Task.FromResult(
        new SessionConfiguredResultMessage
        {
          Success = _screeningDataCheckService.ResetScreeningSession()
        });
    }
    /// <summary>
    /// Forwards the caller's LastSessionId unchanged.
    /// </summary>
    public override Task<SessionConfiguredResultMessage> CanAccessSessionContent(
      LastSessionIdMessage request,
      ServerCallContext context)
    {
      return Task.FromResult(
        new SessionConfiguredResultMessage
        {
          Success = _screeningDataCheckService.CanAccessSessionContent(request.LastSessionId)
        });
    }
  }
}
