using System;

namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// How a stage move goes: the axes moved together (XY, Z) and whether the safe path is taken.
    /// </summary>
    [Flags]
    public enum StageMovementOptions
    {
        None = 0,
        XYAxis = 1,
        ZAxis = 2,
        Safe = 4
    }
}
