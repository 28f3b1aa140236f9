using System.Reflection;

namespace Core.Shared.Utilities.Extensions
{
    public static class AssemblyExtensions
    {
        public static string ToVersionString(this Assembly assembly)
        {
            // Throws if the assembly name has no version.
            return assembly.GetName().Version!.ToString();
        }
    }
}
