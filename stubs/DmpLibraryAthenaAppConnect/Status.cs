// Stand-in for the DMP App Connect library's Status: how its sign-in or selection window ended.
namespace DmpLibraryAthenaAppConnect
{
    public enum Status
    {
        Unknown,
        Success,
        FailedNoSupportedDMPVersion,
        FailedNoSelection,
        DMPTokenFailed,
        DMPRefreshTokenFailed
    }
}
