// Entry point of the microscope access layer that no part holds: the one microscope implementation of the
// process, which the access layer's classes reach through it. The implementation (MicroscopeImpl) stands
// in the assembly that builds on this one, so it is created by name, once, when first asked for; its
// constructor reads the configuration and connects to the instrument server.
using System;

namespace Rendario.Applications.SAL
{
    public static class Microscope
    {
        private const string ImplementationTypeName =
            "Rendario.Applications.SAL.Microscope.MicroscopeImpl, Rendario.Applications.SAL.Microscope";

        private static readonly object ImplementationLock = new object();

        private static object implementation;

        public static IMicroscope GetMicroscopeInterface()
        {
            return (IMicroscope)GetImplementation();
        }

        public static IConnection GetConnectionInterface()
        {
            return (IConnection)GetImplementation();
        }

        private static object GetImplementation()
        {
            lock (ImplementationLock)
            {
                if (implementation == null)
                {
                    implementation = Activator.CreateInstance(Type.GetType(ImplementationTypeName, true));
                }

                return implementation;
            }
        }
    }
}
