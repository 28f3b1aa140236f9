/*
 * Saves and reloads lists of IteratorsJsonContent as indented JSON files, with the paths chosen
 * through WinForms file dialogs. SaveSelectedFolders serializes the list first, then asks for a
 * target under a Favorites subfolder of the given directory. GetFileFromDialog returns a chosen
 * path that LoadSelectedFolder can read back.
 */
namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Utils;

using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Constants;
using Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Models;
using Newtonsoft.Json;

public static class SimulationImagesHelper
{
    public static string SaveSelectedFolders(
        IEnumerable<IteratorsJsonContent> jsonContentList,
        string initialDirectory)
    {
        // Serializing before the dialog opens means a serialization error is raised before the
        // user picks a file.
        var contents = JsonConvert.SerializeObject(jsonContentList, Formatting.Indented);

        var saveFileDialog = new SaveFileDialog
        {
            Filter = Filters.JsonFilter,
            Title = "Save Selected Folders",
            FileName = "Selected Folders",
            InitialDirectory = Path.Combine(initialDirectory, "Favorites"),
        };

        using (saveFileDialog)
        {
            var fileResult = saveFileDialog.ShowDialog();
            // A cancel or an empty name returns string.Empty rather than null, so callers check
            // for emptiness to learn that nothing was saved.
            if (string.IsNullOrEmpty(saveFileDialog.FileName) || fileResult != DialogResult.OK)
            {
                return string.Empty;
            }

            // Overwrites any existing file at the chosen path.
            File.WriteAllText(saveFileDialog.FileName, contents);
            return saveFileDialog.FileName;
        }
    }

    public static List<IteratorsJsonContent> LoadSelectedFolder(string fileLocation)
    {
        var contents = File.ReadAllText(fileLocation);
        var jsonContentList = JsonConvert.DeserializeObject<List<IteratorsJsonContent>>(contents);
        // A JSON literal null deserializes to null despite the non-nullable return. An unreadable
        // path throws from ReadAllText.
        return jsonContentList!;
    }

    public static string? GetFileFromDialog(string initialDirectory)
    {
        var openFileDialog = new OpenFileDialog
        {
            Filter = Filters.JsonFilter,
            InitialDirectory = initialDirectory,
        };

        using (openFileDialog)
        {
            var fileResult = openFileDialog.ShowDialog();
            // A whitespace-only name counts as no selection here, while the save path only rejects
            // empty names. The method returns string.Empty, never null.
            var fileSelected = fileResult == DialogResult.OK && !string.IsNullOrWhiteSpace(openFileDialog.FileName);
            return fileSelected ? openFileDialog.FileName : string.Empty;
        }
    }
}
