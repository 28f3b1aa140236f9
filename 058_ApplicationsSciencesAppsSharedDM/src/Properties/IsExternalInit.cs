// Compiler support type for init-only setters and records, which net48 lacks.
namespace System.Runtime.CompilerServices
{
    internal static class IsExternalInit
    {
    }
}
