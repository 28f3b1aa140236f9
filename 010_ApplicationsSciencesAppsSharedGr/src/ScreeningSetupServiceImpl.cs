/*
 * Serves the screening setup gRPC calls by reading and changing the current session of the atlas
 * data service, which every call shares. Creating a default session only builds a proposal message
 * and stores nothing. Saving creates or edits the current session and then writes its description
 * and image format in a transaction, while loading replaces the session from a path. Save and load
 * log any exception and answer Success false; the other calls let exceptions escape.
 */
using System;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.GridAtlas.Datamodel;
using Applications.SciencesAppsShared.GridAtlas.Persistence;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.SciencesAppsShared.Types.Sessions;
using Grpc.Core;
using Rendario.Applications.Common.Logging;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceGrpc
{
    /// <summary>
    /// gRPC setup of the screening session, kept as the atlas session of the atlas data service.
    /// </summary>
    public class ScreeningSetupServiceImpl : ScreeningSetupSvc.ScreeningSetupSvcBase
    {
        private readonly IAtlasDataService _atlasDataService;
        private readonly IDirectoryHelper _directoryHelper;
        private ILogMessage Log { get; } = new LogMessage(nameof(ServiceGrpc), typeof(ScreeningSetupServiceImpl));

        public ScreeningSetupServiceImpl(IAtlasDataService atlasDataService, IDirectoryHelper directoryHelper)
        {
            _atlasDataService = atlasDataService;
            _directoryHelper = directoryHelper;
        }

        /// <summary>
        /// A new session named after the current time, in the default storage folder.
        /// </summary>
        public override Task<ScreeningSessionResultMessage> CreateDefaultScreeningSession(SetupServiceRequester request, ServerCallContext context)
        {
            // The client only gets a proposal here; nothing is stored. For example, a call at
            // 14:05:09 local time gives a name ending in _140509, and a null default folder
            // becomes an empty string.
            return Task.FromResult(new ScreeningSessionResultMessage
            {
                Success = true,
                Session = new ScreeningSessionMessage
                {
                    Name = "ScreeningSession_" + DateTime.Now.ToString("yyyyMMdd_HHmmss"),
                    StorageFolder = _atlasDataService.GetDefaultStorageFolder() ?? string.Empty,
                    ImageFileFormat = ImageFileFormat.Jpeg.ToString(),
                    CanEdit = true,
                    IsDefaultFolder = true
                }
            });
        }

        public override Task<ScreeningSessionResultMessage> GetCurrentScreeningSession(SetupServiceRequester request, ServerCallContext context)
        {
            // Success false with no Session set means there is no current session; it is not
            // reported as an error.
            var session = _atlasDataService.CurrentSession;
            return Task.FromResult(session == null
                ? new ScreeningSessionResultMessage { Success = false }
                : new ScreeningSessionResultMessage { Success = true, Session = ToMessage(session) });
        }

        /// <summary>
        /// Creates the session when there is none, otherwise renames or moves the current one; then
        /// writes the session with its description and image format, and keeps its folder as the
        /// default when asked.
        /// </summary>
        public override Task<ScreeningSessionResultMessage> SaveScreeningSession(ScreeningSessionMessage request, ServerCallContext context)
        {
            try
            {
                // The request's name and folder create a session when none is current. Otherwise
                // they are applied to the current one through EditSession.
                if (_atlasDataService.CurrentSession == null)
                {
                    _atlasDataService.CreateSession(request.Name, request.StorageFolder);
                }
                else
                {
                    _atlasDataService.EditSession(request.Name, request.StorageFolder);
                }
                ((AtlasSessionXml)_atlasDataService.CurrentSession).Transaction<AtlasSessionXml>(session =>
                {
                    session.Description = request.Description;
                    // A format string that does not parse, an empty one included, falls back to
                    // Jpeg instead of failing the save.
                    session.ImageFileFormat = Enum.TryParse(request.ImageFileFormat, out ImageFileFormat format) ? format : ImageFileFormat.Jpeg;
                });
                // The default folder is changed only after the session was written, so a save that
                // throws earlier leaves the previous default as it was.
                if (request.IsDefaultFolder)
                {
                    _atlasDataService.SetDefaultStorageFolder(request.StorageFolder);
                }
                return Task.FromResult(new ScreeningSessionResultMessage { Success = true, Session = ToMessage(_atlasDataService.CurrentSession) });
            }
            catch (Exception e)
            {
                Log.Developer2.Error(e.ToString());
                return Task.FromResult(new ScreeningSessionResultMessage { Success = false });
            }
        }

        public override Task<ScreeningSessionResultMessage> LoadScreeningSessionFromDisk(ScreeningSessionLocationMessage request, ServerCallContext context)
        {
            try
            {
                _atlasDataService.LoadSession(request.Path);
                return Task.FromResult(new ScreeningSessionResultMessage { Success = true, Session = ToMessage(_atlasDataService.CurrentSession) });
            }
            catch (Exception e)
            {
                Log.Developer2.Error(e.ToString());
                // Unlike a failed save, this failure reply carries an empty session message rather
                // than none.
                return Task.FromResult(new ScreeningSessionResultMessage { Success = false, Session = new ScreeningSessionMessage() });
            }
        }

        public override Task<SessionOutputLocationResultMessage> CanUseLocationForStorage(SessionOutputLocationMessage request, ServerCallContext context)
        {
            // A null or empty path is rejected before the directory helper is asked. The reason
            // text is empty whenever the folder is usable.
            var isAvailable = !string.IsNullOrEmpty(request.Path) && _directoryHelper.CreateDirectoryValid(request.Path);
            return Task.FromResult(new SessionOutputLocationResultMessage
            {
                IsAvailable = isAvailable,
                ReasonIfNotAvailable = isAvailable ? string.Empty : "The folder " + request.Path + " cannot be created or written."
            });
        }

        /// <summary>
        /// Null name, folder or description become empty strings, because protobuf string fields do
        /// not accept null. IsDefaultFolder is an exact, case-sensitive string comparison, so the
        /// same folder spelled differently counts as not default.
        /// </summary>
        private ScreeningSessionMessage ToMessage(IAtlasSession session)
        {
            return new ScreeningSessionMessage
            {
                Name = session.Name ?? string.Empty,
                StorageFolder = session.StorageFolder ?? string.Empty,
                Description = session.Description ?? string.Empty,
                ImageFileFormat = session.ImageFileFormat.ToString(),
                CanEdit = _atlasDataService.CanChangeSessionName(),
                IsDefaultFolder = session.StorageFolder == _atlasDataService.GetDefaultStorageFolder()
            };
        }
    }
}
