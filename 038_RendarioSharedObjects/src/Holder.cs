/*
 * Lists specimen holder kinds, with None as the zero default.
 */
namespace Rendario.SharedObjects
{
    public enum Holder
    {
        None,
        SingleTilt,
        DoubleTilt,
        Unspecified,
        DualAxis,
        Polara,
        RotationAxis,
        Cryo,
    }
}
