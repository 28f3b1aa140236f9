/*
 * Converts a grid position into Coordinates in a single call, taking all of its inputs in one
 * ConvertGridPositionParameters value.
 */
namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(256)]
    [Guid("7ED4593F-65D8-4913-BF70-74912003F7BA")]
    [ComImport]
    public interface IGridPositionConvertor
    {
        /// <summary>
        /// The @ lets the C# keyword params be used as the parameter name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        Coordinates ConvertGridPosition([In] ConvertGridPositionParameters @params);
    }
}
