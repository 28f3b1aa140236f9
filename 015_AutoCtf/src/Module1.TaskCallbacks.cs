/*
 * Unsafe helpers that let native task objects and managed code share callback records, event
 * handlers, images and detector data through raw pointers. Most methods either return their
 * pointer argument unchanged, copy one 4- or 8-byte word from one slot into another, or read the
 * first 8 bytes of a native object as a typed pointer. Callback records are run by passing them,
 * with a pointer or a dereferenced value, to gfb, gez, gex, gnf, gnb or gmx. Managed event
 * handlers sit in 8-byte slots that hold a GCHandle stored as a long. A slot must be allocated
 * before any handler is set or read in it, and it must be freed exactly once. The Delete helpers
 * release native memory only when their flag or bit asks for it.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Rendario.Common.Quantities;
using Rendario.AutoStar.Tasks.Unmanaged;
using Rendario.AutoStar.Tasks.Unmanaged.NativeLayouts10;
using Rendario.AutoStar.Tasks.Unmanaged.NativeLayouts11;
using Rendario.AutoStar.Tasks.AutoCtf;
using Rendario.AutoStar.Tasks.AutoCtf.NativeLayouts2;
using Rendario.AutoStar.Tasks.AutoCtf.NativeLayouts5;
using Rendario.AutoStar.Tasks.AutoCtf.NativeLayouts7;
using Rendario.AutoStar.Infra.Imaging;
using NativeRuntime;
using msclr;

internal partial class Module1
{
    /// <summary>
    /// Native sized deallocation: frees p0, where p1 is the byte size the block was allocated with.
    /// The helpers below pass either 16 or 88.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    internal unsafe static extern void delete(void* p0, ulong p1);

    /// <summary>
    /// An identity helper that returns the same address it was given. The many Pass* methods below
    /// follow this same pattern for their own pointer types.
    /// </summary>
    internal unsafe static HeapAllocation* PassHa(HeapAllocation* _Val)
    {
        return _Val;
    }

    internal unsafe static void NoOpAssignRm(RawMemory* _Left, RawMemory* _Right)
    {
    }

    /// <summary>
    /// Reads the first 8 bytes of h as an IFactory pointer. h must point at readable memory whose
    /// first word holds that pointer.
    /// </summary>
    internal unsafe static Rendario.AutoStar.Tasks.AutoCtf.Unmanaged.IFactory* GetFactoryFromAji(aji* h)
    {
        return *(Rendario.AutoStar.Tasks.AutoCtf.Unmanaged.IFactory**)h;
    }

    /// <summary>
    /// Reinterprets the pointer without reading or converting any memory; only the static type
    /// changes.
    /// </summary>
    internal unsafe static jw* CastToJw(jv* h)
    {
        return (jw*)h;
    }

    /// <summary>
    /// Copies only the first 4 bytes of _Right into h, leaving any later bytes of h as they were.
    /// It returns h so that assignments can chain.
    /// </summary>
    internal unsafe static jw* AssignJw2(jw* h, jw* _Right)
    {
        *(int*)h = *(int*)_Right;

        return h;
    }

    internal unsafe static double* PassDoublePointer(double* _Arg)
    {
        return _Arg;
    }

    internal unsafe static OpaqueRecord11* PassTaskStateCallback(OpaqueRecord11* _Arg)
    {
        return _Arg;
    }

    internal unsafe static OpaqueRecord10* PassDoubleCallback(OpaqueRecord10* _Arg)
    {
        return _Arg;
    }

    internal unsafe static OpaqueRecord12* PassHandleCallback(OpaqueRecord12* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// A scalar deleting destructor with nothing to tear down. It frees 16 bytes only when _Dealloc
    /// is true; when it is false the memory is left allocated.
    /// </summary>
    internal unsafe static void DeleteAkh(akh* h, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            // operator delete for scalar deleting destructor
            delete((void*)h, 16ul);
        }
    }

    /// <summary>
    /// Follows the same rule as DeleteAkh: it frees 16 bytes only when _Dealloc is true.
    /// </summary>
    internal unsafe static void DeleteAki(aki* h, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            // operator delete for scalar deleting destructor
            delete((void*)h, 16ul);
        }
    }

    /// <summary>
    /// Follows the same rule as DeleteAkh: it frees 16 bytes only when _Dealloc is true.
    /// </summary>
    internal unsafe static void DeleteAkj(akj* h, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            // operator delete for scalar deleting destructor
            delete((void*)h, 16ul);
        }
    }

    internal unsafe static WideStringBase* CastToWs(jw* h)
    {
        return (WideStringBase*)h;
    }

    /// <summary>
    /// Returns true for any argument, including null, and reads no field of the record. The two
    /// validity checks that follow behave the same way.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsTaskStateCallbackValid(OpaqueRecord11* _Arg)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsDoubleCallbackValid(OpaqueRecord10* _Arg)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsHandleCallbackValid(OpaqueRecord12* _Arg)
    {
        return true;
    }

    internal unsafe static OpaqueRecord12* PassHandleCallbackValue(OpaqueRecord12* _Val)
    {
        return _Val;
    }

    internal unsafe static ContainerPair* PassHt(ContainerPair* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Forwards the record and the container pointer to gfb unchanged. AssignHandleCallback makes
    /// the identical call.
    /// </summary>
    internal unsafe static void InvokeHandleCallback(OpaqueRecord12* _Func, ContainerPair* h)
    {
        gfb(_Func, h);
    }

    internal unsafe static OpaqueRecord12* PassHandleCallbackRef(OpaqueRecord12* _Arg)
    {
        return _Arg;
    }

    internal unsafe static OpaqueRecord10* PassDoubleCallbackValue(OpaqueRecord10* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Dereferences h before the call, so gez receives a copy of the double; h must not be null.
    /// </summary>
    internal unsafe static void InvokeDoubleCallback(OpaqueRecord10* _Func, double* h)
    {
        gez(_Func, *h);
    }

    internal unsafe static OpaqueRecord10* PassDoubleCallbackRef(OpaqueRecord10* _Arg)
    {
        return _Arg;
    }

    internal unsafe static OpaqueRecord11* PassTaskStateCallbackValue(OpaqueRecord11* _Val)
    {
        return _Val;
    }

    internal unsafe static TaskState* PassTaskState(TaskState* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Passes the TaskState by value, read from h at the moment of the call. Any later change to *h
    /// does not reach gex.
    /// </summary>
    internal unsafe static void InvokeTaskStateCallback(OpaqueRecord11* _Func, TaskState* h)
    {
        gex(_Func, *h);
    }

    internal unsafe static OpaqueRecord11* PassTaskStateCallbackRef(OpaqueRecord11* _Arg)
    {
        return _Arg;
    }

    internal unsafe static ajz* PassAjz(ajz* h)
    {
        return h;
    }

    internal unsafe static ajy* PassAjy(ajy* h)
    {
        return h;
    }

    internal unsafe static ajx* PassAjx(ajx* h)
    {
        return h;
    }

    /// <summary>
    /// Copies one 8-byte word from A_0 into h and returns h, after which both records hold the same
    /// word. Nothing beyond the first 8 bytes is copied.
    /// </summary>
    [SpecialName]
    internal unsafe static OpaqueRecord13* CopyAix(OpaqueRecord13* h, OpaqueRecord13* A_0)
    {
        *(long*)h = *(long*)A_0;

        return h;
    }

    /// <summary>
    /// Performs the same 8-byte word copy as CopyAix.
    /// </summary>
    [SpecialName]
    internal unsafe static OpaqueRecord12* CopyHandleCallback(OpaqueRecord12* h, OpaqueRecord12* A_0)
    {
        *(long*)h = *(long*)A_0;

        return h;
    }

    [SpecialName]
    internal unsafe static OpaqueRecord10* CopyDoubleCallback(OpaqueRecord10* h, OpaqueRecord10* A_0)
    {
        *(long*)h = *(long*)A_0;

        return h;
    }

    [SpecialName]
    internal unsafe static OpaqueRecord11* CopyTaskStateCallback(OpaqueRecord11* h, OpaqueRecord11* A_0)
    {
        *(long*)h = *(long*)A_0;

        return h;
    }

    /// <summary>
    /// Despite the assign name, it invokes the record through gfb exactly as InvokeHandleCallback
    /// does and does not store _Arg1.
    /// </summary>
    internal unsafe static void AssignHandleCallback(OpaqueRecord12* _Obj, ContainerPair* _Arg1)
    {
        gfb(_Obj, _Arg1);
    }

    internal unsafe static OpaqueRecord12* PassHandleCallbackTarget(OpaqueRecord12* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Invokes the record through gez with the dereferenced double, the same as
    /// InvokeDoubleCallback.
    /// </summary>
    internal unsafe static void AssignDoubleCallback(OpaqueRecord10* _Obj, double* _Arg1)
    {
        gez(_Obj, *_Arg1);
    }

    internal unsafe static OpaqueRecord10* PassDoubleCallbackTarget(OpaqueRecord10* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Invokes the record through gex with the TaskState copied out of _Arg1, the same as
    /// InvokeTaskStateCallback.
    /// </summary>
    internal unsafe static void AssignTaskStateCallback(OpaqueRecord11* _Obj, TaskState* _Arg1)
    {
        gex(_Obj, *_Arg1);
    }

    internal unsafe static OpaqueRecord11* PassTaskStateCallbackTarget(OpaqueRecord11* _Arg)
    {
        return _Arg;
    }

    internal static ulong PassLength(ulong _Len)
    {
        return _Len;
    }

    /// <summary>
    /// Placement delete counterpart that frees nothing, because PlacementNew never allocated the
    /// storage.
    /// </summary>
    internal unsafe static void delete(void* A_0, void* A_1, e.__clr_placement_new_t A_2)
    {
    }

    /// <summary>
    /// Placement new: it allocates nothing and returns _Where, so construction happens in storage
    /// the caller already has. The size argument is ignored.
    /// </summary>
    internal unsafe static void* PlacementNew(ulong __unnamed000, void* _Where, e.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    /// <summary>
    /// Registers gmi with _atexit_m as an exit routine.
    /// </summary>
    internal unsafe static void RegisterAtexit()
    {
        _atexit_m((delegate*<void>)(&gmi));
    }

    /// <summary>
    /// Reinterprets h as its raw_image_base view and hands it to gml.
    /// </summary>
    internal unsafe static void DisposeRawImage(Rendario.Imaging.raw_image* h)
    {
        gml((Rendario.Imaging.raw_image_base*)h);
    }

    /// <summary>
    /// Fills h from img through erk, passing both as their base types. It returns h so the result
    /// can be used as the built value.
    /// </summary>
    internal unsafe static Rendario.Imaging.const_raw_image* CopyRawImage(Rendario.Imaging.const_raw_image* h, Rendario.Imaging.raw_image* img)
    {
        erk((Rendario.Imaging.const_raw_image_base*)h, (Rendario.Imaging.raw_image_base*)img);
        return h;
    }

    internal unsafe static void DisposeConstRawImage(Rendario.Imaging.const_raw_image* h)
    {
        eri((Rendario.Imaging.const_raw_image_base*)h);
    }

    internal unsafe static Rendario.Common.Metadata.AnalyticalDetectorQuantified ToAnalyticalDetectorQuantified(Rendario.Tem.Omp.Types.AnalyticalDetector* A_0)
    {
        return new Rendario.Common.Metadata.AnalyticalDetectorQuantified();
    }

    internal unsafe static Rendario.Common.Metadata.ScanningDetectorQuantified ToScanningDetectorQuantified(Rendario.Tem.Omp.Types.ScanningDetector* A_0)
    {
        return new Rendario.Common.Metadata.ScanningDetectorQuantified();
    }

    /// <summary>
    /// The conversion is done entirely by gpe; the pointer is passed through untouched.
    /// </summary>
    internal unsafe static Rendario.Common.Metadata.Interfaces.IDetectorCollection ToDetectorCollection(jl* @unmanaged)
    {
        return gpe(@unmanaged);
    }

    /// <summary>
    /// Stores the handler pointer in the first 8 bytes of h and returns h. Nothing here takes
    /// ownership of _This, so it must outlive the record.
    /// </summary>
    internal unsafe static OpaqueRecord5* InitDefocusEventHandlerAlu(OpaqueRecord5* h, DefocusAstigmatismCorrectionTaskEventHandler* _This)
    {
        *(DefocusAstigmatismCorrectionTaskEventHandler**)h = _This;

        return h;
    }

    /// <summary>
    /// Reinterprets h as amc and hands it to gon, which is the same call DisposeAmc makes directly.
    /// </summary>
    internal unsafe static void DisposeAlv(alv* h)
    {
        gon((amc*)h);
    }

    internal unsafe static OpaqueRecord2* InitDefocusEventHandlerAlw(OpaqueRecord2* h, DefocusAstigmatismCorrectionTaskEventHandler* _This)
    {
        *(DefocusAstigmatismCorrectionTaskEventHandler**)h = _This;

        return h;
    }

    /// <summary>
    /// Reinterprets h as amb and hands it to gok, matching DisposeAmb.
    /// </summary>
    internal unsafe static void DisposeAlx(alx* h)
    {
        gok((amb*)h);
    }

    internal unsafe static OpaqueRecord7* InitDefocusEventHandlerAly(OpaqueRecord7* h, DefocusAstigmatismCorrectionTaskEventHandler* _This)
    {
        *(DefocusAstigmatismCorrectionTaskEventHandler**)h = _This;

        return h;
    }

    /// <summary>
    /// Reinterprets h as ama and hands it to goh, matching DisposeAma.
    /// </summary>
    internal unsafe static void DisposeAlz(alz* h)
    {
        goh((ama*)h);
    }

    internal unsafe static void DisposeAma(ama* h)
    {
        goh(h);
    }

    internal unsafe static void DisposeAmb(amb* h)
    {
        gok(h);
    }

    internal unsafe static void DisposeAmc(amc* h)
    {
        gon(h);
    }

    /// <summary>
    /// Turns the long in the slot back into a GCHandle and returns its target cast to the handler
    /// type. A null target comes back as null. If the slot holds 0, FromIntPtr throws
    /// InvalidOperationException.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static DefocusAstigmatismCorrectionTaskThonRingMaskImageEventHandler GetThonRingMaskHandler(HandleG* h)
    {
        return (DefocusAstigmatismCorrectionTaskThonRingMaskImageEventHandler)GCHandle.FromIntPtr(new IntPtr(*(long*)h)).Target;
    }

    /// <summary>
    /// Performs the same read as GetThonRingMaskHandler.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static DefocusAstigmatismCorrectionTaskThonRingMaskImageEventHandler GetThonRingMaskHandlerValue(HandleG* h)
    {
        return (DefocusAstigmatismCorrectionTaskThonRingMaskImageEventHandler)GCHandle.FromIntPtr(new IntPtr(*(long*)h)).Target;
    }

    /// <summary>
    /// Changes the target inside the existing handle, so the long stored in the slot stays the
    /// same. A slot filled by CopyThonRingMaskHandle has its own handle and keeps its old target.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static HandleG* SetThonRingMaskHandler(HandleG* h, DefocusAstigmatismCorrectionTaskThonRingMaskImageEventHandler t)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)h));
        handle.Target = t;

        return h;
    }

    /// <summary>
    /// Allocates a fresh normal GCHandle to r's target instead of copying the long, so each slot
    /// owns one handle that must be freed separately. For example, after this copy, setting a new
    /// handler in h leaves r's target unchanged.
    /// </summary>
    [SpecialName]
    internal unsafe static HandleG* CopyThonRingMaskHandle(HandleG* h, HandleG* r)
    {
        *(long*)h = GCHandle.ToIntPtr(GCHandle.Alloc(GCHandle.FromIntPtr(new IntPtr(*(long*)r)).Target)).ToInt64();

        return h;
    }

    /// <summary>
    /// Gives the slot a new handle whose target is null, so Get returns null until Set stores a
    /// handler. Whatever h held before is overwritten without being read.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static HandleG* AllocThonRingMaskHandle(HandleG* h)
    {
        *(long*)h = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();

        return h;
    }

    /// <summary>
    /// Works the same way as GetThonRingMaskHandler, for the acquired-image handler slot.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static DefocusAstigmatismCorrectionTaskAcquiredImageEventHandler GetAcquiredImageHandler(HandleH* h)
    {
        return (DefocusAstigmatismCorrectionTaskAcquiredImageEventHandler)GCHandle.FromIntPtr(new IntPtr(*(long*)h)).Target;
    }

    [SecuritySafeCritical]
    internal unsafe static DefocusAstigmatismCorrectionTaskAcquiredImageEventHandler GetAcquiredImageHandlerValue(HandleH* h)
    {
        return (DefocusAstigmatismCorrectionTaskAcquiredImageEventHandler)GCHandle.FromIntPtr(new IntPtr(*(long*)h)).Target;
    }

    /// <summary>
    /// Swaps the target of the existing handle in place; the slot's long value does not change.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static HandleH* SetAcquiredImageHandler(HandleH* h, DefocusAstigmatismCorrectionTaskAcquiredImageEventHandler t)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)h));
        handle.Target = t;

        return h;
    }

    /// <summary>
    /// Allocates a new handle to the same target, so h and r must each be freed on their own.
    /// </summary>
    [SpecialName]
    internal unsafe static HandleH* CopyAcquiredImageHandle(HandleH* h, HandleH* r)
    {
        *(long*)h = GCHandle.ToIntPtr(GCHandle.Alloc(GCHandle.FromIntPtr(new IntPtr(*(long*)r)).Target)).ToInt64();

        return h;
    }

    /// <summary>
    /// Starts the slot with a new handle whose target is null.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static HandleH* AllocAcquiredImageHandle(HandleH* h)
    {
        *(long*)h = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();

        return h;
    }

    /// <summary>
    /// Works the same way as GetThonRingMaskHandler, for the result handler slot.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static DefocusAstigmatismCorrectionTaskResultEventHandler GetResultHandler(HandleI* h)
    {
        return (DefocusAstigmatismCorrectionTaskResultEventHandler)GCHandle.FromIntPtr(new IntPtr(*(long*)h)).Target;
    }

    [SecuritySafeCritical]
    internal unsafe static DefocusAstigmatismCorrectionTaskResultEventHandler GetResultHandlerValue(HandleI* h)
    {
        return (DefocusAstigmatismCorrectionTaskResultEventHandler)GCHandle.FromIntPtr(new IntPtr(*(long*)h)).Target;
    }

    /// <summary>
    /// Replaces the target in place, so copies made earlier keep their own targets.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static HandleI* SetResultHandler(HandleI* h, DefocusAstigmatismCorrectionTaskResultEventHandler t)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)h));
        handle.Target = t;

        return h;
    }

    /// <summary>
    /// Allocates a separate handle for h that points at r's current target.
    /// </summary>
    [SpecialName]
    internal unsafe static HandleI* CopyResultHandle(HandleI* h, HandleI* r)
    {
        *(long*)h = GCHandle.ToIntPtr(GCHandle.Alloc(GCHandle.FromIntPtr(new IntPtr(*(long*)r)).Target)).ToInt64();

        return h;
    }

    /// <summary>
    /// Starts the slot with a new handle whose target is null.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static HandleI* AllocResultHandle(HandleI* h)
    {
        *(long*)h = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();

        return h;
    }

    /// <summary>
    /// Returns true when the first 8 bytes of the buffer are non-zero. GetMicroscopeImageFromJx
    /// reads that same word as the image pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasValue(ImageBuffer* h)
    {
        return *(long*)h != 0L;
    }

    /// <summary>
    /// Reads the interface pointer stored at the start of h. No reference count is changed here.
    /// </summary>
    internal unsafe static RawImageLib.IWriteAccessor* GetWriteAccessor(ATL.ku* h)
    {
        return *(RawImageLib.IWriteAccessor**)h;
    }

    /// <summary>
    /// Sets the stored pointer to 0 without releasing whatever it held, leaving an empty holder.
    /// </summary>
    internal unsafe static ATL.jc* ClearAtlJc(ATL.jc* h)
    {
        *(long*)h = 0L;
        return h;
    }

    /// <summary>
    /// Returns the holder itself as the address of its IRawImage2 pointer, so a callee can write a
    /// pointer into it.
    /// </summary>
    internal unsafe static RawImageLib.IRawImage2** CastToRawImage2(ATL.kw* h)
    {
        return (RawImageLib.IRawImage2**)h;
    }

    internal unsafe static Rendario.Tem.Omp.Capabilities.IMicroscopeImage* GetMicroscopeImage(pu* h)
    {
        return *(Rendario.Tem.Omp.Capabilities.IMicroscopeImage**)h;
    }

    internal unsafe static ATL.kw* ClearAtlKw(ATL.kw* h)
    {
        *(long*)h = 0L;
        return h;
    }

    /// <summary>
    /// Delegates the whole conversion to gpy; GetNullableInt and GetNullablePoint delegate to gpz
    /// and gqa in the same way.
    /// </summary>
    internal unsafe static string GetString(hu* @unmanaged)
    {
        return gpy(@unmanaged);
    }

    internal unsafe static int? GetNullableInt(nf* @unmanaged)
    {
        return gpz(@unmanaged);
    }

    internal unsafe static Point<Quantity>? GetNullablePoint(ms* @unmanaged)
    {
        return gqa(@unmanaged);
    }

    internal unsafe static Rendario.Tem.Omp.Capabilities.IMicroscopeImage* GetMicroscopeImageFromJx(ImageBuffer* h)
    {
        return *(Rendario.Tem.Omp.Capabilities.IMicroscopeImage**)h;
    }

    internal unsafe static alz* PassAlz(alz* _Arg)
    {
        return _Arg;
    }

    internal unsafe static alx* PassAlx(alx* _Arg)
    {
        return _Arg;
    }

    internal unsafe static alv* PassAlv(alv* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns the first word of h as the ry pointer.
    /// </summary>
    internal unsafe static ry* GetDetectorPointer(jl* h)
    {
        return *(ry**)h;
    }

    /// <summary>
    /// Reads the detector pointer stored at pUnmanaged and converts it with eno only when it is
    /// non-null. An empty holder yields null without any call.
    /// </summary>
    internal unsafe static Rendario.Common.Metadata.DetectorQuantified GetDetectorQuantified(ry* pUnmanaged)
    {
        if (*(Rendario.Tem.Omp.Types.Detector**)pUnmanaged != null)
        {
            return eno(*(Rendario.Tem.Omp.Types.Detector**)pUnmanaged);
        }

        return null;
    }

    internal unsafe static OpaqueRecord5* PassAlu(OpaqueRecord5* _Arg)
    {
        return _Arg;
    }

    internal unsafe static OpaqueRecord2* PassAlw(OpaqueRecord2* _Arg)
    {
        return _Arg;
    }

    internal unsafe static OpaqueRecord7* PassAly(OpaqueRecord7* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Frees 16 bytes only when _Dealloc is true, as in DeleteAkh.
    /// </summary>
    internal unsafe static void DeleteAmv(amv* h, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            // operator delete for scalar deleting destructor
            delete((void*)h, 16ul);
        }
    }

    /// <summary>
    /// Frees 16 bytes only when _Dealloc is true.
    /// </summary>
    internal unsafe static void DeleteAmw(amw* h, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            // operator delete for scalar deleting destructor
            delete((void*)h, 16ul);
        }
    }

    /// <summary>
    /// Frees 16 bytes only when _Dealloc is true.
    /// </summary>
    internal unsafe static void DeleteAmx(amx* h, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            // operator delete for scalar deleting destructor
            delete((void*)h, 16ul);
        }
    }

    /// <summary>
    /// A holder counts as having a detector when its first 8 bytes are non-zero. That is the same
    /// word GetDetectorFromRy returns.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasDetector(ry* h)
    {
        return *(long*)h != 0L;
    }

    internal unsafe static Rendario.Tem.Omp.Types.Detector* GetDetectorFromVs(vs* h)
    {
        return *(Rendario.Tem.Omp.Types.Detector**)h;
    }

    internal static int PassInt(int value)
    {
        return value;
    }

    internal unsafe static Rendario.Tem.Omp.Types.Detector* GetDetectorFromRy(ry* h)
    {
        return *(Rendario.Tem.Omp.Types.Detector**)h;
    }

    /// <summary>
    /// Returns true for any argument and reads nothing.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsAluValid(OpaqueRecord5* _Arg)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsAlwValid(OpaqueRecord2* _Arg)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsAlyValid(OpaqueRecord7* _Arg)
    {
        return true;
    }

    internal unsafe static OpaqueRecord7* PassAlyValue(OpaqueRecord7* _Val)
    {
        return _Val;
    }

    internal unsafe static DynamicImage* PassDynamicImage(DynamicImage* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Forwards the record and the image pointer to gnf; AssignAly makes the identical call.
    /// </summary>
    internal unsafe static void InvokeAlyWithImage(OpaqueRecord7* _Func, DynamicImage* h)
    {
        gnf(_Func, h);
    }

    internal unsafe static OpaqueRecord7* PassAlyRef(OpaqueRecord7* _Arg)
    {
        return _Arg;
    }

    internal unsafe static OpaqueRecord2* PassAlwValue(OpaqueRecord2* _Val)
    {
        return _Val;
    }

    internal unsafe static ImageBuffer* PassJx(ImageBuffer* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Forwards to gnb; AssignAlw makes the identical call.
    /// </summary>
    internal unsafe static void InvokeAlwWithJx(OpaqueRecord2* _Func, ImageBuffer* h)
    {
        gnb(_Func, h);
    }

    internal unsafe static OpaqueRecord2* PassAlwRef(OpaqueRecord2* _Arg)
    {
        return _Arg;
    }

    internal unsafe static OpaqueRecord5* PassAluValue(OpaqueRecord5* _Val)
    {
        return _Val;
    }

    internal unsafe static Rendario.AutoStar.Tasks.AutoCtf.Unmanaged.DefocusAstigmatismTaskResult* PassDefocusResult(Rendario.AutoStar.Tasks.AutoCtf.Unmanaged.DefocusAstigmatismTaskResult* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Forwards the record and the result pointer to gmx; AssignAlu makes the identical call.
    /// </summary>
    internal unsafe static void InvokeAluWithResult(OpaqueRecord5* _Func, Rendario.AutoStar.Tasks.AutoCtf.Unmanaged.DefocusAstigmatismTaskResult* h)
    {
        gmx(_Func, h);
    }

    internal unsafe static OpaqueRecord5* PassAluRef(OpaqueRecord5* _Arg)
    {
        return _Arg;
    }

    internal unsafe static amu* PassAmu(amu* h)
    {
        return h;
    }

    internal unsafe static amt* PassAmt(amt* h)
    {
        return h;
    }

    internal unsafe static ams* PassAms(ams* h)
    {
        return h;
    }

    /// <summary>
    /// Copies the one 8-byte word that an InitDefocusEventHandler method set to the handler
    /// pointer, so both records then point at the same handler.
    /// </summary>
    [SpecialName]
    internal unsafe static OpaqueRecord7* CopyAlyHandle(OpaqueRecord7* h, OpaqueRecord7* A_0)
    {
        *(long*)h = *(long*)A_0;

        return h;
    }

    [SpecialName]
    internal unsafe static OpaqueRecord2* CopyAlwHandle(OpaqueRecord2* h, OpaqueRecord2* A_0)
    {
        *(long*)h = *(long*)A_0;

        return h;
    }

    [SpecialName]
    internal unsafe static OpaqueRecord5* CopyAluHandle(OpaqueRecord5* h, OpaqueRecord5* A_0)
    {
        *(long*)h = *(long*)A_0;

        return h;
    }

    /// <summary>
    /// Invokes the record through gnf instead of storing _Arg1.
    /// </summary>
    internal unsafe static void AssignAly(OpaqueRecord7* _Obj, DynamicImage* _Arg1)
    {
        gnf(_Obj, _Arg1);
    }

    internal unsafe static OpaqueRecord7* PassAlyAgain(OpaqueRecord7* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Invokes the record through gnb instead of storing _Arg1.
    /// </summary>
    internal unsafe static void AssignAlw(OpaqueRecord2* _Obj, ImageBuffer* _Arg1)
    {
        gnb(_Obj, _Arg1);
    }

    internal unsafe static OpaqueRecord2* PassAlwTarget(OpaqueRecord2* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Invokes the record through gmx instead of storing _Arg1.
    /// </summary>
    internal unsafe static void AssignAlu(OpaqueRecord5* _Obj, Rendario.AutoStar.Tasks.AutoCtf.Unmanaged.DefocusAstigmatismTaskResult* _Arg1)
    {
        gmx(_Obj, _Arg1);
    }

    internal unsafe static OpaqueRecord5* PassAluTarget(OpaqueRecord5* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Placement delete counterpart that frees nothing.
    /// </summary>
    internal unsafe static void delete(void* A_0, void* A_1, i.__clr_placement_new_t A_2)
    {
    }

    /// <summary>
    /// Returns _Where unchanged; no memory is allocated.
    /// </summary>
    internal unsafe static void* PlacementNew(ulong __unnamed000, void* _Where, i.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    /// <summary>
    /// Registers gtv as a further exit routine through _atexit_m.
    /// </summary>
    internal unsafe static void RegisterAtexitTwo()
    {
        _atexit_m((delegate*<void>)(&gtv));
    }

    /// <summary>
    /// Returns the caller's buffer r after CloneMeasurementParameters has run on it.
    /// </summary>
    internal unsafe static Rendario.AutoStar.Tasks.AutoCtf.Unmanaged.MeasurementParameters* MeasureComaCorrection(Rendario.AutoStar.Tasks.AutoCtf.Unmanaged.IComaCorrectionTask* h, Rendario.AutoStar.Tasks.AutoCtf.Unmanaged.MeasurementParameters* r)
    {
        CloneMeasurementParameters(r);

        return r;
    }

    /// <summary>
    /// Runs gua on h first, then frees 88 bytes only when bit 0 of A_0 is set; other bits are
    /// ignored. For example, A_0 = 1 both tears down and frees, while A_0 = 0 only runs gua. It
    /// returns h in either case.
    /// </summary>
    internal unsafe static void* DeleteComaHandler(ComaCorrectionTaskEventHandler* h, uint A_0)
    {
        gua(h);
        if ((A_0 & 1u) != 0u)
        {
            // operator delete for scalar deleting destructor
            delete((void*)h, 88ul);
        }

        return (void*)h;
    }

    /// <summary>
    /// Hands out the stored task pointer and zeroes the slot, leaving the caller with the only
    /// copy. An empty slot returns null.
    /// </summary>
    internal unsafe static Rendario.AutoStar.Tasks.AutoCtf.Unmanaged.IComaCorrectionTask* ReleaseComaTask(aoi* h)
    {
        Rendario.AutoStar.Tasks.AutoCtf.Unmanaged.IComaCorrectionTask* temp = *(Rendario.AutoStar.Tasks.AutoCtf.Unmanaged.IComaCorrectionTask**)h;
        *(long*)h = 0L;
        return temp;
    }

    /// <summary>
    /// Frees the GCHandle held in the slot and then zeroes the slot. Calling it again on the zeroed
    /// slot makes FromIntPtr throw, so each slot must be freed only once.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeGcHandle(TableauHandleRef* h)
    {
        GCHandle.FromIntPtr(new IntPtr(*(long*)h)).Free();
        *(long*)h = 0L;
    }

    /// <summary>
    /// Applies the same free-then-zero rule to AcquiredHandleRef slots.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeGcHandleTwo(AcquiredHandleRef* h)
    {
        GCHandle.FromIntPtr(new IntPtr(*(long*)h)).Free();
        *(long*)h = 0L;
    }
}
