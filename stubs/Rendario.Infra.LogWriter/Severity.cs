// Stand-in for Rendario.Infra.LogWriter.Severity of the logging library that no part holds:
// the severities its callers report, most severe first.
namespace Rendario.Infra.LogWriter
{
    public enum Severity
    {
        Error,
        Warning,
        Information
    }
}
