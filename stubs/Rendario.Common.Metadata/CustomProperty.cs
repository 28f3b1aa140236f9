// Stand-in for CustomProperty of the outside Rendario.Common.Metadata library: a named value that the metadata schema has no field for.
using System;
using System.Globalization;

namespace Rendario.Common.Metadata
{
    public class CustomProperty
    {
        private CustomProperty()
        {
        }

        public CustomProperty(string name, string value, RawDatatype rawDatatype)
        {
            Name = name ?? throw new ArgumentNullException(nameof(name));
            Value = value;
            RawDatatype = rawDatatype;
        }

        public CustomProperty(string name, double value)
            : this(name, value.ToString("R", CultureInfo.InvariantCulture), RawDatatype.Double)
        {
        }

        public CustomProperty(string name, bool value)
            : this(name, value.ToString(), RawDatatype.Bool)
        {
        }

        public string Name { get; set; }

        public string Value { get; set; }

        public RawDatatype RawDatatype { get; set; }
    }
}
