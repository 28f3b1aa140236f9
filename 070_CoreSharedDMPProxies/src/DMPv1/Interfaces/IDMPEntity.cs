/*
 * Generic read contract for entity models: fetch one by id, fetch all, or fetch the children of a
 * parent, each with an optional timeout.
 */
using Core.Shared.DMPProxies.DMPv1.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Core.Shared.DMPProxies.DMPv1.Interfaces
{
    public interface IDMPEntity<T> : IDMPVersion where T : EntityBaseModel
    {
        Task<T> GetAsync(string accessToken, string id, TimeSpan timeout = default);
        Task<ICollection<T>> GetAllAsync(string accessToken, TimeSpan timeout = default);
        Task<ICollection<T>> GetByParentAsync(string accessToken, string parentId, TimeSpan timeout = default);
    }
}
