/*
 * Binds a COM full-frame settings object to a CLR class whose two methods, pinned to dispatch IDs
 * 4 and 5, read and write the frame resolution as width, height and depth.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [ComSourceInterfaces("Rendario.XT.Instrument.gen.IFullFrameSettingsEvents\0\0")]
    [Guid("5018E224-9CEB-474E-803A-F25AF04F9AE2")]
    [ClassInterface(ClassInterfaceType.None)]
    public class FullFrameSettingsClass : IFullFrameSettings, FullFrameSettings, IFullFrameSettingsEvents_Event
    {
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void GetResolution(out int Width, out int Height, out int Depth);
        /// <summary>
        /// Takes the same three integers that GetResolution returns, in the same order, passed in
        /// only.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetResolution([In] int Width, [In] int Height, [In] int Depth);
    }

}
