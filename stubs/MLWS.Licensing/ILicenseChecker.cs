// Stand-in for the licence checker contract of the machine's licence service (not available here).
namespace MLWS.Licensing
{
    public interface ILicenseChecker
    {
        bool IsLicensed(string licenseName);

        string GetEncryptedArgument(string licenseName);
    }
}
