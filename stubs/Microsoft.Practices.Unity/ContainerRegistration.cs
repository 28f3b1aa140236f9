// Stand-in for Microsoft.Practices.Unity.ContainerRegistration (old Unity API): one registration
// that the container holds.
using System;

namespace Microsoft.Practices.Unity
{
    public class ContainerRegistration
    {
        internal ContainerRegistration(Type registeredType, Type mappedToType, string name)
        {
            RegisteredType = registeredType;
            MappedToType = mappedToType;
            Name = name;
        }

        public Type RegisteredType { get; private set; }

        public Type MappedToType { get; private set; }

        public string Name { get; private set; }
    }
}
