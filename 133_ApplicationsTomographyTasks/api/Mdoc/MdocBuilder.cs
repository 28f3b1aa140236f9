// Added: the builder of mdoc content that the metadata converters write through, written from MdocMetadataConverterFactory:
// numbers are written with the invariant culture, a section is begun for each image and its values go to the last one.
using System.Collections.Generic;
using System.Globalization;

namespace Applications.Tomography.Datamodel.Mdoc
{
    public class MdocBuilder
    {
        private IMdocContent _content;

        public void Begin(IMdocContent content, bool clear)
        {
            _content = content;
            if (clear)
            {
                _content.Header.Clear();
                _content.Sections.Clear();
            }
        }

        public void AddHeaderValue(string key, params object[] values) => _content.Header.Add(Entry(key, values));

        /// <summary>Begins the section of the next image; its z value is the number of sections before it.</summary>
        public int BeginSection()
        {
            _content.Sections.Add(new List<KeyValuePair<string, string>>());
            return _content.Sections.Count - 1;
        }

        public void AddSectionValue(string key, params object[] values) => _content.Sections[_content.Sections.Count - 1].Add(Entry(key, values));

        private static KeyValuePair<string, string> Entry(string key, object[] values)
        {
            var texts = new string[values.Length];
            for (var i = 0; i < values.Length; i++)
            {
                texts[i] = values[i] is double number ? number.ToString("0.######", CultureInfo.InvariantCulture) : System.Convert.ToString(values[i], CultureInfo.InvariantCulture);
            }

            return new KeyValuePair<string, string>(key, string.Join(" ", texts));
        }
    }
}
