/*
 * Provides the module-level support for a mixed managed and native wrapper around camera
 * acquisition settings. Native entry points cover exception objects, COM variants, raw memory and
 * the settings object, and small pointer helpers carry out string, allocator and buffer steps on
 * raw memory. Two pairs of switch converters map correction-mode and shutter enums between their
 * managed and unmanaged forms. The load path stores a progress message in a GCHandle held by a
 * language-support struct, and runs cleanup and exit callbacks if initialisation or domain unload
 * happens. A reference-counted lock object and 256-byte encoded exit lists are prepared by the
 * atexit initialisers.
 */
using System;
using System.Diagnostics;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using Rendario.AutoStar.Tasks.Basic;
using msclr.interop.details;
using Unmanaged = Rendario.AutoStar.Tasks.Basic.Unmanaged;

internal partial class Module1
{
	/// <summary>
	/// Set to 1 through Interlocked.Exchange in DomainUnload, so the unload body runs at most once
	/// until ResetUninitialized writes 0 again.
	/// </summary>
	[FixedAddressValueType]
	internal static int uninitialized;

	/// <summary>
	/// Progress marker that ResetVtablesProgress returns to NotStarted; the other three Progress
	/// fields below follow the same pattern with their own reset methods.
	/// </summary>
	[FixedAddressValueType]
	internal static b.Progress vtablesProgress;

	[FixedAddressValueType]
	internal static b.Progress nativeProgress;

	/// <summary>
	/// DomainUnload does nothing while this is 0, so unload work only happens after initialisation
	/// has set it.
	/// </summary>
	[FixedAddressValueType]
	internal static int initialized;

	/// <summary>
	/// Cleared by ResetIsDefaultDomain.
	/// </summary>
	[FixedAddressValueType]
	internal static bool isDefaultDomain;

	[FixedAddressValueType]
	internal static b.Progress perProcessProgress;

	[FixedAddressValueType]
	internal static b.Progress perAppDomainProgress;

	/// <summary>
	/// After _initatexit_app_domain this equals the begin pointer, which marks an exit list holding
	/// no entries yet.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Raw GCHandle value for the lock object; null means no handle is stored, in which case
	/// GetLockHandle returns null.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void* lockHandle;

	/// <summary>
	/// Number of outstanding AddLockReference calls. It is changed with plain arithmetic, not
	/// Interlocked, and RemoveLockReference calls ais when it drops to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int lockCount;

	/// <summary>
	/// Capacity of the domain exit list in entries: 32, because the list is 256 bytes and each
	/// function pointer slot takes 8 bytes.
	/// </summary>
	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;

	/// <summary>
	/// Start of the domain exit list, stored in encoded form by EncodePointer, so it has to go
	/// through DecodePointer before it is dereferenced.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// Reverses EncodePointer; the exit-list pointers above are only meaningful after decoding.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	public static extern unsafe void* DecodePointer(void* _Ptr);

	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* EncodePointer(void* _Ptr);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

	/// <summary>
	/// Allocation routine whose result AllocateBuffer stores in a bp holder; DestroyBuffer releases
	/// it through DeleteNative.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* AllocateNative(ulong p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __ExceptionPtrDestroy(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void delete(void* p0, ulong p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __ExceptionPtrCopy(void* p0, void* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DeleteNative(void* p0, ulong p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DeleteNative(void* p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __std_exception_destroy(__std_exception_data* p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void VariantInit(tagVARIANT* p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* LocalFree(void* p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ReleaseStdObject(std.eh* p0);

