// Stand-in for DiagnosticDataSettings of the mixed-mode AutoStar basic task wrapper (native, not buildable here):
// the task interfaces only pass it through their DiagnosticDataSettings property.
namespace Rendario.AutoStar
{
    public class DiagnosticDataSettings
    {
    }
}
