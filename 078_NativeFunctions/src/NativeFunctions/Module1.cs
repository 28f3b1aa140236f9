/*
 * Provides small helpers over raw native memory for a layer-based display client. GCHandle values
 * are kept in 64-bit slots so that native objects can refer to managed objects such as layers and
 * cursors. Iterator helpers step raw pointers over 12-byte Binding elements and 8-byte
 * interface-pointer elements. Allocation helpers cap their byte sizes and have matching release
 * helpers, and COM-style methods fill out-parameters and return status codes. Most helpers touch
 * only the first 8 or 4 bytes of the object passed in, so they assume that object begins with a
 * pointer, a handle or a 32-bit field. A handle slot goes through allocate, read or set Target,
 * then free, and freeing also zeroes the slot.
 */
using NativeFunctions;
using System.Runtime.InteropServices;
using __int64 = System.Int64;
using size_t = System.UInt64;
namespace NativeFunctions
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System.Security;

	internal partial class Module1
	{
		/// <summary>
		/// The three delete overloads are implemented in native code. This one also receives a byte
		/// size, and the deleting helpers below pass 4.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		unsafe internal static extern void delete(void* p0, size_t p1) ;

		[MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		unsafe internal static extern void delete(void* p0, std.nothrow_t* p1) ;

		[MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		unsafe internal static extern void delete(void* p0) ;

		/// <summary>
		/// Native routine applied to a range of 8-byte elements given as first and past-the-end
		/// pointers. npt and npu forward to it.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		unsafe internal static extern void __std_reverse_trivially_swappable_8(void* p0, void* p1) ;

		/// <summary>
		/// Exchanges only the first 8 bytes of the two objects. Any bytes after the first 8 stay
		/// where they are.
		/// </summary>
		unsafe internal static void nfl(ATL.agv* a, ATL.agv* other)
{
			var tmp = *((__int64*)(a));
			*((__int64*)(a)) = *((__int64*)(other));
			*((__int64*)(other)) = tmp;
		}

		/// <summary>
		/// Zeroes the leading 64-bit field and returns the same pointer, so the call can be
		/// chained.
		/// </summary>
		unsafe internal static ATL.agv* nfm(ATL.agv* a)
{
			*((__int64*)(a)) = (long)(0);
			return a;
		}

		/// <summary>
		/// Reinterprets a raw pointer as a GCHandle through its IntPtr form. This is the inverse of
		/// nfo, so p must be a value that nfo produced from a live handle.
		/// </summary>
		unsafe internal static GCHandle nfn(void* p)
{
			IntPtr src = new IntPtr(p);
			var h = ((GCHandle)(src));
			return h;
		}

		unsafe internal static void* nfo( ref GCHandle h)
{
			IntPtr src = ((IntPtr)(h));
			var p = src.ToPointer();
			return p;
		}

		/// <summary>
		/// Reads the handle stored in the first 8 bytes and casts its Target. An empty target gives
		/// null, and a target of another type makes the cast throw.
		/// </summary>
		unsafe internal static Rendario.Imaging.DisplayClient.ImageLUTLayer nfy(Rendario.clr.agz* a)
{
			var h = nfn((void*)(*((__int64*)(a))));
			return ((Rendario.Imaging.DisplayClient.ImageLUTLayer)(h.Target));
		}

		/// <summary>
		/// Resets the static GUID field to GUID_NULL. nga does the same for a second field.
		/// </summary>
		unsafe internal static void nfz()
{
			fog = GUID_NULL;
		}

		unsafe internal static void nga()
{
			foe = GUID_NULL;
		}

		[SpecialName]
		unsafe internal static std.ahw* ngm(std.ahw* a, std.ahw* A_0)
{
			return a;
		}

		unsafe internal static DisplayClientLib.IInputLayer** ngo(ATL.ahy* a)
{
			return ((DisplayClientLib.IInputLayer**)(a));
		}

		unsafe internal static DisplayClientLib.IInputLayer* ngp(ATL.ahy* a)
{
			return ((DisplayClientLib.IInputLayer*)(*((__int64*)(a))));
		}

		unsafe internal static ATL.ahx* ngr(ATL.ahx* a)
{
			*((__int64*)(a)) = (long)(0);
			return a;
		}

		/// <summary>
		/// Runs ngy on the object, then frees it with delete (size 4) only when bit 0 of A_0 is
		/// set. The same address is returned either way, so when that bit is set the caller must
		/// not use the result as a live object.
		/// </summary>
		unsafe internal static void* ngs(ATL.aho* a, uint A_0)
{
			ngy(a);
			if (0 != ((uint)(A_0 & 1)))
			{
				delete(a, 4);
			}
			return a;
		}

		/// <summary>
		/// Same sequence as ngs, but runs ngz before the optional delete.
		/// </summary>
		unsafe internal static void* ngt(ATL.ahn* a, uint A_0)
{
			ngz(a);
			if (0 != ((uint)(A_0 & 1)))
			{
				delete(a, 4);
			}
			return a;
		}

		unsafe internal static ATL.ahy* ngu(ATL.ahy* a)
{
			*((__int64*)(a)) = (long)(0);
			return a;
		}

		unsafe internal static void ngv(ATL.aho* a)
{
			ngy(a);
		}

		/// <summary>
		/// Clears the 32-bit leading field without touching anything after it.
		/// </summary>
		unsafe internal static ATL.aho* ngw(ATL.aho* a)
{
			*((int*)(a)) = (int)(0);
			return a;
		}

		unsafe internal static void ngx(ATL.ahn* a)
{
			ngz(a);
		}
		
		/// <summary>
		/// Clears the leading field before calling nha, so that nha starts from zero. A negative
		/// result goes to ktb instead of being returned, and the object pointer is returned in
		/// every case.
		/// </summary>
		unsafe internal static ATL.aho* ngw(ATL.aho* a, DisplayClientLib.IInputLayer* p)
{
			*((int*)(a)) = ((int)(0));
			var hr = nha(a, p);
			if (hr < 0)
			{
				ktb(hr);
			}
			return a;
		}
		
		unsafe internal static void nhd()
{
			kqk();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		unsafe internal static bool nhe(short v)
{
			return 0 != ((char)((0 == v) ? 0 : 1));
		}

		[System.Security.SecuritySafeCritical]
		unsafe internal static System.Windows.Forms.Cursor nia(aiv* a)
 {
			var h = ((GCHandle)(new IntPtr(*((__int64*)(a)))));
			return ((System.Windows.Forms.Cursor)(h.Target));
		}

		[System.Security.SecuritySafeCritical]
		unsafe internal static System.Windows.Forms.Cursor nib(aiv* a)
 {
			var h = ((GCHandle)(new IntPtr(*((__int64*)(a)))));
			return ((System.Windows.Forms.Cursor)(h.Target));
		}

		[System.Security.SecurityCritical, System.Diagnostics.DebuggerStepThrough]
		unsafe internal static aiv* nic(aiv* a, System.Windows.Forms.Cursor t)
 {
			var h = ((GCHandle)(new IntPtr(*((__int64*)(a)))));
			h.Target = t;
			return a;
		}

		[System.Security.SecurityCritical, System.Diagnostics.DebuggerStepThrough]
		unsafe internal static void nid(aiv* a)
 {
			var h = ((GCHandle)(new IntPtr(*((__int64*)(a)))));
			h.Free();
			*((__int64*)(a)) = (long)(0);
		}

		[System.Security.SecuritySafeCritical, System.Diagnostics.DebuggerStepThrough]
		unsafe internal static aiv* nie(aiv* a)
 {
			var p = ((IntPtr)(System.Runtime.InteropServices.GCHandle.Alloc( null)));
			*((__int64*)(a)) = ((__int64)(p.ToPointer()));
			return a;
		}

		/// <summary>
		/// Same read path as nia, but it decodes the handle with njg and casts to InputLayer.
		/// </summary>
		unsafe internal static Rendario.Imaging.DisplayClient.InputLayer nif(Rendario.clr.aiw* a)
{
			var h = njg((void*)(*((__int64*)(a))));
			return ((Rendario.Imaging.DisplayClient.InputLayer)(h.Target));
		}

		unsafe internal static Rendario.clr.aiw* nig(Rendario.clr.aiw* a, Rendario.Imaging.DisplayClient.InputLayer t)
{
			var h = njg((void*)(*((__int64*)(a))));
			h.Target = t;
			return a;
		}

		unsafe internal static void nih(Rendario.clr.aiw* a)
{
			var h = njg((void*)(*((__int64*)(a))));
			h.Free();
			*((__int64*)(a)) = (long)(0);
		}

		/// <summary>
		/// Allocates a weak handle, so the stored InputLayer can still be collected. After
		/// collection nif returns null.
		/// </summary>
		unsafe internal static Rendario.clr.aiw* nii(Rendario.clr.aiw* a)
{
			var h = GCHandle.Alloc(null, GCHandleType.Weak);
			*((__int64*)(a)) = ((__int64)(njh(ref h)));
			return a;
		}

		/// <summary>
		/// Null out-pointer gives a fixed negative error code. Otherwise it writes a count of 1 and
		/// returns 0.
		/// </summary>
		unsafe internal static int nim(ATL.air* a, uint* pctinfo)
{
			if ((uint*)(0) == pctinfo)
			{
				return ((int)(-2147467261));
			}
			*((int*)(pctinfo)) = 1;
			return 0;
		}
		
		unsafe internal static GCHandle njg(void* p)
{
			IntPtr src = new IntPtr(p);
			var h = ((GCHandle)(src));
			return h;
		}

		unsafe internal static void* njh(ref GCHandle h)
{
			IntPtr src = ((IntPtr)(h));
			var p = src.ToPointer();
			return p;
		}
		
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe internal static bool njj(std.ahr* a, std.ahr* _Right)
{
			var ret = (byte)((*((__int64*)(a)) == *((__int64*)(_Right))) ? 0 : 1) != 0;
			return ret;
		}

		/// <summary>
		/// Advances the stored pointer by one 12-byte Binding. For example, 0x1000 becomes 0x100C.
		/// </summary>
		unsafe internal static std.ahq* njl(std.ahq* a)
{
			*((__int64*)(a)) += 12;
			return a;
		}

		unsafe internal static DisplayClientLib.Binding* njm(std.ahq* a)
{
			return ((DisplayClientLib.Binding*)(*((__int64*)(a))));
		}

		/// <summary>
		/// Copies the container's leading pointer into iterator e and returns e.
		/// </summary>
		unsafe internal static std.ahq* njp(std.aib* a, std.ahq* e)
{
			*((__int64*)(e)) = *((__int64*)(a));
			return e;
		}

		unsafe internal static void njr(std.aib* a, DisplayClientLib.Binding* _Val)
{
			njs(a, _Val);
		}

		unsafe internal static void nju(std.aib* a)
{
			nku(a);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		unsafe internal static bool njv(std.aht* a, std.aht* _Right)
{
			return (byte)((*((__int64*)(a)) == *((__int64*)(_Right))) ? 0 : 1) != 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		unsafe internal static bool njw(std.aht* a, std.aht* _Right)
{
			return (byte)((*((__int64*)(a)) == *((__int64*)(_Right))) ? 1 : 0) != 0;
		}

		/// <summary>
		/// Advances by one 8-byte element, the size of an interface pointer.
		/// </summary>
		unsafe internal static std.ahs* njy(std.ahs* a)
{
			*((__int64*)(a)) += 8;
			return a;
		}

		unsafe internal static Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** njz(std.ahs* a)
{
			return ((Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal**)(*((__int64*)(a))));
		}

		unsafe internal static std.ahs* nkb(std.aic* a, std.ahs* e)
{
			*((__int64*)(e)) = *((__int64*)(a));
			return e;
		}

		unsafe internal static void nkd(std.aic* a, Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** _Val)
{
			nke(a, _Val);
		}

		unsafe internal static void nkg(std.aic* a)
{
			nlh(a);
		}

		unsafe internal static Rendario.Imaging.DisplayClient.Internal.Com.IInputLayerInternal* nkh(Rendario.Imaging.DisplayClient.Internal.Com.IInputLayerInternal* a)
{
			return a;
		}

		unsafe internal static DisplayClientLib.Binding* nki(DisplayClientLib.Binding* _Val)
{
			return _Val;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		unsafe internal static bool nkk(std.ahr* a, std.ahr* _Right)
{
			return (byte)((*((__int64*)(a)) == *((__int64*)(_Right))) ? 1 : 0) != 0;
		}

		unsafe internal static std.ahr* nkl(std.ahr* a)
{
			*((__int64*)(a)) += 12;
			return a;
		}

		/// <summary>
		/// Moves the iterator by _Off elements of 12 bytes, and _Off may be negative. For example,
		/// _Off = -2 moves it back 24 bytes.
		/// </summary>
		unsafe internal static std.ahq* nkm(std.ahq* a, __int64 _Off)
{
			*((__int64*)(a)) += (_Off * 12);
			return a;
		}

		unsafe internal static DisplayClientLib.Binding* nkn(std.ahq* a)
{
			return ((DisplayClientLib.Binding*)(*((__int64*)(a))));
		}

		/// <summary>
		/// Sets the iterator to _Parg. The container argument is not read.
		/// </summary>
		unsafe internal static std.ahq* nko(std.ahq* a, DisplayClientLib.Binding* _Parg, std._Container_base0* _Pvector)
{
			*((__int64*)(a)) = ((__int64)(_Parg));
			return a;
		}

		unsafe internal static DisplayClientLib.Binding** nkq(std.aie* a)
{
			return ((DisplayClientLib.Binding**)(a));
		}

		unsafe internal static DisplayClientLib.Binding** tds(std.aie* a)
{
			return ((DisplayClientLib.Binding**)(a));
		}

		unsafe internal static std.aif* nkr(std.aie* a)
{
			return ((std.aif*)(a));
		}

		unsafe internal static std.aig* nks(std.aie* a)
{
			return ((std.aig*)(a));
		}

		/// <summary>
		/// Empty body, like the other empty helpers in this class. Calling it does not change the
		/// range it is given.
		/// </summary>
		unsafe internal static void nkt(std.aib* a, DisplayClientLib.Binding* A_0, DisplayClientLib.Binding* A_1)
{
		}

		unsafe internal static void nkx(std.aht* a, std.aht* A_0)
{
		}

		unsafe internal static std.aht* nky(std.aht* a)
{
			*((__int64*)(a)) += 8;
			return a;
		}

		unsafe internal static Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** nkz(std.aht* a)
{
			return ((Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal**)(*((__int64*)(a))));
		}

		/// <summary>
		/// Moves by _Off elements of 8 bytes. For example, _Off = 3 adds 24 bytes.
		/// </summary>
		unsafe internal static std.ahs* nla(std.ahs* a, __int64 _Off)
{
			*((__int64*)(a)) += (_Off * 8);
			return a;
		}

		unsafe internal static std.ahs* nlb(std.ahs* a, Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** _Parg, std._Container_base0* _Pvector)
{
			*((__int64*)(a)) = ((__int64)(_Parg));
			return a;
		}

		unsafe internal static Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal*** nld(std.aih* a)
{
			return ((Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal***)(a));
		}

		unsafe internal static std.aii* nle(std.aih* a)
{
			return ((std.aii*)(a));
		}

		unsafe internal static std.aij* nlf(std.aih* a)
{
			return ((std.aij*)(a));
		}

		unsafe internal static void nlg(std.aic* a, Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** A_0, Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** A_1)
{
		}

		unsafe internal static Rendario.Imaging.DisplayClient.Internal.Com.ILayerInternal* nlm(Rendario.Imaging.DisplayClient.Internal.Com.ILayerInternal* a)
{
			return a;
		}

		unsafe internal static std.aif* nln(std.aik* a)
{
			return ((std.aif*)(a));
		}

		unsafe internal static std.aig* nlo(std.aik* a)
{
			return ((std.aig*)(a));
		}

		unsafe internal static void nlp(std.ahr* a, std.ahr* A_0)
{
		}

		unsafe internal static std.ahr* nlq(std.ahr* a, __int64 _Off)
{
			*((__int64*)(a)) += (_Off * 12);
			return a;
		}

		unsafe internal static DisplayClientLib.Binding* nlr(std.ahr* a)
{
			return ((DisplayClientLib.Binding*)(*((__int64*)(a))));
		}

		unsafe internal static std.ahr* nls(std.ahr* a, DisplayClientLib.Binding* _Parg, std._Container_base0* _Pvector)
{
			*((__int64*)(a)) = ((__int64)(_Parg));
			return a;
		}

		unsafe internal static std.aif* tdt(std.aie* a)
{
			return ((std.aif*)(a));
		}

		unsafe internal static void nlu(std.aie* a)
{
		}

		unsafe internal static void nlw(std.aib* a, DisplayClientLib.Binding* _First, DisplayClientLib.Binding* _Last)
{
		}

		/// <summary>
		/// Releases a Binding buffer through lhk using _Count*12 bytes. The count must equal the
		/// one given to nnu, or the size passed on will not match the allocation.
		/// </summary>
		unsafe internal static void nly(std.aig* a, DisplayClientLib.Binding* _Ptr, size_t _Count)
{
			lhk(_Ptr, (_Count * 12));
		}

		unsafe internal static std.aii* nlz(std.ail* a)
{
			return ((std.aii*)(a));
		}

		unsafe internal static std.aij* nma(std.ail* a)
{
			return ((std.aij*)(a));
		}

		unsafe internal static std.aht* nmb(std.aht* a, __int64 _Off)
{
			*((__int64*)(a)) += (_Off * 8);
			return a;
		}

		unsafe internal static std.aht* nmc(std.aht* a, Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** _Parg, std._Container_base0* _Pvector)
{
			*((__int64*)(a)) = ((__int64)(_Parg));
			return a;
		}

		unsafe internal static void nme(std.aih* a)
{
		}

		unsafe internal static void nmf(std.aic* a, Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** _First, Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** _Last)
{
		}

		/// <summary>
		/// Release counterpart of noe, using _Count*8 bytes.
		/// </summary>
		unsafe internal static void nmi(std.aij* a, Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** _Ptr, size_t _Count)
{
			lhk(_Ptr, (_Count * 8));
		}

		unsafe internal static std.aif* tdz(std.aik* a)
{
			return ((std.aif*)(a));
		}

		unsafe internal static Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal*** tdw(std.aih* a)
{
			return ((Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal***)(a));
		}

		unsafe internal static std.aii* tdx(std.aih* a)
{
			return ((std.aii*)(a));
		}
		
		unsafe internal static std.aii* tec(std.ail* a)
{
			return ((std.aii*)(a));
		}

		unsafe internal static stdext.ahp* nmm(stdext.ahp* a, std.ahq _First, std.ahq _Last, stdext.ahp _Dest)
{
			nol(a, _First, _Last, _Dest);
			return a;
		}

		internal static void nmn(std.be A_0)
{
		}

		[return: MarshalAs(UnmanagedType.U1)]
		internal static bool nmo(short s)
{
			return 0 != ((char)((0 == s) ? 0 : 1));
		}

		/// <summary>
		/// true becomes -1 and false becomes 0. nhe and nmo map any nonzero value back to true, so
		/// a round trip keeps the value.
		/// </summary>
		internal static short nmp([MarshalAs(UnmanagedType.U1)] bool s)
{
			var ret = (short)(s ? -1 : 0);
			return ret;
		}

		unsafe internal static std.aif* nms(std.aif* _Val)
{
			return _Val;
		}

		unsafe internal static DisplayClientLib.Binding* nmu(DisplayClientLib.Binding* _Ptr)
{
			return _Ptr;
		}

		unsafe internal static void nmv(std.aig* A_0, DisplayClientLib.Binding* _Ptr)
{
		}

		unsafe internal static DisplayClientLib.Binding* nmw(DisplayClientLib.Binding* _Arg)
{
			return _Arg;
		}

		unsafe internal static std.aii* nmz(std.aii* _Val)
{
			return _Val;
		}

		unsafe internal static Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** nnb(Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** _Ptr)
{
			return _Ptr;
		}

		unsafe internal static void nnc(std.aij* A_0, Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** _Ptr)
{
		}

		unsafe internal static Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** nnd(Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** _Arg)
{
			return _Arg;
		}

		/// <summary>
		/// Copies one 8-byte interface pointer from *_Val into the slot at _Ptr. No reference count
		/// is changed here.
		/// </summary>
		unsafe internal static void nne(std.aij* A_0, Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** _Ptr, Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** _Val)
{
			*((__int64*)(_Ptr)) = *((__int64*)(_Val));
		}

		unsafe internal static DisplayClientLib.Binding* nng(DisplayClientLib.Binding* _Val)
{
			return _Val;
		}

		unsafe internal static void nni(DisplayClientLib.Binding* _First, DisplayClientLib.Binding* _Last, std.aig* _Al)
{
		}

		unsafe internal static void nnj(Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** _First, Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** _Last, std.aij* _Al)
{
		}

		[return: MarshalAs(UnmanagedType.U1)]
		internal static bool nnl([MarshalAs(UnmanagedType.U1)] bool v)
{
			return 0 != ((char)((false == v) ? 0 : 1));
		}

		/// <summary>
		/// Largest element count whose size in 12-byte units fits in 64 bits: 1537228672809129301 *
		/// 12 = 18446744073709551612. nog returns the same limit.
		/// </summary>
		unsafe internal static size_t nnt(std.aib* a)
{
			return 1537228672809129301ul;
		}

		unsafe internal static DisplayClientLib.Binding* nnu(std.aig* a, size_t _Count)
{
			var _Sz = (_Count * 12);
			if (_Count > 1537228672809129301ul)
			{
				_Sz = ulong.MaxValue;
			}
			void* _Ptr;
			if (_Sz >= 4096u)
			{
				_Ptr = lgz(_Sz);
			}
			else if (_Sz != 0)
			{
				_Ptr = @new(_Sz);
			}
			else
			{
				_Ptr = null;
			}
			return ((DisplayClientLib.Binding*)(_Ptr));
		}

		unsafe internal static std.aig* nnv(std.aig* a)
{
			return a;
		}

		/// <summary>
		/// Largest count of 8-byte elements whose byte size fits in 64 bits, since
		/// 2305843009213693951 * 8 = 18446744073709551608. noi returns the same.
		/// </summary>
		unsafe internal static size_t noc(std.aic* a)
{
			return 2305843009213693951ul;
		}

		unsafe internal static Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** noe(std.aij* a, size_t _Count)
{
			var _Sz = (_Count * 8);
			if (_Count > 2305843009213693951ul)
			{
				_Sz = ulong.MaxValue;
			}
			void* _Ptr;
			if (_Sz >= 4096u)
			{
				_Ptr = lgz(_Sz);
			}
			else if (_Sz != 0)
			{
				_Ptr = @new(_Sz);
			}
			else
			{
				_Ptr = null;
			}
			return ((Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal**)(_Ptr));
		}

		unsafe internal static std.aij* nof(std.aij* a)
{
			return a;
		}

		unsafe internal static size_t nog(std.aig* A_0)
{
			return 1537228672809129301ul;
		}
		
		unsafe internal static std.aig* tdu(std.aie* a)
{
			return ((std.aig*)(a));
		}

		unsafe internal static size_t noi(std.aij* A_0)
{
			return 2305843009213693951ul;
		}
		
		unsafe internal static std.aij* tdy(std.aih* A_0)
{
			return ((std.aij*)(A_0));
		}

		unsafe internal static std.aig* tea(std.aik* A_0)
{
			return ((std.aig*)(A_0));
		}
		
		unsafe internal static std.aij* ted(std.ail* A_0)
{
			return ((std.aij*)(A_0));
		}

		unsafe internal static Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** non(std.ahs* _Iter)
{
			return ((Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal**)(*((__int64*)(_Iter))));
		}

		unsafe internal static std.ahs* nop(std.ahs* _Iter, Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** _Right)
{
			*((__int64*)(_Iter)) = ((__int64)(_Right));
			return _Iter;
		}


		/// <summary>
		/// When the range before _Mid is empty the result is _Last, and when the range after _Mid
		/// is empty it is _First. Only when both parts are non-empty does it call nph with a
		/// random-access tag.
		/// </summary>
		unsafe internal static Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** noq(Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** _First, Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** _Mid, Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** _Last)
{
			if (_First == _Mid)
			{
				return _Last;
			}
			if (_Mid == _Last)
			{
				return _First;
			}
			var _UTag = default(std.random_access_iterator_tag);
			return nph(_First, _Mid, _Last, _UTag);
		}
		
		unsafe internal static std._Really_trivial_ptr_iterator_tag* nor(std._Really_trivial_ptr_iterator_tag* a, DisplayClientLib.Binding** A_0, DisplayClientLib.Binding** A_1)
{
			return a;
		}

		unsafe internal static std._Really_trivial_ptr_iterator_tag* nou(std._Really_trivial_ptr_iterator_tag* a, Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal*** A_0, Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal*** A_1)
{
			return a;
		}

		unsafe internal static void now(DisplayClientLib.Binding* A_0, DisplayClientLib.Binding* A_1, std.aig* A_2, std.be A_3)
{
		}

		unsafe internal static void nox(Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** A_0, Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** A_1, std.aij* A_2, std.be A_3)
{
		}

		/// <summary>
		/// Byte size for _Count Binding elements, saturating at ulong.MaxValue past the same limit
		/// that nnu uses.
		/// </summary>
		internal static size_t noz(size_t _Count)
{
			var _Sz = _Count * 12;
			var ret = (_Count <= 1537228672809129301ul) ? _Sz : ulong.MaxValue;
			_Sz = ret;
			return ret;
		}
		
		unsafe internal static DisplayClientLib.Binding* npc(std.ahq* _Iter)
{
			return ((DisplayClientLib.Binding*)(*((__int64*)(_Iter))));
		}
		
		unsafe internal static DisplayClientLib.Binding* npk(DisplayClientLib.Binding* _Src)
{
			return _Src;
		}

		/// <summary>
		/// Stores _Src into the pointer slot at _Dest and returns _Dest for chaining.
		/// </summary>
		unsafe internal static DisplayClientLib.Binding** npm(DisplayClientLib.Binding** _Dest, DisplayClientLib.Binding* _Src)
{
			*((__int64*)(_Dest)) = ((__int64)(_Src));
			return _Dest;
		}

		
		unsafe internal static Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** npn(Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** _Src)
{
			return _Src;
		}

		unsafe internal static Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal*** npp(Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal*** _Dest, Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** _Src)
{
			*((__int64*)(_Dest)) = ((__int64)(_Src));
			return _Dest;
		}

		unsafe internal static std._Really_trivial_ptr_iterator_tag* npr(std._Really_trivial_ptr_iterator_tag* a, DisplayClientLib.Binding** A_0, DisplayClientLib.Binding** A_1)
{
			return a;
		}

		/// <summary>
		/// Forwards the 8-byte-element range to the native routine. npu does the same and ignores
		/// its tag argument.
		/// </summary>
		unsafe internal static void npt(Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** _First, Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** _Last)
{
			__std_reverse_trivially_swappable_8(_First, _Last);
		}

		unsafe internal static void npu(Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** _First, Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** _Last, std.ahu __unnamed002)
{
			__std_reverse_trivially_swappable_8(_First, _Last);
		}

		unsafe internal static void nqc(Rendario.NonCopyable* a)
{
		}
		
		unsafe internal static Rendario.NonCopyable* nqd(Rendario.NonCopyable* a)
{
			return a;
		}

		unsafe internal static DisplayClientLib.IInputOutputLayer** nqj(ATL.ajq* a)
{
			return ((DisplayClientLib.IInputOutputLayer**)(a));
		}

		unsafe internal static DisplayClientLib.IInputOutputLayer* nqk(ATL.ajq* a)
{
			return ((DisplayClientLib.IInputOutputLayer*)(*((__int64*)(a))));
		}

		unsafe internal static ATL.ajp* nqm(ATL.ajp* a)
{
			*((__int64*)(a)) = (long)(0);
			return a;
		}

		/// <summary>
		/// Same optional-delete pattern as ngs, with nqt run first.
		/// </summary>
		unsafe internal static void* nqn(ATL.ajo* a, uint A_0)
{
			nqt(a);
			if (0 != ((uint)(A_0 & 1)))
			{
				delete(a, 4);
			}
			return a;
		}

		unsafe internal static ATL.ajq* nqo(ATL.ajq* a)
{
			*((__int64*)(a)) = (long)(0);
			return a;
		}

		unsafe internal static void nqp(ATL.ajo* a)
{
			nqt(a);
		}

		unsafe internal static ATL.ajo* nqq(ATL.ajo* a)
{
			*((int*)(a)) = (int)(0);
			return a;
		}

		unsafe internal static std.lg* nqr(std.lg* a, std.lg* _Al)
{
			return a;
		}
		
		/// <summary>
		/// Same sequence as the two-argument ngw, but calls nqu. A negative result is handed to
		/// ktb.
		/// </summary>
		unsafe internal static ATL.ajo* nqq(ATL.ajo* a, DisplayClientLib.IInputOutputLayer* p)
{
			*((int*)(a)) = ((int)(0));
			var hr = nqu(a, p);
			if (hr < 0)
			{
				ktb(hr);
			}
			return a;
		}

		unsafe internal static std.lg* nqw(std.lg* _Arg)
{
			return _Arg;
		}

		unsafe internal static void nqy()
{
			kqk();
		}

		/// <summary>
		/// Forwards to nsw with fixed arguments 0, 0, true and false, treating the object as ajs.
		/// </summary>
		unsafe internal static void nrk(Rendario.Imaging.DisplayClient.InputOutputLayerImpl* a)
{
			nsw((ajs*)a, 0L, 0L, true, false);
		}

		unsafe internal static Rendario.Imaging.DisplayClient.InputOutputLayer nsa(Rendario.clr.aka* a)
{
			var h = ntn((void*)(*((__int64*)(a))));
			return ((Rendario.Imaging.DisplayClient.InputOutputLayer)(h.Target));
		}

		/// <summary>
		/// Retargets the existing handle. As with nic, the slot value stays the same.
		/// </summary>
		unsafe internal static Rendario.clr.aka* nsb(Rendario.clr.aka* a, Rendario.Imaging.DisplayClient.InputOutputLayer t)
{
			var h = ntn((void*)(*((__int64*)(a))));
			h.Target = t;
			return a;
		}

		/// <summary>
		/// Frees the handle and zeroes the slot, so a later nsa call needs a fresh handle from nsd
		/// first.
		/// </summary>
		unsafe internal static void nsc(Rendario.clr.aka* a)
{
			var h = ntn((void*)(*((__int64*)(a))));
			h.Free();
			*((__int64*)(a)) = (long)(0);
		}

		/// <summary>
		/// Weak handle, so the InputOutputLayer target is not kept alive by this slot.
		/// </summary>
		unsafe internal static Rendario.clr.aka* nsd(Rendario.clr.aka* a)
{
			var h = GCHandle.Alloc(null, GCHandleType.Weak);
			*((__int64*)(a)) = ((__int64)(nto(ref h)));
			return a;
		}

		unsafe internal static int nsh(ATL.ajv* a, uint* pctinfo)
{
			if ((uint*)(0) == pctinfo)
			{
				return ((int)(-2147467261));
			}
			*((int*)(pctinfo)) = 1;
			return 0;
		}

		unsafe internal static int nsk(ajr* a)
{
			return 0;
		}
		
		unsafe internal static int nsl(ajr* a)
{
			return 0;
		}

		/// <summary>
		/// Writes a null cursor handle to pCursor and returns 0. pCursor is not checked for null
		/// before it is written.
		/// </summary>
		unsafe internal static int nsm(ajr* a, Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal* A_0, tagRECT* A_1, tagPOINT* A_2, int A_3, HICON__** pCursor)
{
			*((__int64*)(pCursor)) = ((__int64)(HICON__*)((HICON__*)(0)));
			return 0;
		}

		/// <summary>
		/// Null pHandled gives the negative error code. Otherwise it reports the event as not
		/// handled (0) and returns 0.
		/// </summary>
		unsafe internal static int nsn(ajr* a, Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal* A_0, uint A_1, uint A_2, int* pHandled)
{
			if ((int*)((int*)(0)) == pHandled)
			{
				return ((int)(-2147467261));
			}
			*((int*)(pHandled)) = ((int)(0));
			return 0;
		}
		
		unsafe internal static int nso(ajr* a, Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal* A_0, tagRECT* A_1, tagPOINT* A_2)
{
			return 0;
		}

		unsafe internal static int nsq(ajr* a, Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal* A_0, tagRECT* A_1, tagPOINT* A_2, double A_3, int A_4)
{
			return 0;
		}

		unsafe internal static int nsr(ajr* a, Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal* A_0, tagRECT* A_1, tagPOINT* A_2, int A_3)
{
			return 0;
		}

		/// <summary>
		/// Same null check and not-handled result as nsn.
		/// </summary>
		unsafe internal static int nss(ajr* a, Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal* A_0, tagRECT* A_1, tagPOINT* A_2, int A_3, int* pHandled)
{
			if ((int*)((int*)(0)) == pHandled)
			{
				return ((int)(-2147467261));
			}
			*((int*)(pHandled)) = ((int)(0));
			return 0;
		}

		unsafe internal static int nsx(ajs* a)
{
			return 0;
		}

		unsafe internal static int ntf(ajt* a, Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal* A_0, tagRECT* A_1)
{
			return 0;
		}

		unsafe internal static GCHandle ntn(void* p)
{
			IntPtr src = new IntPtr(p);
			var h = ((GCHandle)(src));
			return h;
		}

		unsafe internal static void* nto(ref GCHandle h)
{
			IntPtr src = ((IntPtr)(h));
			var p = src.ToPointer();
			return p;
		}

		/// <summary>
		/// Builds a bit mask where erase sets bit 0 and force sets bit 1. For example, erase alone
		/// gives 1, force alone gives 2, and both give 3.
		/// </summary>
		internal static int ntq([MarshalAs(UnmanagedType.U1)] bool erase, [MarshalAs(UnmanagedType.U1)] bool force)
{
			var dwCopyBits = 0;
			dwCopyBits = ((erase) ? 1 : dwCopyBits);
			dwCopyBits = (force) ? (dwCopyBits | 2) : dwCopyBits;
			return dwCopyBits;
		}

		/// <summary>
		/// Runs ntt on the same address seen as ajt, then returns the original pointer.
		/// </summary>
		unsafe internal static ajs* ntr(ajs* a)
{
			ntt((ajt*)a);
			return a;
		}
		
		unsafe internal static Rendario.Imaging.DisplayClient.Internal.Com.IOutputLayerInternal* nts(Rendario.Imaging.DisplayClient.Internal.Com.IOutputLayerInternal* a)
{
			return a;
		}
		
		unsafe internal static void nuj()
{
			kqk();
		}

		/// <summary>
		/// Zeroes the leading field, then calls nuo. Failure codes go to ktb as in ngw.
		/// </summary>
		unsafe internal static ATL.bt* nun(ATL.bt* a, DisplayClientLib.ILayer* p)
{
			*((int*)(a)) = ((int)(0));
			var hr = nuo(a, p);
			if (hr < 0)
			{
				ktb(hr);
			}
			return a;
		}
		
		unsafe internal static ATL.bt* nun(ATL.bt* a)
{
			*((int*)(a)) = (int)(0);
			return a;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		unsafe internal static bool nvp(std.akt* a, std.akt* _Right)
{
			var ret = (byte)((*((__int64*)(a)) == *((__int64*)(_Right))) ? 0 : 1) != 0;
			return ret;
		}

		/// <summary>
		/// Advances the stored pointer by 8 bytes, one pointer-sized element.
		/// </summary>
		unsafe internal static std.aku* nvq(std.aku* a)
{
			*((__int64*)(a)) += 8;
			return a;
		}
	}
}
