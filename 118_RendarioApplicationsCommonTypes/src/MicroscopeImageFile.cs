using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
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

        public static string ToDescription(DataContractSerializer serializer, MicroscopeImage image)
        {
            using (var text = new StringWriter())
            {
                using (var writer = XmlWriter.Create(text))
                {
                    serializer.WriteObject(writer, image);
                }

                return text.ToString();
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
