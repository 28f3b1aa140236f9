/*
 * Wraps a COM memento object that raises IMementoEvents. Find looks up an item by name, and Name
 * does the reverse lookup from an item to its name. Clone returns a separate Memento. Strings
 * cross the boundary as BSTRs and items cross as COM interface pointers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [TypeLibType(2)]
    [Guid("A7F94117-D885-4DDD-AC9E-DF4CE8F04CFB")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IMementoEvents))]
    public class AlexMementoClass : 
        IAlexMemento,
        AlexMemento,
        IMementoEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(2)]
        public virtual extern IMementoItem Find([In, MarshalAs(UnmanagedType.BStr)] string Name);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(3)]
        public virtual extern string Name([In, MarshalAs(UnmanagedType.Interface)] IMementoItem pIItem);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(4)]
        public virtual extern Memento Clone();
    }
}
