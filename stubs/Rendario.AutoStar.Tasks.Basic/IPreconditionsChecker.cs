// Stand-in for IPreconditionsChecker of the mixed-mode AutoStar basic task wrapper (native, not buildable here):
// the task interfaces derive from it and no caller uses a member of it.
namespace Rendario.AutoStar
{
    public interface IPreconditionsChecker
    {
    }
}
