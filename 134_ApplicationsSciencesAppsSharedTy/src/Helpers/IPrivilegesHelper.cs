/*
 * Reports whether the current user is an administrator.
 */
namespace Applications.SciencesAppsShared.Types.Helpers
{
    public interface IPrivilegesHelper
    {
        bool IsCurrentUserAdministrator();
    }
}
