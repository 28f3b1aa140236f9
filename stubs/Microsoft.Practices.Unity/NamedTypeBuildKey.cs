// Stand-in for Microsoft.Practices.ObjectBuilder2.NamedTypeBuildKey (old Unity API): the type and
// name of a registration.
using System;

namespace Microsoft.Practices.ObjectBuilder2
{
    public class NamedTypeBuildKey
    {
        public NamedTypeBuildKey(Type type, string name)
        {
            Type = type;
            Name = name;
        }

        public Type Type { get; private set; }

        public string Name { get; private set; }
    }
}
