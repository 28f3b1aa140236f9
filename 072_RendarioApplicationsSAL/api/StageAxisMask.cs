// Enumeration of the microscope access layer that no part holds; its members are the ones its callers use.
// The short and long names of one axis (R and Rotation, T, AT, Alpha and AlphaTilt, B, BT, Beta and BetaTilt)
// are one bit, as StageAxisHelper sets the long names and PositionHelper reads the short ones.
namespace Rendario.Applications.SAL
{
    [System.Flags]
    public enum StageAxisMask
    {
        None = 0,
        X = 1,
        Y = 2,
        Z = 4,
        T = 8,
        Tilt = T,
        AT = T,
        AtBit = T,
        Alpha = T,
        AlphaTilt = T,
        R = 16,
        Rotation = R,
        CameraXY = 32,
        B = 64,
        BT = B,
        Beta = B,
        BetaTilt = B,
        All = X | Y | Z | T | R | B
    }
}
