namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Models;

using System;
using System.IO;
using System.Threading.Tasks;
using JalsaFen.Core.Utilities.Tasks;
using Newtonsoft.Json;

/// <summary>
/// The DMP addresses and the offload root folder, as the DMP configuration file (DMP.json) holds them.
/// </summary>
public class DMPConfiguration
{
    public string AuthenticationURL { get; set; }

    public string AggregatorURL { get; set; }

    public string ActivitiesURL { get; set; }

    public string RootStoragePath { get; set; }

    /// <summary>
    /// Reads the configuration from a file; a missing or unreadable file fails with its reason.
    /// </summary>
    public static async Task<Result<DMPConfiguration>> InitializeFromFileAsync(string fileName)
    {
        try
        {
            using var reader = new StreamReader(fileName);
            var configuration = JsonConvert.DeserializeObject<DMPConfiguration>(await reader.ReadToEndAsync());
            return configuration == null
                ? (Result<DMPConfiguration>)Result.Failed($"{fileName} holds no configuration.")
                : Result.Ok(configuration);
        }
        catch (Exception exception)
        {
            return (Result<DMPConfiguration>)Result.Failed($"Couldn't read {fileName}: {exception.Message}");
        }
    }
}
