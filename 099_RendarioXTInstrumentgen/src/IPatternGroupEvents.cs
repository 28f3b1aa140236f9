/*
 * Declares the event interface for groups, which adds an error notification to the shape events it
 * inherits.
 */
namespace Rendario.XT.Instrument.gen {
    using System.Runtime.InteropServices;
    
    [ComImport()]
    [Guid("54D7073A-761D-493E-824E-2040B0A952CB")]
    [TypeLibType(((short)(4352)))]
    public interface IPatternGroupEvents : IPatternShapeEvents {
        
        /// <summary>
        /// MarshalAs(Error) carries the int as an HRESULT, so the handler receives the raw failure
        /// code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnError([In()] [MarshalAs(UnmanagedType.Error)] int Error);
    }
}
