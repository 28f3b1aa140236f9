/*
 * Supports native interop for the AutoCtf task in three ways. It converts readout-area and
 * image-correction enums between the microscope capability types and the AutoStar task types. It
 * wraps COM and ATL primitives: BSTRs, VARIANTs, critical sections, handles and HRESULTs. It also
 * supplies many small helpers for native containers of gas injection systems, apertures and
 * related records: address reinterpretation, identity returns, element allocation, capacity limits
 * and destruction. The allocation, byte-size, reserve and max-size helpers share one per-element
 * size and one count limit for each element type, so they must change together. Most helpers treat
 * the first four or eight bytes of a struct as its only field, and no static state is shared
 * between calls.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security.Permissions;
using System.Windows.Threading;
using Rendario.Imaging;

internal partial class Module1
{
    /// <summary>
    /// Returns null for a null pointer. Otherwise it builds a managed string from the bytes up to
    /// the first zero byte, so the pointer must reference a zero-terminated buffer.
    /// </summary>
    internal unsafe static string PtrToManagedString(sbyte* pUnmanaged)
    {
        string result;
        if (pUnmanaged != null)
        {
            result = new string(pUnmanaged);
        }
        else
        {
            result = default(string);
        }
        return result;
    }

    /// <summary>
    /// Writes hr into the first four bytes of the exception object and touches nothing else. It
    /// returns the same pointer so the call can be chained.
    /// </summary>
    internal unsafe static ATL.CAtlException* SetCAtlExceptionHResult(ATL.CAtlException* @this, int hr)
    {
        int num;
        num = hr;
        *unchecked((int*)@this) = num;
        return @this;
    }

    /// <summary>
    /// The body is empty, so calling this leaves the critical-section memory exactly as it was.
    /// </summary>
    internal unsafe static void InitCriticalSection(ATL.CComCriticalSection* @this)
    {
    }

    /// <summary>
    /// Returns 0 when EnterCriticalSectionSpin reports success with a non-zero result. Otherwise it
    /// converts the error code from GetLastError into an HRESULT and returns that instead.
    /// </summary>
    internal unsafe static int TryEnterCriticalSection(ATL.CComCriticalSection* @this)
    {
        uint num;
        int result;
        uint val_;
        num = default(uint);
        result = 0;
        if (EnterCriticalSectionSpin(unchecked((_RTL_CRITICAL_SECTION*)@this), 0u, 0u) == 0)
        {
            num = GetLastError();
            // A code that is zero or negative when read as int passes through unchanged. A
            // positive Win32 code keeps its low 16 bits and gains the failure and Win32-facility
            // high bits, so error 5 becomes 0x80070005, which is negative as an int.
            if ((int)num <= 0)
            {
                val_ = num;
            }
            else
            {
                val_ = num & 65535u | 2147942400u;
            }
            result = unchecked((int)val_);
        }
        return result;
    }

    /// <summary>
    /// Always reports 0, because DeleteCriticalSection returns nothing that could be forwarded.
    /// </summary>
    internal unsafe static int DeleteCriticalSectionHandle(ATL.CComCriticalSection* @this)
    {
        DeleteCriticalSection(unchecked((_RTL_CRITICAL_SECTION*)@this));
        return 0;
    }

    /// <summary>
    /// Reads the wrapper's first eight bytes as the BSTR pointer. A null BSTR yields null.
    /// Otherwise SysStringByteLen measures the string and SysAllocStringByteLen makes a new
    /// allocation of the same byte length, which the caller owns and frees with SysFreeString.
    /// </summary>
    internal unsafe static char* CopyBSTR(ATL.CComBSTR* @this)
    {
        ulong num;
        uint num2;
        char* result;
        num = (ulong)(*unchecked((long*)@this));
        if ((byte)(num == 0uL ? 1u : 0u) != 0)
        {
            result = null;
            return result;
        }
        if (num != 0uL)
        {
            num2 = SysStringByteLen(num);
            result = SysAllocStringByteLen(*unchecked((long*)@this), num2);
            return result;
        }
        result = SysAllocStringByteLen(0L, 0u);
        return result;
    }

    /// <summary>
    /// True only when the stored pointer is zero. An allocated but empty string still counts as
    /// non-null here.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsBSTRNull(ATL.CComBSTR* @this)
    {
        return (byte)(unchecked((*unchecked((long*)@this)) == 0L) ? 1u : 0u) != 0;
    }

    /// <summary>
    /// Frees the BSTR held in the first eight bytes. The pointer stored in the wrapper is not
    /// cleared by this call.
    /// </summary>
    internal unsafe static void FreeBSTR(ATL.CComBSTR* @this)
    {
        SysFreeString(*unchecked((long*)@this));
    }

    /// <summary>
    /// Returns VariantCopy's HRESULT without raising it, unlike CopyVariantT. VariantCopy clears
    /// its destination before copying, so the wrapper must already hold a valid VARIANT.
    /// </summary>
    internal unsafe static int CopyVariant(ATL.CComVariant* @this, tagVARIANT* pSrc)
    {
        return VariantCopy(unchecked((tagVARIANT*)@this), pSrc);
    }

    /// <summary>
    /// Only negative values count as failures, so success codes such as S_FALSE (1) return
    /// normally. Failures are passed to _com_issue_error.
    /// </summary>
    internal static void ThrowIfFailed(int hr)
    {
        if (hr < 0)
        {
            _com_issue_error(hr);
        }
    }

    /// <summary>
    /// VariantInit runs first so that VariantCopy, which clears its destination, sees an empty
    /// VARIANT rather than uninitialized memory. A failing copy is raised through _com_issue_error,
    /// as ThrowIfFailed does. On success the destination pointer is returned.
    /// </summary>
    [SpecialName]
    internal unsafe static _variant_t* CopyVariantT(_variant_t* thispointer, _variant_t* varSrc)
    {
        int num;
        VariantInit(unchecked((tagVARIANT*)thispointer));
        num = VariantCopy(unchecked((tagVARIANT*)thispointer), unchecked((tagVARIANT*)varSrc));
        if (num < 0)
        {
            _com_issue_error(num);
        }
        return thispointer;
    }

    internal unsafe static NativeRuntime._Nontrivial_dummy_type* GetSelfDummy(NativeRuntime._Nontrivial_dummy_type* @this)
    {
        return @this;
    }

    /// <summary>
    /// Moves ownership of the handle: the value in h goes to result and h is set to zero. The value
    /// is read before h is cleared, so passing one object as both arguments keeps its handle: the
    /// read takes the value, the clear zeroes it, and the write restores it.
    /// </summary>
    [SpecialName]
    internal unsafe static ATL.CHandle* MoveHandle(ATL.CHandle* result, ATL.CHandle* h)
    {
        void* num;
        num = (void*)(*unchecked((long*)h));
        *unchecked((long*)h) = 0L;
        *unchecked((long*)result) = (long)num;
        return result;
    }

    /// <summary>
    /// Stores h in the first eight bytes. Any value stored before is overwritten without being
    /// passed anywhere.
    /// </summary>
    internal unsafe static void AssignHandle(ATL.CHandle* @this, void* h)
    {
        *unchecked((long*)@this) = (long)h;
    }

    /// <summary>
    /// Detaches the handle by returning the stored value and zeroing the slot. After this the
    /// wrapper holds zero and the returned value is the caller's to close.
    /// </summary>
    internal unsafe static void* ReleaseHandle(ATL.CHandle* @this)
    {
        long num;
        num = *unchecked((long*)@this);
        *unchecked((long*)@this) = 0L;
        return (void*)num;
    }

    internal unsafe static ATL.CAtlReleaseManagedClassFactories* GetClassFactoryReleaser(ATL.CAtlReleaseManagedClassFactories* @this)
    {
        return @this;
    }

    /// <summary>
    /// Passes the address of equ to _atexit_m. Nothing else is done here.
    /// </summary>
    internal unsafe static void RegisterExitHandler()
    {
        _atexit_m((delegate*<void>)(&equ));
    }

    /// <summary>
    /// Frees the string whose pointer sits in the entry's first eight bytes and leaves the rest of
    /// the entry untouched.
    /// </summary>
    internal unsafe static void FreeDispIdString(ATL.CComTypeInfoHolder.stringdispid* pThis)
    {
        SysFreeString(*unchecked((long*)pThis));
    }

    /// <summary>
    /// Views both images as const_raw_image_base, hands them to erk and returns the destination.
    /// All the actual work happens in erk.
    /// </summary>
    [SpecialName]
    internal unsafe static Rendario.Imaging.const_raw_image* MoveAssignRawImage(Rendario.Imaging.const_raw_image* result, Rendario.Imaging.const_raw_image* A_0)
    {
        erk(unchecked((Rendario.Imaging.const_raw_image_base*)result), unchecked((Rendario.Imaging.const_raw_image_base*)A_0));
        return result;
    }

    /// <summary>
    /// Passes one address to exy twice, once viewed as pv and once as pw, so both views start at
    /// the same offset. InitPairStorageC does the same for jy, and InitPairStorageB and
    /// InitPairStorageD do the same through exz.
    /// </summary>
    internal unsafe static void InitPairStorageA(NativeRuntime.Chunk16A* @this)
    {
        exy(unchecked((NativeRuntime.pv*)@this), unchecked((NativeRuntime.pw*)@this));
    }

    internal unsafe static void InitPairStorageB(NativeRuntime.Chunk16B* @this)
    {
        exz(unchecked((NativeRuntime.pz*)@this), unchecked((NativeRuntime.qa*)@this));
    }

    /// <summary>
    /// Maps the four readout sizes one to one. Any other value throws ArgumentException, and its
    /// message carries the enum's integer value.
    /// </summary>
    internal static Rendario.AutoStar.Tasks.AutoCtf.FixedReadoutArea ToManagedFixedReadoutArea(Rendario.Tem.Omp.Capabilities.FixedReadoutArea value)
    {
        if (value == Rendario.Tem.Omp.Capabilities.FixedReadoutArea.Full)
        {
            return Rendario.AutoStar.Tasks.AutoCtf.FixedReadoutArea.Full;
        }
        if (value == Rendario.Tem.Omp.Capabilities.FixedReadoutArea.Half)
        {
            return Rendario.AutoStar.Tasks.AutoCtf.FixedReadoutArea.Half;
        }
        if (value == Rendario.Tem.Omp.Capabilities.FixedReadoutArea.Quarter)
        {
            return Rendario.AutoStar.Tasks.AutoCtf.FixedReadoutArea.Quarter;
        }
        if (value == Rendario.Tem.Omp.Capabilities.FixedReadoutArea.Eighth)
        {
            return Rendario.AutoStar.Tasks.AutoCtf.FixedReadoutArea.Eighth;
        }
        throw new ArgumentException(string.Format("Cannot convert FixedReadoutArea to managed type: unsupported value '{0}'.", (int)value));
    }

    /// <summary>
    /// Inverse of ToManagedFixedReadoutArea, so for the four listed sizes a round trip through both
    /// methods returns the starting value. An unlisted value throws in the same way.
    /// </summary>
    internal static Rendario.Tem.Omp.Capabilities.FixedReadoutArea ToUnmanagedFixedReadoutArea(Rendario.AutoStar.Tasks.AutoCtf.FixedReadoutArea value)
    {
        if (value == Rendario.AutoStar.Tasks.AutoCtf.FixedReadoutArea.Full)
        {
            return Rendario.Tem.Omp.Capabilities.FixedReadoutArea.Full;
        }
        if (value == Rendario.AutoStar.Tasks.AutoCtf.FixedReadoutArea.Half)
        {
            return Rendario.Tem.Omp.Capabilities.FixedReadoutArea.Half;
        }
        if (value == Rendario.AutoStar.Tasks.AutoCtf.FixedReadoutArea.Quarter)
        {
            return Rendario.Tem.Omp.Capabilities.FixedReadoutArea.Quarter;
        }
        if (value == Rendario.AutoStar.Tasks.AutoCtf.FixedReadoutArea.Eighth)
        {
            return Rendario.Tem.Omp.Capabilities.FixedReadoutArea.Eighth;
        }
        throw new ArgumentException(string.Format("Cannot convert FixedReadoutArea to unmanaged type: unsupported value '{0}'.", (int)value));
    }

    /// <summary>
    /// Maps None, Gain and Defect; Defect becomes CorrectionDet. Any other value throws
    /// ArgumentException, and its message includes the integer value.
    /// </summary>
    internal static Rendario.AutoStar.Tasks.Basic.CameraCorrectionMode ToManagedImageCorrectionMode(Rendario.Tem.Omp.Capabilities.ImageCorrectionMode value)
    {
        if (value == Rendario.Tem.Omp.Capabilities.ImageCorrectionMode.None)
        {
            return Rendario.AutoStar.Tasks.Basic.CameraCorrectionMode.CorrectionNone;
        }
        if (value == Rendario.Tem.Omp.Capabilities.ImageCorrectionMode.Gain)
        {
            return Rendario.AutoStar.Tasks.Basic.CameraCorrectionMode.CorrectionGain;
        }
        if (value == Rendario.Tem.Omp.Capabilities.ImageCorrectionMode.Defect)
        {
            return Rendario.AutoStar.Tasks.Basic.CameraCorrectionMode.CorrectionDet;
        }
        throw new ArgumentException(string.Format("Cannot convert ImageCorrectionMode to managed type: unsupported value '{0}'.", (int)value));
    }

    /// <summary>
    /// Inverse of ToManagedImageCorrectionMode, with CorrectionDet mapping back to Defect. Any
    /// other value throws.
    /// </summary>
    internal static Rendario.Tem.Omp.Capabilities.ImageCorrectionMode ToUnmanagedCameraCorrectionMode(Rendario.AutoStar.Tasks.Basic.CameraCorrectionMode value)
    {
        if (value == Rendario.AutoStar.Tasks.Basic.CameraCorrectionMode.CorrectionNone)
        {
            return Rendario.Tem.Omp.Capabilities.ImageCorrectionMode.None;
        }
        if (value == Rendario.AutoStar.Tasks.Basic.CameraCorrectionMode.CorrectionGain)
        {
            return Rendario.Tem.Omp.Capabilities.ImageCorrectionMode.Gain;
        }
        if (value == Rendario.AutoStar.Tasks.Basic.CameraCorrectionMode.CorrectionDet)
        {
            return Rendario.Tem.Omp.Capabilities.ImageCorrectionMode.Defect;
        }
        throw new ArgumentException(string.Format("Cannot convert CameraCorrectionMode to unmanaged type: unsupported value '{0}'.", (int)value));
    }

    /// <summary>
    /// Same as InitPairStorageA but for jy. CastToPv and CastToPw return this same address under
    /// each view.
    /// </summary>
    internal unsafe static void InitPairStorageC(NativeRuntime.jy* @this)
    {
        exy(unchecked((NativeRuntime.pv*)@this), unchecked((NativeRuntime.pw*)@this));
    }

    /// <summary>
    /// Same as InitPairStorageB but for jz. CastToPz and CastToQa return this same address under
    /// each view.
    /// </summary>
    internal unsafe static void InitPairStorageD(NativeRuntime.jz* @this)
    {
        exz(unchecked((NativeRuntime.pz*)@this), unchecked((NativeRuntime.qa*)@this));
    }

    /// <summary>
    /// Each DestroyStorage method forwards its object unchanged to a single routine.
    /// DestroyStorageMm uses evf, DestroyStorageJl uses evi and DestroyStorageMz uses evm, the same
    /// routines the guarded DestroyVe, DestroyVd and DestroyVb call.
    /// </summary>
    internal unsafe static void DestroyStorageKa(NativeRuntime.Chunk24E* @this)
    {
        euz(@this);
    }

    internal unsafe static void DestroyStorageKb(NativeRuntime.Chunk24G* @this)
    {
        eva(@this);
    }

    internal unsafe static void DestroyStorageKj(NativeRuntime.Chunk24C* @this)
    {
        evb(@this);
    }

    internal unsafe static void DestroyStorageMm(NativeRuntime.mm* @this)
    {
        evf(@this);
    }

    internal unsafe static void DestroyStorageJl(NativeRuntime.jl* @this)
    {
        evi(@this);
    }

    internal unsafe static void DestroyStorageMz(NativeRuntime.mz* @this)
    {
        evm(@this);
    }

    /// <summary>
    /// The identity check matters because gcg runs on the destination before gbw reads _Right.
    /// Without the check, assigning an object to itself would let gcg act on the source before it
    /// is copied.
    /// </summary>
    internal unsafe static NativeRuntime.HeapAllocation* CopyAssignHa(NativeRuntime.HeapAllocation* @this, NativeRuntime.HeapAllocation* _Right)
    {
        if (@this != _Right)
        {
            gcg(@this);
            gbw(@this, _Right);
        }
        return @this;
    }

    /// <summary>
    /// None of these cast helpers changes the address; each only reinterprets it as another type.
    /// They rely on the target type starting at the same address as the source.
    /// </summary>
    internal unsafe static NativeRuntime.pv* CastToPv(NativeRuntime.jy* _Left)
    {
        return unchecked((NativeRuntime.pv*)_Left);
    }

    internal unsafe static NativeRuntime.pw* CastToPw(NativeRuntime.jy* A_0)
    {
        return unchecked((NativeRuntime.pw*)A_0);
    }

    internal unsafe static NativeRuntime.pw* CastToPwAlt(NativeRuntime.jy* A_0)
    {
        return unchecked((NativeRuntime.pw*)A_0);
    }

    /// <summary>
    /// Returns _Left and never reads _Al. SelectAllocQj, SelectAllocQl, SelectAllocQw,
    /// SelectAllocRm and SelectAllocSc follow the same rule.
    /// </summary>
    internal unsafe static NativeRuntime.pw* SelectAllocPw(NativeRuntime.pw* _Left, NativeRuntime.pw* _Al)
    {
        return _Left;
    }

    internal unsafe static NativeRuntime.pz* CastToPz(NativeRuntime.jz* A_0)
    {
        return unchecked((NativeRuntime.pz*)A_0);
    }

    internal unsafe static NativeRuntime.qa* CastToQa(NativeRuntime.jz* A_0)
    {
        return unchecked((NativeRuntime.qa*)A_0);
    }

    internal unsafe static NativeRuntime.qj* CastToQj(NativeRuntime.mm* A_0)
    {
        return unchecked((NativeRuntime.qj*)A_0);
    }

    internal unsafe static NativeRuntime.qj* CastToQjAlt(NativeRuntime.mm* A_0)
    {
        return unchecked((NativeRuntime.qj*)A_0);
    }

    internal unsafe static NativeRuntime.qj* SelectAllocQj(NativeRuntime.qj* _Left, NativeRuntime.qj* _Al)
    {
        return _Left;
    }

    internal unsafe static NativeRuntime.ql* CastToQl(NativeRuntime.jl* A_0)
    {
        return unchecked((NativeRuntime.ql*)A_0);
    }

    internal unsafe static NativeRuntime.ql* CastToQlAlt(NativeRuntime.jl* A_0)
    {
        return unchecked((NativeRuntime.ql*)A_0);
    }

    internal unsafe static NativeRuntime.ql* SelectAllocQl(NativeRuntime.ql* _Left, NativeRuntime.ql* _Al)
    {
        return _Left;
    }

    internal unsafe static NativeRuntime.qw* CastToQw(NativeRuntime.mz* A_0)
    {
        return unchecked((NativeRuntime.qw*)A_0);
    }

    internal unsafe static NativeRuntime.qw* CastToQwAlt(NativeRuntime.mz* A_0)
    {
        return unchecked((NativeRuntime.qw*)A_0);
    }

    internal unsafe static NativeRuntime.qw* SelectAllocQw(NativeRuntime.qw* _Left, NativeRuntime.qw* _Al)
    {
        return _Left;
    }

    internal unsafe static NativeRuntime.RawMemory* SelectAllocRm(NativeRuntime.RawMemory* @this, NativeRuntime.RawMemory* _Al)
    {
        return @this;
    }

    /// <summary>
    /// Returns the destination without copying any bytes from A_0. AssignQj, AssignQl and AssignQw
    /// behave the same way.
    /// </summary>
    [SpecialName]
    internal unsafe static NativeRuntime.pw* AssignPw(NativeRuntime.pw* thispointer, NativeRuntime.pw* A_0)
    {
        return thispointer;
    }

    [SpecialName]
    internal unsafe static NativeRuntime.qj* AssignQj(NativeRuntime.qj* thispointer, NativeRuntime.qj* A_0)
    {
        return thispointer;
    }

    [SpecialName]
    internal unsafe static NativeRuntime.ql* AssignQl(NativeRuntime.ql* thispointer, NativeRuntime.ql* A_0)
    {
        return thispointer;
    }

    [SpecialName]
    internal unsafe static NativeRuntime.qw* AssignQw(NativeRuntime.qw* thispointer, NativeRuntime.qw* A_0)
    {
        return thispointer;
    }

    internal unsafe static NativeRuntime.pw* CastRpToPw(NativeRuntime.PairBuffer* A_0)
    {
        return unchecked((NativeRuntime.pw*)A_0);
    }

    internal unsafe static NativeRuntime.pw* CastRpToPwAlt(NativeRuntime.PairBuffer* A_0)
    {
        return unchecked((NativeRuntime.pw*)A_0);
    }

    internal unsafe static NativeRuntime.qa* CastRqToQa(NativeRuntime.PairCache* A_0)
    {
        return unchecked((NativeRuntime.qa*)A_0);
    }

    internal unsafe static NativeRuntime.rr* CastKaToRr(NativeRuntime.Chunk24E* A_0)
    {
        return unchecked((NativeRuntime.rr*)A_0);
    }

    internal unsafe static NativeRuntime.rs* CastKbToRs(NativeRuntime.Chunk24G* A_0)
    {
        return unchecked((NativeRuntime.rs*)A_0);
    }

    internal unsafe static NativeRuntime.rv* CastKjToRv(NativeRuntime.Chunk24C* A_0)
    {
        return unchecked((NativeRuntime.rv*)A_0);
    }

    internal unsafe static NativeRuntime.qj* CastRwToQj(NativeRuntime.rw* A_0)
    {
        return unchecked((NativeRuntime.qj*)A_0);
    }

    internal unsafe static NativeRuntime.qj* CastRwToQjAlt(NativeRuntime.rw* A_0)
    {
        return unchecked((NativeRuntime.qj*)A_0);
    }

    internal unsafe static NativeRuntime.ql* CastRxToQl(NativeRuntime.rx* A_0)
    {
        return unchecked((NativeRuntime.ql*)A_0);
    }

    internal unsafe static NativeRuntime.ql* CastRxToQlAlt(NativeRuntime.rx* A_0)
    {
        return unchecked((NativeRuntime.ql*)A_0);
    }

    internal unsafe static NativeRuntime.qw* CastSaToQw(NativeRuntime.sa* A_0)
    {
        return unchecked((NativeRuntime.qw*)A_0);
    }

    internal unsafe static NativeRuntime.qw* CastSaToQwAlt(NativeRuntime.sa* A_0)
    {
        return unchecked((NativeRuntime.qw*)A_0);
    }

    internal unsafe static NativeRuntime.ContainerBase* SelectAllocSc(NativeRuntime.ContainerBase* @this, NativeRuntime.ContainerBase* _Al)
    {
        return @this;
    }

    internal unsafe static NativeRuntime.rr* CastSeToRr(NativeRuntime.ConfigBlock* A_0)
    {
        return unchecked((NativeRuntime.rr*)A_0);
    }

    internal unsafe static NativeRuntime.rs* CastSfToRs(NativeRuntime.DataRecord24* A_0)
    {
        return unchecked((NativeRuntime.rs*)A_0);
    }

    internal unsafe static NativeRuntime.rv* CastShToRv(NativeRuntime.TripleBuffer* A_0)
    {
        return unchecked((NativeRuntime.rv*)A_0);
    }

    internal unsafe static ATL.sm* RegisterCategorySm(ATL.sm* @this, char* pszCategoryName)
    {
        return @this;
    }

    internal unsafe static ATL.so* RegisterCategorySo(ATL.so* @this, char* pszCategoryName)
    {
        return @this;
    }

    internal unsafe static ATL.sq* RegisterCategorySq(ATL.sq* @this, char* pszCategoryName)
    {
        return @this;
    }

    internal unsafe static ATL.ss* RegisterCategorySs(ATL.ss* @this, char* pszCategoryName)
    {
        return @this;
    }

    internal unsafe static ATL.su* RegisterCategorySu(ATL.su* @this, char* pszCategoryName)
    {
        return @this;
    }

    internal unsafe static ATL.sw* RegisterCategorySw(ATL.sw* @this, char* pszCategoryName)
    {
        return @this;
    }

    internal unsafe static ATL.sy* RegisterCategorySy(ATL.sy* @this, char* pszCategoryName)
    {
        return @this;
    }

    internal unsafe static ATL.ta* RegisterCategoryTa(ATL.ta* @this, char* pszCategoryName)
    {
        return @this;
    }

    internal unsafe static ATL.tc* RegisterCategoryTc(ATL.tc* @this, char* pszCategoryName)
    {
        return @this;
    }

    internal unsafe static ATL.te* RegisterCategoryTe(ATL.te* @this, char* pszCategoryName)
    {
        return @this;
    }

    internal unsafe static ATL.tg* RegisterCategoryTg(ATL.tg* @this, char* pszCategoryName)
    {
        return @this;
    }

    internal unsafe static ATL.ti* RegisterCategoryTi(ATL.ti* @this, char* pszCategoryName)
    {
        return @this;
    }

    internal unsafe static ATL.tk* RegisterCategoryTk(ATL.tk* @this, char* pszCategoryName)
    {
        return @this;
    }

    internal unsafe static ATL.tn* RegisterCategoryTn(ATL.tn* @this, char* pszCategoryName)
    {
        return @this;
    }

    internal unsafe static ATL.tp* RegisterCategoryTp(ATL.tp* @this, char* pszCategoryName)
    {
        return @this;
    }

    internal unsafe static ATL.tr* RegisterCategoryTr(ATL.tr* @this, char* pszCategoryName)
    {
        return @this;
    }

    internal unsafe static ATL.tt* RegisterCategoryTt(ATL.tt* @this, char* pszCategoryName)
    {
        return @this;
    }

    internal unsafe static ATL.tv* RegisterCategoryTv(ATL.tv* @this, char* pszCategoryName)
    {
        return @this;
    }

    internal unsafe static ATL.tx* RegisterCategoryTx(ATL.tx* @this, char* pszCategoryName)
    {
        return @this;
    }

    internal unsafe static ATL.tz* RegisterCategoryTz(ATL.tz* @this, char* pszCategoryName)
    {
        return @this;
    }

    internal unsafe static ATL.ub* RegisterCategoryUb(ATL.ub* @this, char* pszCategoryName)
    {
        return @this;
    }

    internal unsafe static ATL.ud* RegisterCategoryUd(ATL.ud* @this, char* pszCategoryName)
    {
        return @this;
    }

    internal unsafe static ATL.uf* RegisterCategoryUf(ATL.uf* @this, char* pszCategoryName)
    {
        return @this;
    }

    /// <summary>
    /// Forwards the object unchanged to eua.
    /// </summary>
    internal unsafe static void ReleaseMlObject(ATL.ml* @this)
    {
        eua(@this);
    }

    /// <summary>
    /// Reinterprets the tuple's start address as an int pointer.
    /// </summary>
    internal unsafe static int* CastTupleToInt(NativeRuntime.jv* _Tuple)
    {
        return (int*)_Tuple;
    }

    /// <summary>
    /// Only calls ZeroUuid and, unlike DeleteUuid, never frees memory.
    /// </summary>
    internal unsafe static void ReleaseUuid(Rendario.MetadataLib.Uuid* _Obj)
    {
        ZeroUuid(_Obj);
    }

    internal unsafe static NativeRuntime.HeapAllocation* IdentityHa(NativeRuntime.HeapAllocation* _Val)
    {
        return _Val;
    }

    internal unsafe static void NoOpRmAssign(NativeRuntime.RawMemory* _Left, NativeRuntime.RawMemory* _Right)
    {
    }

    internal unsafe static NativeRuntime.pv* IdentityPv(NativeRuntime.pv* _Val)
    {
        return _Val;
    }

    internal unsafe static NativeRuntime.pz* IdentityPz(NativeRuntime.pz* _Val)
    {
        return _Val;
    }

    [SpecialName]
    internal unsafe static Rendario.Imaging.am.__l2.dm* AssignDm(Rendario.Imaging.am.__l2.dm* result, Rendario.Imaging.am.__l2.dm* A_0)
    {
        return result;
    }

    /// <summary>
    /// Always runs ZeroUuid. Bit 0 of A_0 decides whether the 16-byte block is also released with
    /// delete. The original pointer is returned either way, so after a freeing call it must not be
    /// dereferenced.
    /// </summary>
    internal unsafe static void* DeleteUuid(Rendario.MetadataLib.Uuid* @this, uint A_0)
    {
        ZeroUuid(@this);
        if ((A_0 & 1u) != 0u)
        {
            delete(@this, 16uL);
        }
        return @this;
    }

    /// <summary>
    /// Reads the first eight bytes as a pointer and calls evm only when it is non-zero, so an empty
    /// slot is skipped. evm is the routine DestroyStorageMz uses.
    /// </summary>
    internal unsafe static void DestroyVb(NativeRuntime.vb* @this)
    {
        ulong num;
        num = (ulong)(*unchecked((long*)@this));
        if (num != 0uL)
        {
            evm(num);
        }
    }

    /// <summary>
    /// Same guarded pattern using evi, the routine DestroyStorageJl uses.
    /// </summary>
    internal unsafe static void DestroyVd(NativeRuntime.vd* @this)
    {
        ulong num;
        num = (ulong)(*unchecked((long*)@this));
        if (num != 0uL)
        {
            evi(num);
        }
    }

    /// <summary>
    /// Same guarded pattern using evf, the routine DestroyStorageMm uses.
    /// </summary>
    internal unsafe static void DestroyVe(NativeRuntime.ve* @this)
    {
        ulong num;
        num = (ulong)(*unchecked((long*)@this));
        if (num != 0uL)
        {
            evf(num);
        }
    }

    /// <summary>
    /// Returns _Result and ignores A_0.
    /// </summary>
    internal unsafe static NativeRuntime.px* SelectPx(NativeRuntime.jy* A_0, NativeRuntime.px* _Result)
    {
        return _Result;
    }

    /// <summary>
    /// Allocates room for _Count elements of 136 bytes each. The count limit is shared with
    /// ByteSizeUx.
    /// </summary>
    internal unsafe static NativeRuntime.ux* AllocatePwArray(NativeRuntime.pw* _Al, ulong _Count)
    {
        ulong num;
        void* num2;
        // This limit keeps _Count * 136 within 64 bits. A larger count is handed to gav before the
        // multiplication is reached.
        if (_Count > 135637824071393761uL)
        {
            gav();
        }
        num = _Count * 136;
        // Blocks of 4096 bytes or more go to gaw and smaller ones to AllocateMemory. For example,
        // 30 elements take 4080 bytes and use AllocateMemory, while 31 take 4216 bytes and use
        // gaw. A count of zero allocates nothing and returns null.
        if (num >= 4096)
        {
            num2 = gaw(num);
        }
        else if (num != 0uL)
        {
            num2 = AllocateMemory(num);
        }
        else
        {
            num2 = (void*)0L;
        }
        return unchecked((NativeRuntime.ux*)num2);
    }

    /// <summary>
    /// The limit equals MaxSizeQj and the limit in AllocateGasInjectionSystems, keeping capacity *
    /// 96 within 64 bits. A larger capacity goes to ezv first.
    /// </summary>
    internal unsafe static void ReserveQj(NativeRuntime.mm* @this, ulong _Newcapacity)
    {
        if (_Newcapacity > 192153584101141162uL)
        {
            ezv();
        }
        ezw(@this, _Newcapacity);
    }

    /// <summary>
    /// The limit equals MaxSizeQl, which is 2^60 - 1, so capacity * 16 fits in 64 bits. A larger
    /// capacity goes to ezy first.
    /// </summary>
    internal unsafe static void ReserveQl(NativeRuntime.jl* @this, ulong _Newcapacity)
    {
        if (_Newcapacity > 1152921504606846975uL)
        {
            ezy();
        }
        ezz(@this, _Newcapacity);
    }

    internal unsafe static Rendario.Tem.Omp.Types.Guid* CastMwToGuid(NativeRuntime.mw* _Val)
    {
        return (Rendario.Tem.Omp.Types.Guid*)_Val;
    }

    /// <summary>
    /// The limit equals MaxSizeQw, so capacity * 160 fits in 64 bits. A larger capacity goes to fab
    /// first.
    /// </summary>
    internal unsafe static void ReserveQw(NativeRuntime.mz* @this, ulong _Newcapacity)
    {
        if (_Newcapacity > 115292150460684697uL)
        {
            fab();
        }
        fac(@this, _Newcapacity);
    }

    internal unsafe static NativeRuntime.HeapAllocation* CastIaToHa(NativeRuntime.ia* A_0)
    {
        return (NativeRuntime.HeapAllocation*)A_0;
    }

    internal unsafe static NativeRuntime.jw* CastJvToJw(NativeRuntime.jv* @this)
    {
        return (NativeRuntime.jw*)@this;
    }

    /// <summary>
    /// Writes int 0 into the first four bytes and returns the pointer. ZeroJw does the same for jw.
    /// </summary>
    internal unsafe static NativeRuntime.vr* ZeroVr(NativeRuntime.vr* @this)
    {
        int num;
        num = 0;
        *unchecked((int*)@this) = num;
        return @this;
    }

    internal unsafe static NativeRuntime.px* CastJyToPx(NativeRuntime.jy* _Left)
    {
        return unchecked((NativeRuntime.px*)_Left);
    }

    /// <summary>
    /// These max-size constants are the largest element counts whose byte size stays within 64
    /// bits: 96 bytes per element for qj, 16 for ql and 160 for qw. The Reserve, Allocate and
    /// ByteSize methods check against the same numbers.
    /// </summary>
    internal unsafe static ulong MaxSizeQj(NativeRuntime.mm* A_0)
    {
        return 192153584101141162uL;
    }

    internal unsafe static ulong MaxSizeQl(NativeRuntime.jl* A_0)
    {
        return 1152921504606846975uL;
    }

    internal unsafe static ulong MaxSizeQw(NativeRuntime.mz* A_0)
    {
        return 115292150460684697uL;
    }

    internal unsafe static NativeRuntime.px* CastUvToPx(NativeRuntime.PairRecord16* A_0)
    {
        return (NativeRuntime.px*)A_0;
    }

    internal unsafe static ulong MaxSizeQjAlt(NativeRuntime.qj* A_0)
    {
        return 192153584101141162uL;
    }

    /// <summary>
    /// Uses the AllocatePwArray scheme with 96-byte elements. For example, 42 elements take 4032
    /// bytes and use AllocateMemory, while 43 take 4128 bytes and use gaw.
    /// </summary>
    internal unsafe static Rendario.Tem.Omp.Types.GasInjectionSystem* AllocateGasInjectionSystems(NativeRuntime.qj* @this, ulong _Count)
    {
        ulong num;
        void* num2;
        if (_Count > 192153584101141162uL)
        {
            gav();
        }
        num = _Count * 96;
        if (num >= 4096)
        {
            num2 = gaw(num);
        }
        else if (num != 0uL)
        {
            num2 = AllocateMemory(num);
        }
        else
        {
            num2 = (void*)0L;
        }
        return (Rendario.Tem.Omp.Types.GasInjectionSystem*)num2;
    }

    internal unsafe static ulong MaxSizeQlAlt(NativeRuntime.ql* A_0)
    {
        return 1152921504606846975uL;
    }

    /// <summary>
    /// Uses the same scheme with 16-byte elements. 255 elements take 4080 bytes and use
    /// AllocateMemory. 256 reach exactly 4096 bytes and use gaw, because the test is
    /// greater-or-equal.
    /// </summary>
    internal unsafe static NativeRuntime.ry* AllocateRy(NativeRuntime.ql* @this, ulong _Count)
    {
        ulong num;
        void* num2;
        if (_Count > 1152921504606846975uL)
        {
            gav();
        }
        num = _Count * 16;
        if (num >= 4096)
        {
            num2 = gaw(num);
        }
        else if (num != 0uL)
        {
            num2 = AllocateMemory(num);
        }
        else
        {
            num2 = (void*)0L;
        }
        return (NativeRuntime.ry*)num2;
    }

    internal unsafe static ulong MaxSizeQwAlt(NativeRuntime.qw* A_0)
    {
        return 115292150460684697uL;
    }

    /// <summary>
    /// Uses the same scheme with 160-byte elements. 25 elements take 4000 bytes and use
    /// AllocateMemory, while 26 take 4160 bytes and use gaw.
    /// </summary>
    internal unsafe static Rendario.Tem.Omp.Types.Aperture* AllocateAperture(NativeRuntime.qw* @this, ulong _Count)
    {
        ulong num;
        void* num2;
        if (_Count > 115292150460684697uL)
        {
            gav();
        }
        num = _Count * 160;
        if (num >= 4096)
        {
            num2 = gaw(num);
        }
        else if (num != 0uL)
        {
            num2 = AllocateMemory(num);
        }
        else
        {
            num2 = (void*)0L;
        }
        return (Rendario.Tem.Omp.Types.Aperture*)num2;
    }

    internal unsafe static NativeRuntime.mw* IdentityMw(NativeRuntime.mw* _Arg)
    {
        return _Arg;
    }

    internal unsafe static NativeRuntime.ia* IdentityIa(NativeRuntime.ia* _Arg)
    {
        return _Arg;
    }

    internal unsafe static NativeRuntime.jw* ZeroJw(NativeRuntime.jw* @this)
    {
        int num;
        num = 0;
        *unchecked((int*)@this) = num;
        return @this;
    }

    internal unsafe static int* IdentityIntPtr(int* _Arg)
    {
        return _Arg;
    }

    internal unsafe static NativeRuntime.jw* IdentityJw(NativeRuntime.jw* _UNNAMED)
    {
        return _UNNAMED;
    }

    /// <summary>
    /// Copies a single int from A_0 into the destination and returns the destination.
    /// </summary>
    internal unsafe static NativeRuntime.jw* AssignJw(NativeRuntime.jw* @this, NativeRuntime.jw* A_0)
    {
        *unchecked((int*)@this) = *unchecked((int*)A_0);
        return @this;
    }

    internal unsafe static NativeRuntime.pw* IdentityPw(NativeRuntime.pw* _UNNAMED)
    {
        return _UNNAMED;
    }

    /// <summary>
    /// Releases _Ptr as one 136-byte block, the size of a single pw element, through delete. _Al is
    /// never read.
    /// </summary>
    internal unsafe static void DeallocatePwNodes(NativeRuntime.pw* _Al, NativeRuntime.ux* _Ptr)
    {
        void* @this;
        ulong num;
        num = 136;
        @this = (void*)_Ptr;
        delete(@this, 136uL);
    }

    /// <summary>
    /// Releases _Ptr as one 104-byte block through delete. _Al is never read.
    /// </summary>
    internal unsafe static void DeallocateQaNodes(NativeRuntime.qa* _Al, NativeRuntime.wd* _Ptr)
    {
        void* @this;
        ulong num;
        num = 104;
        @this = (void*)_Ptr;
        delete(@this, 104uL);
    }

    internal unsafe static NativeRuntime.qj* IdentityQj(NativeRuntime.qj* _UNNAMED)
    {
        return _UNNAMED;
    }

    internal unsafe static Rendario.Tem.Omp.Types.GasInjectionSystem** IdentityGisPtr(Rendario.Tem.Omp.Types.GasInjectionSystem** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Dereferences the iterator by reading the element pointer stored at it. DerefRyIterator and
    /// DerefApertureIterator work the same way.
    /// </summary>
    internal unsafe static Rendario.Tem.Omp.Types.GasInjectionSystem* DerefGisIterator(Rendario.Tem.Omp.Types.GasInjectionSystem** it)
    {
        return (Rendario.Tem.Omp.Types.GasInjectionSystem*)(*unchecked((long*)it));
    }

    internal unsafe static NativeRuntime.ql* IdentityQl(NativeRuntime.ql* _UNNAMED)
    {
        return _UNNAMED;
    }

    internal unsafe static NativeRuntime.ry** IdentityRyPtr(NativeRuntime.ry** _Arg)
    {
        return _Arg;
    }

    internal unsafe static NativeRuntime.ry* DerefRyIterator(NativeRuntime.ry** it)
    {
        return (NativeRuntime.ry*)(*unchecked((long*)it));
    }

    internal unsafe static NativeRuntime.qw* IdentityQw(NativeRuntime.qw* _UNNAMED)
    {
        return _UNNAMED;
    }

    internal unsafe static Rendario.Tem.Omp.Types.Aperture** IdentityApertureRef(Rendario.Tem.Omp.Types.Aperture** _Arg)
    {
        return _Arg;
    }

    internal unsafe static Rendario.Tem.Omp.Types.Aperture* DerefApertureIterator(Rendario.Tem.Omp.Types.Aperture** it)
    {
        return (Rendario.Tem.Omp.Types.Aperture*)(*unchecked((long*)it));
    }

    internal unsafe static Rendario.MetadataLib.GasInjectionSystem* IdentityMetaGis(Rendario.MetadataLib.GasInjectionSystem* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Runs fcm, the same cleanup DeleteMetaGis uses, but never frees the memory. The other
    /// Destroy*Node methods pair with their Delete methods in the same way.
    /// </summary>
    internal unsafe static void DestroyMetaGisNode(NativeRuntime.rr* _Al, Rendario.MetadataLib.GasInjectionSystem* _Ptr)
    {
        fcm(_Ptr);
    }

    internal unsafe static NativeRuntime.Chunk8B* IdentityRt(NativeRuntime.Chunk8B* _Ptr)
    {
        return _Ptr;
    }

    internal unsafe static void DestroyRtNode(NativeRuntime.rs* _Al, NativeRuntime.Chunk8B* _Ptr)
    {
        fcz(_Ptr);
    }

    internal unsafe static Rendario.MetadataLib.Aperture* IdentityMetaAperture(Rendario.MetadataLib.Aperture* _Ptr)
    {
        return _Ptr;
    }

    internal unsafe static void DestroyMetaApertureNode(NativeRuntime.rv* _Al, Rendario.MetadataLib.Aperture* _Ptr)
    {
        fcn(_Ptr);
    }

    internal unsafe static Rendario.Tem.Omp.Types.GasInjectionSystem* IdentityGis(Rendario.Tem.Omp.Types.GasInjectionSystem* _Ptr)
    {
        return _Ptr;
    }

    internal unsafe static void DestroyGisNode(NativeRuntime.qj* _Al, Rendario.Tem.Omp.Types.GasInjectionSystem* _Ptr)
    {
        fco(_Ptr);
    }

    internal unsafe static NativeRuntime.ry* IdentityRy(NativeRuntime.ry* _Ptr)
    {
        return _Ptr;
    }

    internal unsafe static Rendario.Tem.Omp.Types.Aperture* IdentityAperture(Rendario.Tem.Omp.Types.Aperture* _Ptr)
    {
        return _Ptr;
    }

    internal unsafe static void DestroyApertureNode(NativeRuntime.qw* _Al, Rendario.Tem.Omp.Types.Aperture* _Ptr)
    {
        fcp(_Ptr);
    }

    /// <summary>
    /// Copies the pointer value from _Val into _Obj. _Val keeps its value, so both slots then refer
    /// to the same block.
    /// </summary>
    internal unsafe static void CopyUxPointer(NativeRuntime.ux** _Obj, NativeRuntime.ux** _Val)
    {
        *unchecked((long*)_Obj) = *unchecked((long*)_Val);
    }

    /// <summary>
    /// Returns the byte size for a count under the same guard as AllocatePwArray. ByteSizeUx(3) is
    /// 408.
    /// </summary>
    internal static ulong ByteSizeUx(ulong _Count)
    {
        if (_Count > 135637824071393761uL)
        {
            gav();
        }
        return _Count * 136;
    }

    /// <summary>
    /// Uses the 96-byte element size and limit of AllocateGasInjectionSystems. ByteSizeGis(3) is
    /// 288.
    /// </summary>
    internal static ulong ByteSizeGis(ulong _Count)
    {
        if (_Count > 192153584101141162uL)
        {
            gav();
        }
        return _Count * 96;
    }

    /// <summary>
    /// Uses the 16-byte element size and limit of AllocateRy. ByteSizeRy(3) is 48.
    /// </summary>
    internal static ulong ByteSizeRy(ulong _Count)
    {
        if (_Count > 1152921504606846975uL)
        {
            gav();
        }
        return _Count * 16;
    }

    /// <summary>
    /// Uses the 160-byte element size and limit of AllocateAperture. ByteSizeAperture(3) is 480.
    /// </summary>
    internal static ulong ByteSizeAperture(ulong _Count)
    {
        if (_Count > 115292150460684697uL)
        {
            gav();
        }
        return _Count * 160;
    }

    /// <summary>
    /// Always runs fcm, then frees the 96-byte object only when bit 0 of A_0 is set. The pointer is
    /// returned in both cases.
    /// </summary>
    internal unsafe static void* DeleteMetaGis(Rendario.MetadataLib.GasInjectionSystem* @this, uint A_0)
    {
        fcm(@this);
        if ((A_0 & 1u) != 0u)
        {
            delete(@this, 96uL);
        }
        return @this;
    }

    /// <summary>
    /// Runs fcz, then frees the 8-byte object only when bit 0 of A_0 is set.
    /// </summary>
    internal unsafe static void* DeleteRt(NativeRuntime.Chunk8B* @this, uint A_0)
    {
        fcz(@this);
        if ((A_0 & 1u) != 0u)
        {
            delete(@this, 8uL);
        }
        return @this;
    }

    /// <summary>
    /// Runs fcn, then frees the 160-byte object only when bit 0 of A_0 is set.
    /// </summary>
    internal unsafe static void* DeleteMetaAperture(Rendario.MetadataLib.Aperture* @this, uint A_0)
    {
        fcn(@this);
        if ((A_0 & 1u) != 0u)
        {
            delete(@this, 160uL);
        }
        return @this;
    }

    /// <summary>
    /// Runs fco, then frees the 96-byte object only when bit 0 of A_0 is set. This size matches the
    /// element size used by AllocateGasInjectionSystems.
    /// </summary>
    internal unsafe static void* DeleteGis(Rendario.Tem.Omp.Types.GasInjectionSystem* @this, uint A_0)
    {
        fco(@this);
        if ((A_0 & 1u) != 0u)
        {
            delete(@this, 96uL);
        }
        return @this;
    }

    /// <summary>
    /// Runs fcp, then frees the 160-byte object only when bit 0 of A_0 is set. This size matches
    /// the element size used by AllocateAperture.
    /// </summary>
    internal unsafe static void* DeleteAperture(Rendario.Tem.Omp.Types.Aperture* @this, uint A_0)
    {
        fcp(@this);
        if ((A_0 & 1u) != 0u)
        {
            delete(@this, 160uL);
        }
        return @this;
    }

    internal unsafe static NativeRuntime.pv* CastJyToPv(NativeRuntime.jy* A_0)
    {
        return (NativeRuntime.pv*)A_0;
    }

    /// <summary>
    /// Forwards the object unchanged to fdl. DestroyUr does the same with fdm.
    /// </summary>
    internal unsafe static void DestroyWr(NativeRuntime.Chunk24D* @this)
    {
        fdl(@this);
    }

    internal unsafe static void DestroyUr(NativeRuntime.ur* @this)
    {
        fdm(@this);
    }

    internal unsafe static NativeRuntime.WideStringBase* CastJwToWs(NativeRuntime.jw* A_0)
    {
        return (NativeRuntime.WideStringBase*)A_0;
    }

    internal unsafe static NativeRuntime.wu* CastWtToWu(NativeRuntime.TagRecord8* A_0)
    {
        return (NativeRuntime.wu*)A_0;
    }

    internal unsafe static NativeRuntime.wv* CastWrToWv(NativeRuntime.Chunk24D* A_0)
    {
        return (NativeRuntime.wv*)A_0;
    }

    internal unsafe static NativeRuntime.ww* CastUrToWw(NativeRuntime.ur* A_0)
    {
        return (NativeRuntime.ww*)A_0;
    }

    internal unsafe static NativeRuntime.wv* CastWxToWv(NativeRuntime.StateBlock* A_0)
    {
        return (NativeRuntime.wv*)A_0;
    }

    internal unsafe static NativeRuntime.ww* CastWyToWw(NativeRuntime.wy* A_0)
    {
        return (NativeRuntime.ww*)A_0;
    }

    internal unsafe static NativeRuntime.WideStringBase* IdentityWs(NativeRuntime.WideStringBase* _UNNAMED)
    {
        return _UNNAMED;
    }

    internal unsafe static Rendario.Tem.Omp.Types.Guid* IdentityGuid(Rendario.Tem.Omp.Types.Guid* _UNNAMED)
    {
        return _UNNAMED;
    }

    internal unsafe static NativeRuntime.HeapAllocation* IdentityHaB(NativeRuntime.HeapAllocation* _UNNAMED)
    {
        return _UNNAMED;
    }

    /// <summary>
    /// Forwards both objects to eut. This method has no identity check of its own, unlike
    /// CopyAssignHa.
    /// </summary>
    internal unsafe static void AssignHa(NativeRuntime.HeapAllocation* @this, NativeRuntime.HeapAllocation* A_0)
    {
        eut(@this, A_0);
    }

    internal unsafe static NativeRuntime.px* IdentityPx(NativeRuntime.px* _UNNAMED)
    {
        return _UNNAMED;
    }

    internal unsafe static NativeRuntime._One_then_variadic_args_t* IdentityOneThen(NativeRuntime._One_then_variadic_args_t* _UNNAMED)
    {
        return _UNNAMED;
    }

    /// <summary>
    /// Returns the pointer that result held and stores _Val's pointer in its place, leaving _Val
    /// unchanged. If result holds A and _Val holds B, then afterward both hold B and A is returned.
    /// </summary>
    internal unsafe static NativeRuntime.ux* ExchangeUxPointer(NativeRuntime.ux** result, NativeRuntime.ux** _Val)
    {
        NativeRuntime.ux* num;
        num = (NativeRuntime.ux*)(*unchecked((long*)result));
        *unchecked((long*)result) = *unchecked((long*)_Val);
        return num;
    }

    /// <summary>
    /// The body is empty, so the slot is left as it was.
    /// </summary>
    internal unsafe static void NoOpUxRelease(NativeRuntime.ux** _UNNAMED)
    {
    }

    /// <summary>
    /// Same exchange as ExchangeUxPointer, applied to wd pointers.
    /// </summary>
    internal unsafe static NativeRuntime.wd* ExchangeWdPointer(NativeRuntime.wd** result, NativeRuntime.wd** _Val)
    {
        NativeRuntime.wd* num;
        num = (NativeRuntime.wd*)(*unchecked((long*)result));
        *unchecked((long*)result) = *unchecked((long*)_Val);
        return num;
    }

    internal unsafe static void NoOpWdRelease(NativeRuntime.wd** _UNNAMED)
    {
    }

    internal unsafe static Rendario.Tem.Omp.Types.GasInjectionSystem** IdentityGisRef(Rendario.Tem.Omp.Types.GasInjectionSystem** _Arg)
    {
        return _Arg;
    }

    internal unsafe static NativeRuntime.ry** IdentityRyRef(NativeRuntime.ry** _Arg)
    {
        return _Arg;
    }

    internal unsafe static Rendario.Tem.Omp.Types.Aperture** IdentityApertureRefB(Rendario.Tem.Omp.Types.Aperture** _UNNAMED)
    {
        return _UNNAMED;
    }

    internal unsafe static NativeRuntime.ux** IdentityUxPtr(NativeRuntime.ux** _Val)
    {
        return _Val;
    }

    internal unsafe static void* CastUxIteratorToVoid(NativeRuntime.ux** it)
    {
        return (void*)it;
    }

    internal unsafe static NativeRuntime.ux** IdentityUxRef(NativeRuntime.ux** _UNNAMED)
    {
        return _UNNAMED;
    }

    internal unsafe static NativeRuntime.pv* IdentityPvB(NativeRuntime.pv* _Val)
    {
        return _Val;
    }

    internal unsafe static Rendario.Tem.Omp.Types.Guid* IdentityGuidB(Rendario.Tem.Omp.Types.Guid* _Val)
    {
        return _Val;
    }

    internal unsafe static void* CastGuidIteratorToVoid(Rendario.Tem.Omp.Types.Guid* it)
    {
        return (void*)it;
    }

    internal unsafe static void* CastHaIteratorToVoid(NativeRuntime.HeapAllocation* it)
    {
        return (void*)it;
    }

    /// <summary>
    /// Copies the int at this_arg into the first four bytes. _Tag is never read.
    /// </summary>
    internal unsafe static NativeRuntime.jw* AssignJwFromInt(NativeRuntime.jw* @this, NativeRuntime._Exact_args_t _Tag, int* this_arg)
    {
        *unchecked((int*)@this) = *this_arg;
        return @this;
    }

    /// <summary>
    /// Copies the int at _Arg into the first four bytes and returns the destination.
    /// </summary>
    internal unsafe static NativeRuntime.vr* AssignVrFromInt(NativeRuntime.vr* @this, int* _Arg)
    {
        *unchecked((int*)@this) = *_Arg;
        return @this;
    }

    internal unsafe static NativeRuntime.ux* AllocateAndInsertPw(NativeRuntime.jy* @this, NativeRuntime.WideChunk104* _Val)
    {
        long num;
        num = *unchecked((long*)@this);
        return fmc(unchecked((NativeRuntime.pw*)@this), num, _Val);
    }

    internal unsafe static NativeRuntime.WideChunk104* IdentityXc(NativeRuntime.WideChunk104* _Val)
    {
        return _Val;
    }

    internal unsafe static NativeRuntime.WideChunk72A* IdentityXd(NativeRuntime.WideChunk72A* _Val)
    {
        return _Val;
    }

    internal unsafe static Rendario.Tem.Omp.Types.GasInjectionSystem* IdentityGisB(Rendario.Tem.Omp.Types.GasInjectionSystem* _UNNAMED)
    {
        return _UNNAMED;
    }

    /// <summary>
    /// Forwards both pointers to ffs and never reads _Al.
    /// </summary>
    internal unsafe static void DestroyQjNode(NativeRuntime.qj* _Al, Rendario.Tem.Omp.Types.GasInjectionSystem* _Ptr, Rendario.Tem.Omp.Types.GasInjectionSystem* _Val)
    {
        ffs(_Ptr, _Val);
    }

    internal unsafe static NativeRuntime.ry* IdentityRyB(NativeRuntime.ry* _Arg)
    {
        return _Arg;
    }

    internal unsafe static Rendario.Tem.Omp.Types.Aperture* IdentityApertureB(Rendario.Tem.Omp.Types.Aperture* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Forwards both pointers to fft and never reads _Al.
    /// </summary>
    internal unsafe static void DestroyQwNode(NativeRuntime.qw* _Al, Rendario.Tem.Omp.Types.Aperture* _Ptr, Rendario.Tem.Omp.Types.Aperture* _Val)
    {
        fft(_Ptr, _Val);
    }

    internal unsafe static Rendario.MetadataLib.Gas* IdentityMetaGas(Rendario.MetadataLib.Gas* _UNNAMED)
    {
        return _UNNAMED;
    }

    internal unsafe static Rendario.Tem.Omp.Types.Gas* IdentityGas(Rendario.Tem.Omp.Types.Gas* _UNNAMED)
    {
        return _UNNAMED;
    }

    /// <summary>
    /// This and the NoOp release methods that follow have empty bodies, so their arguments are left
    /// as they were.
    /// </summary>
    internal unsafe static void NoOpPvRelease(NativeRuntime.pv* thispointer, NativeRuntime.ux* _Ptr)
    {
    }

    internal unsafe static void NoOpXsRelease(NativeRuntime.xs* @this)
    {
    }

    internal unsafe static void NoOpXtRelease(NativeRuntime.xt* @this)
    {
    }

    /// <summary>
    /// Gives the object's address as a signed int pointer. CastXuToUint gives the same address as
    /// an unsigned one.
    /// </summary>
    internal unsafe static int* CastXuToInt(NativeRuntime.xu* _Obj)
    {
        return (int*)_Obj;
    }

    internal unsafe static void NoOpXwRelease(NativeRuntime.ao.__l3.xw* @this, NativeRuntime.ep _Ref)
    {
    }

    internal unsafe static uint* CastXuToUint(NativeRuntime.xu* _Obj)
    {
        return (uint*)_Obj;
    }
}
