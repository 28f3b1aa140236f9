// Added: the tilt step of a tilt scheme, which the holder calibration check names: the step between the first two angles of
// its first branch, as the holder predictions take it.
using System;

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
        }
    }
}
