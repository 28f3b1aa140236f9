// Stand-in for the client of the machine's licence service (not available here). It holds no
// licence and makes none: every check refuses.
using System;

namespace MLWS.Licensing
{
    public sealed class LicenseChecker : ILicenseChecker
    {
        public bool IsLicensed(string licenseName) => false;

        public string GetEncryptedArgument(string licenseName) =>
            throw new InvalidOperationException($"No licence '{licenseName}' on this machine.");
    }
}
