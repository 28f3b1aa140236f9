// Added: the compiler's marker type for init-only setters, which .NET Framework 4.8 does not hold.
namespace System.Runtime.CompilerServices
{
    internal static class IsExternalInit
    {
    }
}
