/*
 * Stores values in an image's custom data, creating the dictionary on first use. Reference
 * corrections are kept under one key per coordinate system, and reading back falls to the identity
 * matrix when none is stored.
 */
using System.Collections.Generic;
using System.Windows.Media;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.Types.Extensions
{
    /// <summary>
    /// Custom data and per-coordinate-system reference corrections kept in an image's custom data.
    /// </summary>
    public static class MicroscopeImageReferenceExtensions
    {
        private const string ReferenceCorrectionKey = "ReferenceCorrection.";

        /// <summary>
        /// Overwrites any earlier value under the same key.
        /// </summary>
        public static void SetCustomData(this MicroscopeImage image, string key, object value)
        {
            (image.CustomData ?? (image.CustomData = new Dictionary<string, object>()))[key] = value;
        }

        public static void SetReferenceCorrection(this MicroscopeImage image, CoordinateSystem system, Matrix correction)
        {
            // The key is the prefix followed by the coordinate system's string form, so each
            // system holds its own correction.
            image.SetCustomData(ReferenceCorrectionKey + system, correction);
        }

        public static bool TryGetReferenceCorrection(this MicroscopeImage image, CoordinateSystem system, out Matrix correction)
        {
            // A value under the key that is not a Matrix counts as absent.
            if (image.CustomData != null && image.CustomData.TryGetValue(ReferenceCorrectionKey + system, out var value) && value is Matrix matrix)
            {
                correction = matrix;
                return true;
            }

            // The out value is the identity even on a false return, so callers may use it without
            // checking.
            correction = Matrix.Identity;
            return false;
        }
    }
}
