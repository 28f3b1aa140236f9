/*
 * Static helpers for interop with unmanaged structures: storing an HRESULT and throwing on
 * failure, moving raw 8-byte and 1-byte fields between pointers, rounding halves upward, packing
 * colors into integers and converting VARIANT_BOOL values.
 */
using System.Runtime.InteropServices;
using System.Windows.Media;

internal static class RenderingHelpers
{
    internal static unsafe Rendario.clr.CheckedHResult* InitCheckedHResult(Rendario.clr.CheckedHResult* result, int hr)
    {
        *(int*)result = hr;
        // The code is written into the struct before this call throws for a failure code.
        Marshal.ThrowExceptionForHR(hr);
        return result;
    }

    /// <summary>
    /// Copies the 8-byte value into target and zeroes other, so only target holds it afterward.
    /// </summary>
    internal static unsafe Rendario.clr.Internal.SafeArrayRef* MoveSafeArrayRef(Rendario.clr.Internal.SafeArrayRef* target, Rendario.clr.Internal.SafeArrayRef* other)
    {
        *(long*)target = *(long*)other;
        *(long*)other = 0L;
        return target;
    }

    internal static double Round(double value)
    {
        // Halves go upward: 2.5 gives 3, -2.5 gives -2.
        return System.Math.Floor(value + 0.5);
    }

    internal static int RoundToInt(double value)
    {
        return (int)System.Math.Floor(value + 0.5);
    }

    internal static uint ColorToRgb(Color color)
    {
        // Red is the lowest byte: R=0x11, G=0x22, B=0x33 gives 0x332211.
        uint rgb = (uint)color.B << 16 | (uint)(color.G << 8);
        return color.R | rgb;
    }

    internal static Color RgbToColor(uint color)
    {
        return Color.FromRgb((byte)color, (byte)((ushort)color >> 8), (byte)(color >> 16));
    }

    internal static bool VariantBoolToBool(short value)
    {
        return value != 0;
    }

    internal static bool FromVariantBool(short value)
    {
        return value != 0;
    }

    internal static short ToVariantBool(bool value)
    {
        int result = -1;
        // ~(-1) is 0, so true yields -1 and false yields 0.
        if (!value)
        {
            result = ~result;
        }
        return (short)result;
    }

    internal static bool ToBool(bool value)
    {
        return value;
    }

    /// <summary>
    /// Copies the flag byte, then sets other's flag to 1, the value DismissGuard writes.
    /// </summary>
    internal static unsafe Rendario.Internal.guard_base* MoveGuard(Rendario.Internal.guard_base* target, Rendario.Internal.guard_base* other)
    {
        *(byte*)target = *(byte*)other;
        *(sbyte*)other = 1;
        return target;
    }

    internal static unsafe void DismissGuard(Rendario.Internal.guard_base* guard)
    {
        *(sbyte*)guard = 1;
    }
}
