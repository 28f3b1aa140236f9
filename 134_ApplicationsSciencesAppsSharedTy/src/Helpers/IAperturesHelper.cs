/*
 * Chooses default aperture sets, picking the C2 aperture by smallest, largest or requested
 * diameter, and reports whether a C2 aperture exists.
 */
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.Types.Helpers
{
    public interface IAperturesHelper
    {
        Apertures GetDefaultAperturesWithSmallestC2();
        Apertures GetDefaultAperturesWithLargestC2();
        Apertures GetDefaultApertures(int desiredC2Diameter);
        bool IsC2ApertureAvailable();
    }
}
