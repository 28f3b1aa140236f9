/*
 * Declares the integer control item in full: a read-write Value, a read-only TargetValue, an
 * IsControllable flag, logical and physical limits, and the setters SetTargetValue and
 * SetTargetValueNoDegauss. Its DispIds, 0 through 5 and 100, differ from those of the float
 * variant, so each interface's IDs must be kept separately.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("DE48545B-FE9B-4755-A213-B74559C6F957")]
    [TypeLibType(4160)]
    [DefaultMember("Value")]
    public interface INoDegaussControlItemInteger : IControlItemInteger
    {
        /// <summary>
        /// DispId 0 is the IDispatch default member, which matches DefaultMember("Value"), so
        /// late-bound access to the object itself reads or writes this property.
        /// </summary>
        [DispId(0)]
        int Value
        {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Read-only here; changes go through SetTargetValue, SetTargetValueNoDegauss or the Value
        /// setter.
        /// </summary>
        [DispId(1)]
        int TargetValue
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetTargetValue([In] int Value, [In] enCallType enCallType = 0);

        [DispId(3)]
        bool IsControllable
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetLogicalLimits(out int Minimum, out int Maximum);

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPhysicalLimits(out int Minimum, out int Maximum);

        /// <summary>
        /// Takes the same arguments as SetTargetValue but is bound at DispId 100.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetTargetValueNoDegauss([In] int Value, [In] enCallType enCallType = 0);
    }
}
