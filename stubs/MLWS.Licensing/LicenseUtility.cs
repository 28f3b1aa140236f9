// Stand-in for the licence service's user check (not available here): no user counts as internal.
namespace MLWS.Licensing
{
    public static class LicenseUtility
    {
        public static bool IsInternalUser() => false;
    }
}
