/*
 * Online thumbnail accessor that supports fetching a single thumbnail by id only. GetAsync
 * downloads the content through the web request helper rather than the base HTTP client, and wraps
 * the detected file format and bytes in a thumbnail model. Listing all thumbnails or listing them
 * by parent throws NotSupportedException.
 */
using Core.Shared.DMPProxies.DMPv1.Interfaces;
using Core.Shared.DMPProxies.DMPv1.Models;
using Core.Shared.DMPProxies.Interfaces;
using Core.Shared.Utilities.Extensions;
using Core.Shared.Utilities.FileAndDisk;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Utils = Core.Shared.Utilities.Services.WebRequestUtils;

namespace Core.Shared.DMPProxies.Entities
{
    public sealed class DMPThumbnails : DMPEntityBase<ThumbnailModel>,IDMPThumbnails
    {
        public DMPThumbnails(IDMPHttpClient dmpHttpClient, string endpointUrl) 
            : 
            base(dmpHttpClient, endpointUrl) { }


        /// <summary>
        /// The URL is the endpoint, a slash and the id, so id "abc" fetches EndpointUrl + "/abc".
        /// The access token and timeout are not passed to the download. An unknown format or null
        /// bytes yields null instead of a model.
        /// </summary>
        public override async Task<ThumbnailModel> GetAsync(string accessToken, string id, TimeSpan timeout = default)
        {
            (FileFormat fileFormat, byte[] bytes) = await Utils.DownloadContentAsync(EndpointUrl + "/" + id);

            if (fileFormat == FileFormat.Unknown || bytes == null)
            {
                return null;
            }

            // Id, Name and Thumbnail all hold the requested id because the download returns only
            // format and bytes.
            return new ThumbnailModel
            {
                Id = id,
                Name = id,
                Thumbnail = id,
                FileFormat = fileFormat,
                Bytes = bytes
            };
        }

        /// <summary>
        /// Throws instead of returning an empty list, so callers must request thumbnails one id at
        /// a time.
        /// </summary>
        public override Task<ICollection<ThumbnailModel>> GetAllAsync(string accessToken, TimeSpan timeout = default)
        {
            throw new NotSupportedException("Only GetAsync() is supported.");
        }

        public override Task<ICollection<ThumbnailModel>> GetByParentAsync(string accessToken, string parentId, TimeSpan timeout = default)
        {
            throw new NotSupportedException("Only GetAsync() is supported.");
        }

    }

}
