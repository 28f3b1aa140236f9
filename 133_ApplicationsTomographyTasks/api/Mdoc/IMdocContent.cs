// Added: the content of an mdoc file (the metadata of a tilt series, one section an image), as the metadata converters
// fill it and the mdoc writer writes it.
using System.Collections.Generic;

namespace Applications.Tomography.Datamodel.Mdoc
{
    public interface IMdocContent
    {
        /// <summary>The values of the whole series, in the order they were set.</summary>
        IList<KeyValuePair<string, string>> Header { get; }

        /// <summary>One list of values an image, the section of z value n at index n.</summary>
        IList<IList<KeyValuePair<string, string>>> Sections { get; }
    }
}
