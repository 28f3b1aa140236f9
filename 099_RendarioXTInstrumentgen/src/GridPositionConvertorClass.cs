/*
 * Binds a COM convertor with one method that turns a ConvertGridPositionParameters value into
 * Coordinates; the parameter is spelled @params because params is a C# keyword.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComSourceInterfaces("Rendario.XT.Instrument.gen.IGridPositionConvertorEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("D38F3C4A-7FCE-41F4-9741-2FAD9B9FB6DA")]
    [ComImport]
    public class GridPositionConvertorClass : IGridPositionConvertor, GridPositionConvertor, IGridPositionConvertorEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern Coordinates ConvertGridPosition([In] ConvertGridPositionParameters @params);
    }
}
