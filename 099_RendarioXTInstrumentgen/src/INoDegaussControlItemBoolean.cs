/*
 * Extends the boolean control item with SetTargetValueNoDegauss beside SetTargetValue. Both
 * setters take an optional call type that defaults to enum value 0.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;

namespace Rendario.XT.Instrument.gen
{
    /// <summary>
    /// TypeLibType(4160) marks the interface as dual and dispatchable, so late-bound callers reach
    /// members by DispId.
    /// </summary>
    [ComImport]
    [Guid("776B89D3-B1C4-49DD-81A7-E7FDCC0B2B65")]
    [TypeLibType(4160)]
    [DefaultMember("Value")]
    public interface INoDegaussControlItemBoolean : IControlItemBoolean
    {
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetTargetValue([In] bool TargetValue, [In] enCallType CallType = 0);

        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetTargetValueNoDegauss([In] bool Value, [In] enCallType enCallType = 0);
    }
}
