/*
 * A creatable COM coclass (FCanCreate) that holds a list of point records. Each record carries a
 * point number, a CAD x/y pair and a stage x/y pair. Reads return all five values through out
 * parameters, and writes take them as inputs. Fixed dispatch IDs tie each method to the native
 * type library. Count is a read-only property forwarded to native code like the methods.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen {
    [ComImportAttribute()]
    [GuidAttribute("05983530-DF77-4676-9952-DAD4A48F3484")]
    [ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.ICADPositionsEvents\0\0")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    public partial class CADPositionsClass : ICADPositions, CADPositions, ICADPositionsEvents_Event {
        
        /// <summary>
        /// Looks up a record by its Index position, while RemovePoint is keyed by pointnumber. The
        /// two keys are different, so the pointnumber out value is what must be passed to
        /// RemovePoint.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        public virtual extern void GetPoint([InAttribute()] int Index, out int pointnumber, out double cadX, out double cadY, out double stageX, out double stageY);
        
        /// <summary>
        /// Takes the same five values, in the same order, that GetPoint returns, so a record read
        /// out can be re-added unchanged.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        public virtual extern void AddPoint([InAttribute()] int pointnumber, [InAttribute()] double cadX, [InAttribute()] double cadY, [InAttribute()] double stageX, [InAttribute()] double stageY);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        public virtual extern void RemovePoint([InAttribute()] int pointnumber);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        public virtual extern void Clear();
        /// <summary>
        /// This getter has no setter, so the count changes only through AddPoint, RemovePoint and
        /// Clear.
        /// </summary>
        public virtual extern int Count { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
