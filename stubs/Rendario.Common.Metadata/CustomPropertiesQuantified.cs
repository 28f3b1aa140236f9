// Stand-in for CustomPropertiesQuantified of the outside Rendario.Common.Metadata library: the custom properties of a metadata section, in order.
using System.Collections.Generic;

namespace Rendario.Common.Metadata
{
    public class CustomPropertiesQuantified : List<CustomProperty>
    {
    }
}
