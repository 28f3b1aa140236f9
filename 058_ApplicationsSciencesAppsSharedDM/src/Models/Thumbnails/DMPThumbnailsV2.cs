/*
 * Fetches one thumbnail through the V2 thumbnail proxy with fixed request settings, and copies its
 * file format and bytes into a new DMPThumbnail.
 */
using System.Threading.Tasks;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Thumbnails;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Thumbnails
{
    public sealed class DMPThumbnailsV2 : IDMPThumbnails
    {
        private IDMPLoginModel DMPLoginModel { get; }
        private Core.Shared.DMPProxies.DMPv2.Interfaces.IDMPThumbnails Thumbnails { get; }

        public DMPThumbnailsV2(IDMPLoginModel dmpLoginModel, Core.Shared.DMPProxies.DMPv2.Interfaces.IDMPThumbnails thumbnails)
        {
            DMPLoginModel = dmpLoginModel;
            Thumbnails = thumbnails;
        }

        public async Task<IDMPThumbnail> GetThumbnailByIdAsync(string id, int width, int height)
        {
            // Besides the id, the size and the current access token, every request passes the same
            // two format strings, one property filter, four file filters and a depth of 2, so
            // callers cannot change them. Width and height are forwarded unchanged.
            if (await Thumbnails.GetThumbnailAsync(
                    id, width, height, DMPLoginModel.AccessToken,
                    "image/mrc", "image/png",
                    includePropertyFilters: new[] { "cryotomo.tqm.acquisition.temporary.directory" },
                    excludeFileFilters: new[] { "_EER", "_Fractions", "_DarkReference", "_GainReference" },
                    depth: 2)
                is { } thumbnail)
            {
                return new DMPThumbnail
                {
                    FileFormat = thumbnail.FileFormat,
                    Bytes = thumbnail.Bytes
                };
            }

            // Returns null when the proxy returns null.
            return null;
        }
    }
}
