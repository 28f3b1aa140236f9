// Added: the tilt step of a tilt scheme, which the holder calibration check names: the step between the first two angles of
// its first branch, as the holder predictions take it; and the number of its tilts, which the offload of a tilt image names.
using System;
using System.Linq;

namespace Applications.Tomography.Tasks.Data
{
    public static class TiltSchemeParametersExtensions
    {
        extension(ITiltSchemeParameters parameters)
        {
            public double TiltStepInRadians =>
                parameters.TiltSchemeAngles.Count > 0 && parameters.TiltSchemeAngles[0].Count > 1
                    ? Math.Abs(parameters.TiltSchemeAngles[0][1].ToRadians() - parameters.TiltSchemeAngles[0][0].ToRadians())
                    : 0;

            /// <summary>The number of tilts of the scheme, over all its branches.</summary>
            public int TotalNumberOfTilts => parameters.TiltSchemeAngles.Sum(branch => branch.Value.Count);
        }
    }
}
