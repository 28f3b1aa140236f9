using System;

namespace Applications.Tomography.Datamodel
{
    /// <summary>
    /// The helper for transforming the xml data.
    /// </summary>
    public static class BatchPositionParametersHelper
    {
        /// <summary>
        /// Gets the exposure area name.
        /// </summary>
        /// <param name="positionName">Name of the position.</param>
        /// <param name="areaIndex">Index of the area.</param>
        /// <returns></returns>
        /// <exception cref="ArgumentOutOfRangeException">areaIndex</exception>
        public static string GetExposureAreaName(string positionName, int areaIndex)
        {
            // Indices start at 1. Zero or a negative index is rejected instead of producing a name
            // with a "_0" or negative suffix.
            if (areaIndex <= 0)
            {
                throw new ArgumentOutOfRangeException("areaIndex", areaIndex, "Exposure area index should be positive.");
            }

            // Index 1 keeps the position name unchanged. Higher indices add "_" and the index, so
            // "Pos" and 3 give "Pos_3".
            return areaIndex > 1
                       ? string.Format(@"{0}_{1}", positionName, areaIndex)
                       : positionName;
        }
    }
}
