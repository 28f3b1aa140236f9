// Stand-in for CustomPropertyCollection of the outside Rendario.Common.Metadata library: a named group of custom properties.
using System;

namespace Rendario.Common.Metadata
{
    public class CustomPropertyCollection : CustomProperty
    {
        private CustomPropertyCollection()
            : base(string.Empty, null, RawDatatype.String)
        {
        }

        public CustomPropertyCollection(string name)
            : base(name, null, RawDatatype.String)
        {
        }

        public CustomPropertiesQuantified CustomProperties { get; set; } = new CustomPropertiesQuantified();
    }
}