	/// <summary>
	/// Turns a failing HRESULT into an error; ThrowIfFailed and CopyVariant call it only for
	/// negative codes.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _com_issue_error(int p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _invalid_parameter_noinfo_noreturn();

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxQueryExceptionSize();

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxDetectRethrow(void* p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	/// <summary>
	/// Builds a settings object in the storage given by the first argument from the bm value in the
	/// second, and returns the settings pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Unmanaged.CameraAcquisitionSettings* ConstructSettings(Unmanaged.CameraAcquisitionSettings* p0, std.bm* p1);

	/// <summary>
	/// Counterpart of ConstructSettings: writes the settings in bm form through the second argument
	/// and returns that bm pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.bm* GetSettingsText(Unmanaged.CameraAcquisitionSettings* p0, std.bm* p1);

	/// <summary>
	/// The ft value is passed by pointer; GetFirstImagingValue is the matching getter, taking an ft
	/// pointer and returning one.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetFirstImagingValue(Unmanaged.CameraAcquisitionSettings* p0, Rendario.Imaging.ft* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Rendario.Imaging.ft* GetFirstImagingValue(Unmanaged.CameraAcquisitionSettings* p0, Rendario.Imaging.ft* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetDoubleValue(Unmanaged.CameraAcquisitionSettings* p0, double p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double GetDoubleValue(Unmanaged.CameraAcquisitionSettings* p0);

	/// <summary>
	/// Same pointer-in, pointer-out pattern as the first imaging value, but for an fu value.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetSecondImagingValue(Unmanaged.CameraAcquisitionSettings* p0, Rendario.Imaging.fu* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Rendario.Imaging.fu* GetSecondImagingValue(Unmanaged.CameraAcquisitionSettings* p0, Rendario.Imaging.fu* p1);

	/// <summary>
	/// The enum passed here is the unmanaged one; managed callers convert with ToUnmanaged first.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetCorrectionMode(Unmanaged.CameraAcquisitionSettings* p0, Unmanaged.CameraCorrectionMode p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Unmanaged.CameraCorrectionMode GetCorrectionMode(Unmanaged.CameraAcquisitionSettings* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetShutter(Unmanaged.CameraAcquisitionSettings* p0, Unmanaged.CameraShutter p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Unmanaged.CameraShutter GetShutter(Unmanaged.CameraAcquisitionSettings* p0);

	/// <summary>
	/// Boolean values in these flag accessors are marshalled as one byte (U1), so the native side
	/// reads and writes a single byte per flag.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetFirstFlag(Unmanaged.CameraAcquisitionSettings* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool GetFirstFlag(Unmanaged.CameraAcquisitionSettings* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetSecondFlag(Unmanaged.CameraAcquisitionSettings* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool GetSecondFlag(Unmanaged.CameraAcquisitionSettings* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetIntValue(Unmanaged.CameraAcquisitionSettings* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetIntValue(Unmanaged.CameraAcquisitionSettings* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool GetThirdFlag(Unmanaged.CameraAcquisitionSettings* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetThirdFlag(Unmanaged.CameraAcquisitionSettings* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetFourthFlag(Unmanaged.CameraAcquisitionSettings* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool GetFourthFlag(Unmanaged.CameraAcquisitionSettings* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetFifthFlag(Unmanaged.CameraAcquisitionSettings* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool GetFifthFlag(Unmanaged.CameraAcquisitionSettings* p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FreeCString(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* @new(ulong p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

	/// <summary>
	/// Second constructor for settings that also takes a bm argument; ConstructSettings has the
	/// same signature, so callers pick by intent.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Unmanaged.CameraAcquisitionSettings* ConstructSettingsFromText(Unmanaged.CameraAcquisitionSettings* p0, std.bm* p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void** __current_exception_context();

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void** __current_exception();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* _getFiberPtrId();

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void abort();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	/// <summary>
	/// Placement form of new: the size and the tag argument are ignored, and _Where comes back
	/// unchanged, so nothing is allocated and the caller keeps ownership of the storage.
	/// </summary>
	internal static unsafe void* @new(ulong __unnamed000, void* _Where, l.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Hands the exception_ptr storage to the native destroy routine; r must not be used again
	/// afterwards.
	/// </summary>
	internal static unsafe void DestroyExceptionPtr(std.exception_ptr* r)
	{
		__ExceptionPtrDestroy((void*)r);
	}

	/// <summary>
	/// Copies _Rhs into r natively and returns r, so the call can be used as an assignment
	/// expression.
	/// </summary>
	[SpecialName]
	internal static unsafe std.exception_ptr* CopyExceptionPtr(std.exception_ptr* r, std.exception_ptr* _Rhs)
	{
		__ExceptionPtrCopy((void*)r, (void*)_Rhs);
		return r;
	}

	/// <summary>
	/// Copies only the first 8 bytes of the iterator base from _Right to r and returns r.
	/// </summary>
	internal static unsafe std._Iterator_base12* CopyIteratorBase(std._Iterator_base12* r, std._Iterator_base12* _Right)
	{
		*(long*)r = *(long*)_Right;
		return r;
	}

	/// <summary>
	/// Assignment that copies nothing and returns the left operand unchanged.
	/// </summary>
	[SpecialName]
	internal static unsafe std.bk* AssignBase(std.bk* r, std.bk* A_0)
	{
		return r;
	}

	/// <summary>
	/// Transfers ownership of the buffer to the caller: the pointer is read, the holder is zeroed
	/// so it no longer refers to the memory, and the old pointer is returned.
	/// </summary>
	internal static unsafe sbyte* ReleaseBuffer(bp* r)
	{
		long num = *(long*)r;
		*(long*)r = 0L;
		return (sbyte*)num;
	}

	/// <summary>
	/// Reads the buffer pointer without giving up ownership; the holder still has to be destroyed
	/// or released.
	/// </summary>
	internal static unsafe sbyte* GetBuffer(bp* r)
	{
		return (sbyte*)(*(long*)r);
	}

	/// <summary>
	/// Frees the held pointer but leaves it stored, so the holder must not be destroyed or read
	/// again after this call.
	/// </summary>
	internal static unsafe void DestroyBuffer(bp* r)
	{
		DeleteNative((void*)(*(long*)r));
	}

	/// <summary>
	/// Overwrites the holder's pointer with a new allocation of _size bytes; any pointer it already
	/// held is not freed, so call this only on an empty holder.
	/// </summary>
	internal static unsafe bp* AllocateBuffer(bp* r, ulong _size)
	{
		*(long*)r = (long)AllocateNative(_size);
		return r;
	}

	/// <summary>
	/// Allocator assignment that copies no state and returns r.
	/// </summary>
	[SpecialName]
	internal static unsafe std.cg* AssignWideAllocator(std.cg* r, std.cg* A_0)
	{
		return r;
	}

	[SpecialName]
	internal static unsafe std.ch* AssignCharAllocator(std.ch* r, std.ch* A_0)
	{
		return r;
	}

	internal static unsafe void* @new(ulong __unnamed000, void* _Where, j.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Assignment that copies no state and returns the left operand.
	/// </summary>
	internal static unsafe Unmanaged.BasicTasksDotNetWrapperTestApi* AssignTestApi(Unmanaged.BasicTasksDotNetWrapperTestApi* r, Unmanaged.BasicTasksDotNetWrapperTestApi* A_0)
	{
		return r;
	}

	internal static unsafe Unmanaged.BasicTasksDotNetWrapperTestApi* CopyTestApi(Unmanaged.BasicTasksDotNetWrapperTestApi* r, Unmanaged.BasicTasksDotNetWrapperTestApi* A_0)
	{
		return r;
	}


	/// <summary>
	/// Negative codes are failures: hr = -1 calls _com_issue_error, while 0 or 1 return silently.
	/// </summary>
	internal static void ThrowIfFailed(int hr)
	{
		if (hr < 0)
		{
			_com_issue_error(hr);
		}
	}

	/// <summary>
	/// VariantInit runs first so r holds an empty variant before VariantCopy clears and fills it;
	/// without it, VariantCopy would treat whatever bytes r held as a variant to clear. A negative
	/// result is raised through _com_issue_error, otherwise r is returned.
	/// </summary>
	[SpecialName]
	internal static unsafe _variant_t* CopyVariant(_variant_t* r, _variant_t* varSrc)
	{
		VariantInit((tagVARIANT*)r);
		int num = VariantCopy((tagVARIANT*)r, (tagVARIANT*)varSrc);
		if (num < 0)
		{
			_com_issue_error(num);
		}
		return r;
	}

	/// <summary>
	/// Identity move: returns the same pointer and changes nothing.
	/// </summary>
	internal static unsafe std.eh* MoveStdObject(std.eh* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void* @new(ulong __unnamed000, void* _Where, e.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Placement new without a tag: returns _Where and allocates nothing.
	/// </summary>
	internal static unsafe void* @new(ulong _Size, void* _Where)
	{
		return _Where;
	}

	internal static long MaxLong()
	{
		return long.MaxValue;
	}

	internal static unsafe void* AllocateRaw(ulong _Bytes)
	{
		return @new(_Bytes);
	}

	/// <summary>
	/// Container proxy bookkeeping is empty here, so these proxy methods change no state.
	/// </summary>
	internal static unsafe void OrphanAll(std._Container_base0* r)
	{
	}

	internal static unsafe void SwapProxyAndIterators(std._Container_base0* r, std._Container_base0* A_0)
	{
	}

	internal static unsafe void AllocProxy(std._Container_base0* r, std._Fake_allocator* A_0)
	{
	}

	/// <summary>
	/// Returns r without touching the allocator or container.
	/// </summary>
	internal static unsafe std._Fake_proxy_ptr_impl* ConstructFakeProxy(std._Fake_proxy_ptr_impl* r, std._Fake_allocator* A_0, std._Container_base0* A_1)
	{
		return r;
	}

	internal static unsafe void ReleaseFakeProxy(std._Fake_proxy_ptr_impl* r)
	{
	}

	/// <summary>
	/// A null pointer yields null rather than an empty string; otherwise the string is read up to
	/// the first zero byte.
	/// </summary>
	internal static unsafe string ToManagedString(sbyte* pUnmanaged)
	{
		string result;
		if (pUnmanaged != null)
		{
			result = new string(pUnmanaged);
		}
		else
		{
			result = null;
		}
		return result;
	}

	/// <summary>
	/// Maps each of the three native correction modes by name; any other value, such as an integer
	/// cast to the enum, throws. Adding a mode means updating this and ToUnmanaged together.
	/// </summary>
	internal static CameraCorrectionMode ToManaged(Unmanaged.CameraCorrectionMode cameraCorrectionMode)
	{
		switch (cameraCorrectionMode)
		{
			case Rendario.AutoStar.Tasks.Basic.Unmanaged.CameraCorrectionMode.None:
				return CameraCorrectionMode.None;
			case Rendario.AutoStar.Tasks.Basic.Unmanaged.CameraCorrectionMode.Dark:
				return CameraCorrectionMode.Dark;
			case Rendario.AutoStar.Tasks.Basic.Unmanaged.CameraCorrectionMode.DarkAndGain:
				return CameraCorrectionMode.DarkAndGain;
			default:
				throw new Exception("Unknown camera correction mode. Cannot convert to managed type.");
		}
	}

	/// <summary>
	/// Inverse of the native-to-managed mapping; unknown managed values throw rather than default
	/// to None.
	/// </summary>
	internal static Unmanaged.CameraCorrectionMode ToUnmanaged(CameraCorrectionMode cameraCorrectionMode)
	{
		switch (cameraCorrectionMode)
		{
			case CameraCorrectionMode.None:
				return Rendario.AutoStar.Tasks.Basic.Unmanaged.CameraCorrectionMode.None;
			case CameraCorrectionMode.Dark:
				return Rendario.AutoStar.Tasks.Basic.Unmanaged.CameraCorrectionMode.Dark;
			case CameraCorrectionMode.DarkAndGain:
				return Rendario.AutoStar.Tasks.Basic.Unmanaged.CameraCorrectionMode.DarkAndGain;
			default:
				throw new Exception("Unknown camera correction mode. Cannot convert to unmanaged type.");
		}
	}

	/// <summary>
	/// Handles the four shutter values by name; anything else throws, so both shutter converters
	/// need the same cases.
	/// </summary>
	internal static CameraShutter ToManaged(Unmanaged.CameraShutter cameraShutter)
	{
		switch (cameraShutter)
		{
			case Rendario.AutoStar.Tasks.Basic.Unmanaged.CameraShutter.None:
				return CameraShutter.None;
			case Rendario.AutoStar.Tasks.Basic.Unmanaged.CameraShutter.PreSpecimen:
				return CameraShutter.PreSpecimen;
			case Rendario.AutoStar.Tasks.Basic.Unmanaged.CameraShutter.PostSpecimen:
				return CameraShutter.PostSpecimen;
			case Rendario.AutoStar.Tasks.Basic.Unmanaged.CameraShutter.PreAndPostSpecimen:
				return CameraShutter.PreAndPostSpecimen;
			default:
				throw new Exception("Unknown camera shutter. Cannot convert to managed type.");
		}
	}

	internal static Unmanaged.CameraShutter ToUnmanaged(CameraShutter cameraShutter)
	{
		switch (cameraShutter)
		{
			case CameraShutter.None:
				return Rendario.AutoStar.Tasks.Basic.Unmanaged.CameraShutter.None;
			case CameraShutter.PreSpecimen:
				return Rendario.AutoStar.Tasks.Basic.Unmanaged.CameraShutter.PreSpecimen;
			case CameraShutter.PostSpecimen:
				return Rendario.AutoStar.Tasks.Basic.Unmanaged.CameraShutter.PostSpecimen;
			case CameraShutter.PreAndPostSpecimen:
				return Rendario.AutoStar.Tasks.Basic.Unmanaged.CameraShutter.PreAndPostSpecimen;
			default:
				throw new Exception("Unknown camera shutter. Cannot convert to unmanaged type.");
		}
	}

	/// <summary>
	/// Empty release routines: the string pair and value objects passed here own nothing that these
	/// methods free.
	/// </summary>
	internal static unsafe void ReleaseWideStringPair(std.ca* r)
	{
	}

	internal static unsafe void ReleaseCharStringPair(std.cb* r)
	{
	}

	internal static unsafe void ReleaseWideStringVal(std.ce* r)
	{
	}

	internal static unsafe void ReleaseCharStringVal(std.cf* r)
	{
	}

	/// <summary>
	/// The cast means the allocator is read from the start address of the bm object itself.
	/// </summary>
	internal static unsafe std.cg* GetWideAllocator(std.bm* r)
	{
		return (std.cg*)r;
	}

	internal static unsafe void DestroyWideBuffer(std.ce._Bxty* r)
	{
	}

	internal static unsafe std.ch* GetCharAllocator(std.bl* r)
	{
		return (std.ch*)r;
	}

	internal static unsafe std.ch* GetCharAllocatorConst(std.bl* r)
	{
		return (std.ch*)r;
	}

	internal static unsafe void DestroyCharBuffer(std.cf._Bxty* r)
	{
	}

	internal static unsafe std.ch* CopyCharAllocator(std.ch* r, std.ch* _Al)
	{
		return r;
	}

	/// <summary>
	/// Compares the two values as unsigned 64-bit and returns a pointer, not a value; ties return
	/// _Left. For example, 3 and 7 returns _Right, and 5 and 5 returns _Left.
	/// </summary>
	internal static unsafe ulong* MaxOf(ulong* _Left, ulong* _Right)
	{
		ulong* result;
		if ((ulong)(*(long*)_Left) >= (ulong)(*(long*)_Right))
		{
			result = _Left;
		}
		else
		{
			result = _Right;
		}
		return result;
	}

	internal static unsafe std.cg* GetWidePairAllocator(std.ca* r)
	{
		return (std.cg*)r;
	}

	internal static unsafe void TakeWideContents(std.bm* r, std.bm* _Right)
	{
	}

	internal static unsafe void ConstructWideStringVal(std.ce* r)
	{
	}

	internal static unsafe std.ch* GetCharPairAllocator(std.cb* r)
	{
		return (std.ch*)r;
	}

	internal static unsafe std.ch* GetCharPairAllocatorConst(std.cb* r)
	{
		return (std.ch*)r;
	}

	internal static unsafe void TakeCharContents(std.bl* r, std.bl* _Right)
	{
	}

	internal static unsafe void ConstructCharStringVal(std.cf* r)
	{
	}

	/// <summary>
	/// Copies one byte from _Right into _Left.
	/// </summary>
	internal static unsafe void AssignChar(sbyte* _Left, sbyte* _Right)
	{
		*_Left = *_Right;
	}

	/// <summary>
	/// Copies one 16-bit character from _Right into _Left.
	/// </summary>
	internal static unsafe void AssignWideChar(char* _Left, char* _Right)
	{
		*(ushort*)_Left = *(ushort*)_Right;
	}

	/// <summary>
	/// Returns the pointer to the smaller unsigned value, with ties going to _Left: 7 and 3 returns
	/// _Right, and 4 and 4 returns _Left.
	/// </summary>
	internal static unsafe ulong* MinOf(ulong* _Left, ulong* _Right)
	{
		ulong* result;
		if ((ulong)(*(long*)_Right) >= (ulong)(*(long*)_Left))
		{
			result = _Left;
		}
		else
		{
			result = _Right;
		}
		return result;
	}

	internal static unsafe std.cg* ForwardWideAllocator(std.cg* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.ch* ForwardCharAllocator(std.ch* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void DestroyWidePointer(char** _Obj)
	{
	}

	/// <summary>
	/// Destination comes first: the 8-byte pointer stored at r is copied into _Obj.
	/// </summary>
	internal static unsafe void ConstructWidePointer(char** _Obj, char** r)
	{
		*(long*)_Obj = *(long*)r;
	}

	internal static unsafe char* UnfancyWide(char* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe void DestroyCharPointer(sbyte** _Obj)
	{
	}

	internal static unsafe void ConstructCharPointer(sbyte** _Obj, sbyte** r)
	{
		*(long*)_Obj = *(long*)r;
	}

	internal static unsafe sbyte* UnfancyChar(sbyte* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe std.ce* AddressOfWideVal(std.ce* _Val)
	{
		return _Val;
	}

	internal static unsafe std.ce* AddressOfWideValConst(std.ce* _Val)
	{
		return _Val;
	}

	internal static unsafe std.cf* AddressOfCharVal(std.cf* _Val)
	{
		return _Val;
	}

	internal static unsafe std.cf* AddressOfCharValConst(std.cf* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Returns long.MaxValue minus one, one less than WideAllocatorMaxSize returns.
	/// </summary>
	internal static unsafe ulong WideStringMaxSize(std.bm* r)
	{
		return 9223372036854775806uL;
	}

	/// <summary>
	/// Releases nothing, so memory from AllocateWide is not returned through this method.
	/// </summary>
	internal static unsafe void DeallocateWide(char* _Ptr, ulong _Size)
	{
	}

	internal static unsafe char* AllocateWide(std.cg* r, ulong _Count)
	{
		if (_Count > 9223372036854775807uL)
		{
			ach();
		}
		ulong num = _Count * 2uL;
		void* result;
		if (num >= 4096uL)
		{
			result = aha(num);
		}
		else if (num != 0uL)
		{
			result = @new(num);
		}
		else
		{
			result = null;
		}
		return (char*)result;
	}

	internal static unsafe std.cg* ConstructWideAllocator(std.cg* r)
	{
		return r;
	}

	/// <summary>
	/// Returns long.MaxValue, while CharAllocatorMaxSize returns ulong.MaxValue.
	/// </summary>
	internal static unsafe ulong CharStringMaxSize(std.bl* r)
	{
		return 9223372036854775807uL;
	}

	internal static unsafe void DeallocateChar(sbyte* _Ptr, ulong _Size)
	{
	}

	internal static unsafe sbyte* AllocateChar(std.ch* r, ulong _Count)
	{
		void* result;
		if (_Count >= 4096uL)
		{
			result = aha(_Count);
		}
		else if (_Count != 0uL)
		{
			result = @new(_Count);
		}
		else
		{
			result = null;
		}
		return (sbyte*)result;
	}

	internal static unsafe std.cg* GetWideAllocatorConst(std.bm* r)
	{
		return (std.cg*)r;
	}

	internal static unsafe ulong WideAllocatorMaxSize(std.cg* A_0)
	{
		return 9223372036854775807uL;
	}

	internal static unsafe ulong CharAllocatorMaxSize(std.ch* A_0)
	{
		return ulong.MaxValue;
	}

	internal static unsafe std.cg* GetWidePairAllocatorConst(std.ca* r)
	{
		return (std.cg*)r;
	}

	internal static unsafe std.cg* MoveWideAllocator(std.cg* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies the 8-byte pointer at r into _Obj; the char version below does the same.
	/// </summary>
	internal static unsafe void StoreWidePointer(char** _Obj, char** r)
	{
		*(long*)_Obj = *(long*)r;
	}

	internal static unsafe std.ch* MoveCharAllocator(std.ch* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void StoreCharPointer(sbyte** _Obj, sbyte** r)
	{
		*(long*)_Obj = *(long*)r;
	}

	internal static unsafe char** ForwardWidePointer(char** _Val)
	{
		return _Val;
	}

	internal static unsafe void* VoidifyWidePointer(char** _It)
	{
		return (void*)_It;
	}

	internal static unsafe char** MoveWidePointer(char** _Arg)
	{
		return _Arg;
	}

	internal static unsafe sbyte** ForwardCharPointer(sbyte** _Val)
	{
		return _Val;
	}

	internal static unsafe void* VoidifyCharPointer(sbyte** _It)
	{
		return (void*)_It;
	}

	internal static unsafe sbyte** MoveCharPointer(sbyte** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void* AllocateBytes(ulong _Bytes)
	{
		if (_Bytes >= 4096uL)
		{
			return aha(_Bytes);
		}
		if (_Bytes != 0uL)
		{
			return @new(_Bytes);
		}
		return null;
	}

	/// <summary>
	/// Converts a character count to bytes at 2 bytes each, after sending counts above
	/// long.MaxValue to ach; 100 characters gives 200.
	/// </summary>
	internal static ulong WideByteCount(ulong _Count)
	{
		if (_Count > 9223372036854775807uL)
		{
			ach();
		}
		return _Count * 2uL;
	}

	/// <summary>
	/// Narrow characters are one byte each, so the count is returned as is.
	/// </summary>
	internal static ulong CharByteCount(ulong _Count)
	{
		return _Count;
	}

	internal static unsafe char** AddressOfWidePointer(char** _Arg)
	{
		return _Arg;
	}

	internal static unsafe sbyte** AddressOfCharPointer(sbyte** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void* @new(ulong __unnamed000, void* _Where, d.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static unsafe void* @new(ulong __unnamed000, void* _Where, i.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Widens count to ulong and forwards to the other overload. count must not be negative,
	/// because widening a negative int gives a huge unsigned count.
	/// </summary>
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static unsafe void __ehvec_dtor(void* ptr, ulong size, int count, delegate*<void*, void> destructor)
	{
		__ehvec_dtor(ptr, size, (ulong)count, destructor);
	}

	/// <summary>
	/// Wraps both the original load failure and the later one, so neither is lost when cleanup also
	/// throws.
	/// </summary>
	internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
	{
		throw new b.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowModuleLoadException(string errorMessage)
	{
		throw new b.ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
	{
		throw new b.ModuleLoadException(errorMessage, innerException);
	}

	/// <summary>
	/// Adds the handler to the module uninitialiser's list; RegisterUnloadHandlers uses it to hook
	/// DomainUnload.
	/// </summary>
	internal static void RegisterUninitializeHandler(EventHandler handler)
	{
		b.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Returns true only when the stored reason is neither 0 nor 1.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		uint num = (uint)__scrt_native_dllmain_reason;
		if (num != 0 && num != 1)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Does no work: it keeps a boxed value alive and returns 0.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe int EmptyDomainCallback(void* cookie)
	{
		GC.KeepAlive((object)int.MaxValue);
		return 0;
	}

	/// <summary>
	/// True in either of two cases: ahj() holds and wv is false, or ahk() holds, xb is false and
	/// native startup is still uninitialized. Otherwise false.
	/// </summary>
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsInitialization()
	{
		int result;
		if ((ahj() && !wv) || (ahk() && !xb && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Exposes the wt flag as a one-byte bool.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ReadStartupFlag()
	{
		return wt;
	}

	internal static void ResetInitialized()
	{
		initialized = 0;
	}

	internal static void ResetUninitialized()
	{
		uninitialized = 0;
	}

	internal static void ResetIsDefaultDomain()
	{
		isDefaultDomain = false;
	}

	internal static void ResetPerProcessProgress()
	{
		perProcessProgress = b.Progress.NotStarted;
	}

	internal static void ResetVtablesProgress()
	{
		vtablesProgress = b.Progress.NotStarted;
	}

	internal static void ResetPerAppDomainProgress()
	{
		perAppDomainProgress = b.Progress.NotStarted;
	}

	internal static void ResetNativeProgress()
	{
		nativeProgress = b.Progress.NotStarted;
	}

	/// <summary>
	/// The message is stored before ahn runs, so if ahn fails, the load exception reports this
	/// default-domain text.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe void InitializeDefaultDomain(b.LanguageSupport* r)
	{
		SetHandleMessage((jw*)r, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		ahn();
	}

	/// <summary>
	/// The message is set first so a failure while registering reports the unload-registration
	/// text; the handler forwards to DomainUnload.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void RegisterUnloadHandlers(b.LanguageSupport* r)
	{
		SetHandleMessage((jw*)r, "The C++ module failed to load during registration for the unload events.\n");
		RegisterUninitializeHandler(delegate (object A_0, EventArgs A_1)
		{
			DomainUnload(A_0, A_1);
		});
	}

	[SecurityCritical]
	internal static void CallAppExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs _exit_callback and clears wv. If wy is set, it calls _cexit, returns native startup to
	/// uninitialized and clears wy, so that block runs once. Finally it clears xb and returns 0.
	/// </summary>
	[SecurityCritical]
	internal static unsafe int ExitDomainCallback(void* cookie)
	{
		_exit_callback();
		wv = false;
		if (wy)
		{
			_cexit();
			__scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
			wy = false;
		}
		xb = false;
		return 0;
	}

	/// <summary>
	/// Runs only when initialized is non-zero and this is the first call, because
	/// Interlocked.Exchange returns the old value. The callback runs after ww is decremented, and
	/// aie runs only when that decrement reached zero.
	/// </summary>
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void DomainUnload(object A_0, EventArgs A_1)
	{
		if (initialized != 0 && Interlocked.Exchange(ref uninitialized, 1) == 0)
		{
			bool flag = Interlocked.Decrement(ref ww) == 0;
			CallAppExitCallback();
			if (flag)
			{
				aie();
			}
		}
	}

	/// <summary>
	/// Undoes the increment made during initialisation and runs the exit callback. If this cleanup
	/// throws, the cleanup error and the original exception are rethrown together as a nested
	/// module load exception; non-CLS exceptions pass null as the nested one.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static unsafe void CleanupOnError(b.LanguageSupport* r, Exception innerException)
	{
		try
		{
			bool flag = Interlocked.Decrement(ref ww) == 0;
			CallAppExitCallback();
			if (flag)
			{
				aie();
			}
		}
		catch (Exception nestedException)
		{
			ThrowNestedModuleLoadException(innerException, nestedException);
		}
		catch
		{
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	/// <summary>
	/// Allocates the GCHandle whose target later holds the stage message; DestroyLanguageSupport
	/// must free it.
	/// </summary>
	[SecurityCritical]
	internal static unsafe b.LanguageSupport* ConstructLanguageSupport(b.LanguageSupport* r)
	{
		AllocHandle((jw*)r);
		return r;
	}

	[SecurityCritical]
	internal static unsafe void DestroyLanguageSupport(b.LanguageSupport* r)
	{
		FreeHandle((jw*)r);
	}

	/// <summary>
	/// The increment sits in a finally inside a constrained region, so it cannot be split from
	/// setting flag. That way flag is true exactly when ww was raised, and only then does
	/// CleanupOnError run to undo it. The error text is read back from the handle, so it reflects
	/// the last stage message set, possibly by aib.
	/// </summary>
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal static unsafe void InitializeLanguageSupport(b.LanguageSupport* r)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetHandleMessage((jw*)r, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref ww);
				flag = true;
			}
			aib(r);
		}
		catch (Exception innerException)
		{
			if (flag)
			{
				CleanupOnError(r, innerException);
			}
			ThrowModuleLoadException(GetHandleMessage((jw*)r), innerException);
		}
		catch
		{
			if (flag)
			{
				CleanupOnError(r, null);
			}
			ThrowModuleLoadException(GetHandleMessage((jw*)r), null);
		}
	}

	/// <summary>
	/// Reads the first 8 bytes of r as a GCHandle and returns its target as a string; AllocHandle
	/// must have run first.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe string GetHandleMessage(jw* r)
	{
		IntPtr value = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)value;
		return (string)gCHandle.Target;
	}

	/// <summary>
	/// Replaces the handle's target with t and returns r, so each load stage can record its own
	/// failure text.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe jw* SetHandleMessage(jw* r, string t)
	{
		IntPtr value = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Target = t;
		return r;
	}

	/// <summary>
	/// Frees the GCHandle and zeroes the stored value so the struct no longer holds a freed handle.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeHandle(jw* r)
	{
		IntPtr value = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(long*)r = 0L;
	}

	/// <summary>
	/// Allocates a normal handle with a null target and stores its value in the first 8 bytes of r.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe jw* AllocHandle(jw* r)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(long*)r = (long)intPtr;
		return r;
	}

	/// <summary>
	/// Returns the lock's GCHandle boxed as a ValueType, or null when no handle value is stored.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe ValueType GetLockHandle()
	{
		if (lockHandle != null)
		{
			IntPtr value = new IntPtr(lockHandle);
			return (ValueType)GCHandle.FromIntPtr(value);
		}
		return null;
	}

	/// <summary>
	/// Clears the stored handle before aiq receives the new object.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void SetLockObject(object value)
	{
		lockHandle = null;
		aiq(value);
	}

	/// <summary>
	/// Reports whether air() returns a non-null object.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLockCreated()
	{
		int result;
		if (air() == null)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// The first reference creates a new lock object and restarts the count at 0, so after the
	/// first call lockCount is 1 and after a second it is 2.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void AddLockReference()
	{
		if (!IsLockCreated())
		{
			SetLockObject(new object());
			lockCount = 0;
		}
		lockCount = lockCount + 1;
	}

	/// <summary>
	/// Decrements without an underflow check; at exactly 0 it calls ais, so calls must pair with
	/// AddLockReference.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void RemoveLockReference()
	{
		lockCount = lockCount + -1;
		if (lockCount == 0)
		{
			ais();
		}
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void EnterLock()
	{
		Monitor.Enter(air());
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ExitLock()
	{
		Monitor.Exit(air());
	}

	/// <summary>
	/// Enters the monitor only when a lock object exists, and returns whether it did; TryExitLock
	/// mirrors this.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterLock()
	{
		bool result = false;
		if (IsLockCreated())
		{
			EnterLock();
			result = true;
		}
		return result;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitLock()
	{
		bool result = false;
		if (IsLockCreated())
		{
			ExitLock();
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Adds a reference, creating the lock if needed, and then reports whether a lock object
	/// exists.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnsureLock()
	{
		AddLockReference();
		return IsLockCreated();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ReleaseLock()
	{
		RemoveLockReference();
	}

	/// <summary>
	/// Runs only when EnsureLock reports a lock. It then allocates 256 bytes, stores the encoded
	/// start pointer in both yv and yz to mark an empty list, and sets the capacity to 32
	/// eight-byte entries. Returns 1 in that case and 0 otherwise.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe int _initatexit_m()
	{
		bool flag = true;
		int result = 0;
		if (EnsureLock() == flag)
		{
			result = 1;
			IntPtr intPtr = Marshal.AllocHGlobal(256);
			yv = (delegate*<void>*)EncodePointer((void*)intPtr);
			yz = yv;
			yw = 32uL;
		}
		return result;
	}

	/// <summary>
	/// Same setup as the process-wide version but for the domain list, and it returns 1 even when
	/// EnsureLock reports no lock.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe int _initatexit_app_domain()
	{
		bool flag = true;
		if (EnsureLock() == flag)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(256);
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer((void*)intPtr);
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32uL;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal static System.ModuleHandle GetModuleHandle()
	{
		return typeof(b.ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Treats the pointer's value as a metadata token, truncated to int, resolves it in this module
	/// and returns the method's native entry point.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		System.ModuleHandle moduleHandle = GetModuleHandle();
		System.RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)(void*)methodToken);
		IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
