using System;
using System.IO;

namespace Rendario.Applications.NanoMineral.BasicTypes
{
    public class MapsProjectHelper : IMapsProjectHelper
    {
        // Additional data is stored in a folder with the same name as the layer, but without '-'s.
        // For compatability with EDAX Maps, the substring(0, 8) is done.
        // The root plugin data used to be PluginData\PluginGuid
        private const string NewPluginDataSubFolder = @"PluginData\Analytics";
        private const string XrayFileName = @"XrayData.db";

        public bool XrayDataExistsForLayer(Guid layerGuid, string projectPath)
        {
            // IsNullOrEmpty already covers null.
            if (string.IsNullOrEmpty(projectPath) || projectPath == null)
            {
                return false;
            }

            // The folder name is the first 8 characters of the Guid's default "D" string, that is
            // the part before the first dash.
            var eMapsDataDirectory = Path.Combine(projectPath, NewPluginDataSubFolder, layerGuid.ToString().Substring(0, 8));
            var directoryExists = Directory.Exists(eMapsDataDirectory);
            var dataExists = File.Exists(Path.Combine(eMapsDataDirectory, XrayFileName));

            // Both checks are needed, because the file check alone would also fail when the folder
            // is missing.
            return directoryExists && dataExists;
        }
    }
}
