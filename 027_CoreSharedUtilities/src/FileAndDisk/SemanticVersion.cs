/*
 * Converts a semantic version string into a System.Version using only its major, minor and patch
 * parts, dropping any pre-release suffix.
 */
using System;
using Core.Shared.Utilities.Extensions;
using Core.Shared.Utilities.Interfaces;
using Core.Shared.Utilities.Resources;

namespace Core.Shared.Utilities.FileAndDisk
{
    public static class SemanticVersion
    {
        public static Result<Version> ToVersion(string? semanticVersion)
        {
            // Null becomes an empty array, so it fails the part-count check below along with
            // strings such as "1.2".
            string[] versionParts = semanticVersion?.Split('.') ?? Array.Empty<string>();

            if (versionParts.Length < 3)
            {
                return Result.Fail<Version>(Messages.InvalidSemanticVersion.FormatInvariant(semanticVersion));
            }

            // Parts after the third are ignored. "1.2.3-rc.1" splits into "1", "2", "3-rc" and
            // "1", so only the first three are used.
            string major = versionParts[0];
            string minor = versionParts[1];
            string patchValue = versionParts[2];

            int index = patchValue.IndexOf('-');

            // check if preview or RC
            if (index != -1)
            {
                // Continuing the example, "3-rc" becomes "3", and the parsed Version is 1.2.3.
                // Build metadata such as "3+abc" has no '-' and fails to parse below.
                patchValue = patchValue.Substring(0, index);
            }

            if (!Version.TryParse($"{major}.{minor}.{patchValue}", out Version? result))
            {
                return Result.Fail<Version>(Messages.InvalidSemanticVersion);
            }

            return Result.Ok(result);
        }
    }
}
