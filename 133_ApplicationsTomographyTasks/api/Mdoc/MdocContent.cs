// Added: the content of an mdoc file, as the tilt series activities hand it from the metadata converter to the writer.
using System.Collections.Generic;

namespace Applications.Tomography.Datamodel.Mdoc
{
    public class MdocContent : IMdocContent
    {
        public IList<KeyValuePair<string, string>> Header { get; } = new List<KeyValuePair<string, string>>();

        public IList<IList<KeyValuePair<string, string>>> Sections { get; } = new List<IList<KeyValuePair<string, string>>>();
    }
}
