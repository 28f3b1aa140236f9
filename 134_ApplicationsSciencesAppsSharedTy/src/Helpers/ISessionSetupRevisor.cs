/*
 * Revises a session's setup and reports the outcome as a bool; the in modifier lets a revisor of a
 * base session type stand in for derived types.
 */
namespace Applications.SciencesAppsShared.Types.Helpers
{
    public interface ISessionSetupRevisor<in TSession>
    {
        bool ReviseSessionSetup(TSession session);
    }
}
