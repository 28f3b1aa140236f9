/*
 * Adds a way to save a DMP configuration to a file as indented JSON.
 */
namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Extensions;

using System;
using System.IO;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Models;
using JalsaFen.Core.Utilities.Tasks;
using Newtonsoft.Json;

public static class DMPConfigurationExtensions
{
    /// <summary>
    /// Writes the configuration to a file, creating its folder; a failure is returned with its reason.
    /// </summary>
    public static async Task<Result> SaveFileConfigurationAsync(this DMPConfiguration configuration, string fileName)
    {
        try
        {
            // Creates the target folder and any missing parents; a folder that already exists is
            // left as it is.
            Directory.CreateDirectory(Path.GetDirectoryName(fileName)!);
            // Replaces any existing file contents.
            using var writer = new StreamWriter(fileName);
            await writer.WriteAsync(JsonConvert.SerializeObject(configuration, Formatting.Indented));
            return Result.Ok();
        }
        catch (Exception exception)
        {
            // Exceptions become a failed Result that names the file, so callers check the result
            // instead of catching.
            return Result.Failed($"Couldn't save {fileName}: {exception.Message}");
        }
    }
}
