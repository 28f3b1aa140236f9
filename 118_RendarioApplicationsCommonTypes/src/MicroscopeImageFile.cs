using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Types
{
    /// <summary>
    /// The layout of a microscope image file: a TIFF with one page an image, whose description holds the
    /// image's microscope data and custom data as data-contract XML.
    /// </summary>
    internal static class MicroscopeImageFile
    {
        public static DataContractSerializer CreateSerializer(IEnumerable<Type> knownCustomDataTypes)
        {
            var knownTypes = new[] { typeof(System.Drawing.Size), typeof(System.Drawing.Rectangle), typeof(System.Drawing.Point) };
            return new DataContractSerializer(typeof(MicroscopeImage), knownTypes.Concat(knownCustomDataTypes ?? Enumerable.Empty<Type>()));
        }

        /// <summary>
        /// The XML in ASCII, other characters as character references, since a TIFF text field holds ASCII.
        /// </summary>
        public static string ToDescription(DataContractSerializer serializer, MicroscopeImage image)
        {
            using (var bytes = new MemoryStream())
            {
                using (var writer = XmlWriter.Create(bytes, new XmlWriterSettings { Encoding = Encoding.ASCII }))
                {
                    serializer.WriteObject(writer, image);
                }

                return Encoding.ASCII.GetString(bytes.ToArray());
            }
        }

        public static MicroscopeImage FromDescription(DataContractSerializer serializer, string description)
        {
            using (var reader = XmlReader.Create(new StringReader(description)))
            {
                return (MicroscopeImage)serializer.ReadObject(reader);
            }
        }
    }
}
