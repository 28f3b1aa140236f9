/*
 * Contract for sending a batch of property values, plus version reporting.
 */
using Core.Shared.DMPProxies.DMPv1.Models;
using System;
using System.Threading.Tasks;

namespace Core.Shared.DMPProxies.DMPv1.Interfaces
{
    public interface IDMPProperties : IDMPVersion
    {
        Task SendPropertiesAsync(PropertiesModel properties, string accessToken, TimeSpan timeout = default);
    }
}
