// Added: the mdoc writer, written from WriteMdocTask and WriteMdocActivityBuilder. An mdoc file is plain text: the
// series' "Key = Value" lines, then a "[ZValue = n]" section of such lines for each image, each section after a blank
// line. It is named after the image file it describes, with ".mdoc" added.
using System.IO;
using System.Text;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.Tomography.Datamodel.Mdoc;

namespace Applications.Tomography.Datamodel.Serialization
{
    public class MdocWriter : IMdocWriter
    {
        private const string MdocFileExtension = ".mrc.mdoc";

        public static string AssembleMdocFileName(IDirectoryHelper directoryHelper, string fileDirectory, string outputFileNameBase, string suffix)
        {
            return directoryHelper.GetFullPath(Path.Combine(fileDirectory, outputFileNameBase + suffix + MdocFileExtension));
        }

        public bool Write(IMdocContent content, string mdocFilePath, bool createDirectory)
        {
            var directory = Path.GetDirectoryName(mdocFilePath);
            if (!Directory.Exists(directory))
            {
                if (!createDirectory)
                {
                    return false;
                }

                Directory.CreateDirectory(directory);
            }

            var text = new StringBuilder();
            foreach (var value in content.Header)
            {
                text.Append(value.Key).Append(" = ").Append(value.Value).AppendLine();
            }

            for (var zValue = 0; zValue < content.Sections.Count; zValue++)
            {
                text.AppendLine().Append("[ZValue = ").Append(zValue).Append(']').AppendLine();
                foreach (var value in content.Sections[zValue])
                {
                    text.Append(value.Key).Append(" = ").Append(value.Value).AppendLine();
                }
            }

            File.WriteAllText(mdocFilePath, text.ToString());
            return true;
        }
    }
}
