using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Shared.DMPProxies.DMPv2.Models;

namespace Core.Shared.DMPProxies.DMPv2.Interfaces
{
    public interface IDMPFolders
    {
        /// <summary>The root folders when <paramref name="allRoots"/> is set, else the folders under <paramref name="parentId"/>.</summary>
        Task<ICollection<IDMPFolder>> GetAllFoldersAsync(string accessToken, bool allRoots = false, string parentId = null);

        /// <summary>The folder listing as the aggregator describes it.</summary>
        Task<Folder> GetAllFoldersAsync(string accessToken, string[] scopes, bool describe, string name, int? skip, int? top);

        /// <summary>Null when no folder has the id.</summary>
        Task<IDMPFolder> GetFolderAsync(string id, string accessToken);
    }
}
