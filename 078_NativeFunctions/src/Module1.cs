/*
 * Supplies small native helper routines that the managed code calls in place of inline C++
 * members; most take a raw pointer to an interop struct and read, write, swap or zero the 8-byte
 * pointer slot at its start, or the 4-byte field some holders begin with. Holder types follow one
 * pattern: ConstructNull zeroes the slot, an ...Address accessor exposes the slot so it can be
 * filled, a getter reads it, Swap exchanges two slots, and Detach or Move hand the value on and
 * zero the source. Other helpers convert between managed and native forms: packed 32-bit colors,
 * VARIANT_BOOL shorts, mouse and key flags, BSTRs, and GCHandles stored as pointers. Checked
 * arithmetic helpers return 0 or a failure HRESULT instead of wrapping. The character-buffer
 * helpers double a count of 16-bit characters into bytes and choose an allocation route by size.
 */
using System;

partial class Module1
{
    /// <summary>
    /// Stores the manager pointer in the first 8 bytes of a; nothing else in the struct is touched,
    /// and the previous value is overwritten without being read.
    /// </summary>
    unsafe internal static void SetNilStringManager(global::ATL.CNilStringData* a, global::ATL.IAtlStringMgr* pMgr)
    {
        *(long*)a = (long)pMgr;
    }
    
    /// <summary>
    /// Reinterprets the address of a as the interface pointer, so the result and a are the same
    /// address; no lookup or offset is applied.
    /// </summary>
    unsafe internal static global::ATL.IAtlStringMgr* GetStringManager(global::ATL.CAtlStringMgr* a)
    {
        return (global::ATL.IAtlStringMgr*)a;
    }
    
    /// <summary>
    /// Does nothing and returns at once.
    /// </summary>
    internal static void NoOp()
    {
    }
    
    /// <summary>
    /// Has an empty body, so the manager and any state it holds are left as they are.
    /// </summary>
    unsafe internal static void DestructStringManager(global::ATL.CAtlStringMgr* a)
    {
    }
    
    /// <summary>
    /// Calls kqk and then returns the same pointer a it was given, so the caller can chain on the
    /// result.
    /// </summary>
    unsafe internal static global::ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* ConstructStringMgrStaticInitializer(global::ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* a) {
        kqk();
        return a;
    }
    
    /// <summary>
    /// Only forwards to kqk; InitializeStatics2 and InitializeStatics3 do exactly the same.
    /// </summary>
    unsafe internal static void InitializeStatics1() {
        kqk();
    }
    
    /// <summary>
    /// Unpacks a 32-bit value with red in the low byte, then green, then blue, and alpha in the top
    /// byte. Example: 0x80FF0000 gives alpha 0x80, red 0, green 0, blue 0xFF. ColorToColorRef packs
    /// in the same order, so the two round-trip.
    /// </summary>
    unsafe internal static global::System.Drawing.Color ColorFromColorRef(uint* from)
    {
        // The value is read through an int pointer and cast back to uint, so the shifts below are
        // logical and fill with zeros.
        uint num = (uint)(*(int*)from);
        // Color.FromArgb takes alpha, red, green, blue in that order; (ushort)num >> 8 keeps bits
        // 8 to 15, which the byte cast then isolates as green.
        return global::System.Drawing.Color.FromArgb((int)((byte)(num >> 24)), (int)((byte)num), (int)((byte)((ushort)num >> 8)), (int)((byte)(num >> 16)));
    }
    
    /// <summary>
    /// Packs the color as alpha, blue, green, red from high byte to low. Example: A 255, R 1, G 2,
    /// B 3 yields 0xFF030201.
    /// </summary>
    unsafe internal static uint ColorToColorRef(global::System.Drawing.Color* from)
    {
        uint num;
        int num3;
        int num4;
        global::System.Drawing.Color color;
        color = *from;
        // Alpha is first placed at bit 16 and then moved up another 8 together with green, ending
        // in the top byte.
        num4 = color.A << 16;
        num3 = (color.G | num4) << 8;
        // Blue shifted by 16 lands in bits 16 to 23, between alpha and green; red fills the low
        // byte in the return.
        num = (((uint)color.B) << 16) | ((uint)num3);
        return (color.R | num);
    }
    
    /// <summary>
    /// Stores hr in the first 4 bytes before calling ThrowExceptionForHR, so the struct holds the
    /// code even when the call throws; for a non-failure hr it returns a normally. CheckHResult
    /// does the same two steps in the opposite order.
    /// </summary>
    unsafe internal static global::Rendario.clr.CheckedHResult* ConstructCheckedHResult(global::Rendario.clr.CheckedHResult* a, int hr)
    {
        *(int*)a = hr;
        // ThrowExceptionForHR throws only for failure codes, which are negative; zero and positive
        // values return normally.
        global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
        return a;
    }
    
    /// <summary>
    /// Copies other's 8-byte slot into a and zeroes other, so exactly one of the two holds the
    /// pointer afterwards; a's previous content is overwritten without being released.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    unsafe internal static global::Rendario.clr.Internal.SafeArrayRef* MoveSafeArrayRef(global::Rendario.clr.Internal.SafeArrayRef* a, global::Rendario.clr.Internal.SafeArrayRef* other)
    {
        *(long*)a = *(long*)other;
        *(long*)other = 0;
        return a;
    }
    
    /// <summary>
    /// ORs in 0xFF000000, setting the top byte to all ones. Example: 0x00123456 becomes 0xFF123456,
    /// which under the packing used by ColorFromColorRef is alpha 255.
    /// </summary>
    internal static uint MakeOpaque(uint color) {
        return (color | 4278190080U);
    }
    
    /// <summary>
    /// Masks with 0x00FFFFFF, clearing the top byte and keeping the low three. Example: 0x80123456
    /// becomes 0x00123456.
    /// </summary>
    internal static uint StripAlpha(uint color) {
        return (color & 16777215U);
    }
    
    /// <summary>
    /// Reads the 8-byte slot at a and returns it as the interface pointer; a zeroed slot yields
    /// null.
    /// </summary>
    unsafe internal static global::GenericLayersLib.IAlignmentLayer* GetAlignmentLayer(global::ATL.ce* a) {
        return (global::GenericLayersLib.IAlignmentLayer*)(*(long*)a);
    }
    
    /// <summary>
    /// Reads the buffer pointer and zeroes the slot, so the caller takes over the buffer and a
    /// later FreeCharBuffer on a passes zero to qnb.
    /// </summary>
    unsafe internal static sbyte* DetachCharBuffer(global::msclr.interop.details.cp* a) {
        long num;
        num = *(long*)a;
        *(long*)a = 0;
        return (sbyte*)num;
    }
    
    unsafe internal static sbyte* GetCharBuffer(global::msclr.interop.details.cp* a) {
        return (sbyte*)(*(long*)a);
    }
    
    /// <summary>
    /// Passes the stored pointer to qnb without zeroing the slot, so the slot still holds the old
    /// value afterwards.
    /// </summary>
    unsafe internal static void FreeCharBuffer(global::msclr.interop.details.cp* a) {
        qnb((void*)(*(long*)a));
    }
    
    /// <summary>
    /// Stores the result of qna(_size) in the slot as it is, zero included.
    /// </summary>
    unsafe internal static global::msclr.interop.details.cp* ConstructCharBuffer(global::msclr.interop.details.cp* a, ulong _size) {
        *(long*)a = (long)qna(_size);
        return a;
    }
    
    /// <summary>
    /// Runs kse on a and, only when bit 0 of A_0 is set, also hands a to delete with size 4; a is
    /// returned in both cases. The other DeletingDestructor overloads follow the same flag rule
    /// with their own cleanup call and size.
    /// </summary>
    unsafe internal static void* DeletingDestructor(global::ATL.bu* a, uint A_0) {
        kse(a);
        if ((A_0 & 1) != 0) {
            delete((void*)a, 4UL);
        }
        return a;
    }
    
    unsafe internal static void* DeletingDestructor(global::ATL.bt* a, uint A_0) {
        ksg(a);
        if ((A_0 & 1) != 0) {
            delete((void*)a, 4UL);
        }
        return a;
    }
    
    /// <summary>
    /// Returns the address of the slot itself rather than its content; writing through it replaces
    /// the stored pointer.
    /// </summary>
    unsafe internal static global::GenericLayersLib.IAlignmentLayer** GetAlignmentLayerAddress(global::ATL.ce* a) {
        return (global::GenericLayersLib.IAlignmentLayer**)a;
    }
    
    /// <summary>
    /// Runs the same cleanup call as DeletingDestructor for this type but never frees a.
    /// </summary>
    unsafe internal static void Destruct(global::ATL.bu* a) {
        kse(a);
    }
    
    /// <summary>
    /// Zeroes the first 4 bytes so ksf starts from a known value, then passes a and p to ksf; a
    /// negative result is handed to ktb, and a is returned either way.
    /// </summary>
    unsafe internal static global::ATL.bu* ConstructAlignmentLayerHolder(global::ATL.bu* a, global::GenericLayersLib.IAlignmentLayer* p) {
        *(int*)a = 0;
        int num;
        num = ksf(a, p);
        if (num < 0) {
            ktb(num);
        }
        return a;
    }
    
    /// <summary>
    /// Zeroes the 8-byte slot and returns a; every ConstructNull overload in this class does the
    /// same for its own holder type.
    /// </summary>
    unsafe internal static global::ATL.bv* ConstructNull(global::ATL.bv* a)
    {
        *(long*)a = 0;
        return a;
    }
    
    unsafe internal static void Destruct(global::ATL.bt* a) {
        ksg(a);
    }
    
    /// <summary>
    /// Treats the 24 bytes before the stored pointer as the CStringData header. Example: a stored
    /// value of 0x1000 gives a header address of 0xFE8.
    /// </summary>
    unsafe internal static global::ATL.CStringData* GetStringData(global::ATL.ch* a) {
        return (global::ATL.CStringData*)(*(long*)a - 24);
    }
    
    /// <summary>
    /// Reads the slot as a pointer; GetGlobalInterfaceTableAddress returns the slot's own address
    /// instead.
    /// </summary>
    unsafe internal static global::ATL.cw* GetGlobalInterfaceTable(global::ATL.cv* a) {
        return (global::ATL.cw*)(*(long*)a);
    }
    
    unsafe internal static global::IGlobalInterfaceTable** GetGlobalInterfaceTableAddress(global::ATL.cv* a) {
        return (global::IGlobalInterfaceTable**)a;
    }

    unsafe internal static global::ATL.cu* ConstructNull(global::ATL.cu* a)
    {
        *(long*)a = 0;
        return a;
    }

    /// <summary>
    /// Exchanges the slots of a and other through a temporary; only the pointer values move and no
    /// method is called on either interface. The other Swap overloads work the same way.
    /// </summary>
    unsafe internal static void Swap(global::ATL.ce* a, global::ATL.ce* other)
    {
        global::GenericLayersLib.IAlignmentLayer* num;
        num = (global::GenericLayersLib.IAlignmentLayer*)(*(long*)a);
        *(long*)a = *(long*)other;
        *(long*)other = (long)num;
    }

    unsafe internal static global::ATL.ce* ConstructNull(global::ATL.ce* a)
    {
        *(long*)a = 0;
        return a;
    }

    unsafe internal static global::ATL.cv* ConstructNull(global::ATL.cv* a)
    {
        *(long*)a = 0;
        return a;
    }

    /// <summary>
    /// Passes a fixed negative HRESULT to ktb and does nothing else.
    /// </summary>
    internal static void ThrowOutOfMemory()
    {
        ktb(-2147024882);
    }

    /// <summary>
    /// nChars is widened to ulong before being passed to ksx along with the destination length.
    /// </summary>
    unsafe internal static void CopyChars(sbyte* pchDest, ulong nDestLen, sbyte* pchSrc, int nChars)
    {
        ksx(pchDest, nDestLen, pchSrc, ((ulong)(nChars)));
    }

    /// <summary>
    /// Writes the sum and returns 0 only when it fits; otherwise returns a fixed failure HRESULT
    /// and leaves *ptResult unchanged. Example: tLeft 2147483600 and tRight 100 leave a headroom of
    /// 47, which is less than 100, so the error is returned.
    /// </summary>
    unsafe internal static int SafeAddInt32(int* ptResult, int tLeft, int tRight)
    {
        // Comparing MaxValue - tLeft with tRight detects overflow without computing the sum that
        // would overflow.
        if ((global::System.Int32.MaxValue - tLeft) < tRight) {
            return -2147024362;
        }
        *ptResult = (tLeft + tRight);
        return 0;
    }

    /// <summary>
    /// Rounds n up to the next multiple of nAlign by adding nAlign - 1 and clearing the low bits;
    /// the mask clears the right bits only when nAlign is a power of two. Example: n 13, nAlign 8:
    /// 13 + 7 = 20, and 20 &amp; ~7 = 16. An n already aligned, such as 16, is unchanged.
    /// </summary>
    internal static int AlignUp(int n, uint nAlign)
    {
        return ((n + ((int)(nAlign - 1))) & ~((int)(nAlign - 1)));
    }

    /// <summary>
    /// Same rule as SafeAddInt32 for unsigned values: 4294967290 + 10 fails because only 5 remain
    /// below MaxValue.
    /// </summary>
    unsafe internal static int SafeAddUInt32(uint* ptResult, uint tLeft, uint tRight)
    {
        if ((global::System.UInt32.MaxValue - tLeft) < tRight) {
            return -2147024362;
        }
        *(int*)ptResult = ((int)((tLeft + tRight)));
        return 0;
    }

    /// <summary>
    /// Multiplies in 64 bits so the product is exact, then rejects anything above 4294967295.
    /// Example: 65536 × 65536 = 4294967296 is rejected; 65535 × 65537 = 4294967295 passes.
    /// </summary>
    unsafe internal static int SafeMultiplyUInt32(uint* piResult, uint iLeft, uint iRight)
    {
        ulong num;
        num = (((ulong)(iLeft)) * ((ulong)(iRight)));
        if ((num > 4294967295UL)) {
            return -2147024362;
        }
        *piResult = ((uint)(num));
        return 0;
    }

    unsafe internal static int SafeMultiplyUInt64(ulong* ptResult, ulong tLeft, ulong tRight)
    {
        // A zero left operand gives 0 at once, which also keeps the division below from dividing
        // by zero.
        if ((tLeft == 0)) {
            *(long*)ptResult = 0;
            return 0;
        }
        // The product overflows exactly when tRight exceeds MaxValue / tLeft in integer division.
        // Example: for tLeft 2 the quotient is 9223372036854775807, so tRight 9223372036854775808
        // is rejected.
        if (((global::System.UInt64.MaxValue / tLeft) < tRight)) {
            return -2147024362;
        }
        *(long*)ptResult = ((long)((tLeft * tRight)));
        return 0;
    }

    /// <summary>
    /// Uses the same headroom check as the other SafeAdd helpers; on failure *ptResult is left
    /// unchanged.
    /// </summary>
    unsafe internal static int SafeAddUInt64(ulong* ptResult, ulong tLeft, ulong tRight)
    {
        if (((global::System.UInt64.MaxValue - tLeft) < tRight)) {
            return -2147024362;
        }
        *(long*)ptResult = ((long)((tLeft + tRight)));
        return 0;
    }

    /// <summary>
    /// Stores hr in the first 4 bytes and returns a; unlike CheckHResult it never throws.
    /// </summary>
    unsafe internal static global::ATL.CAtlException* ConstructAtlException(global::ATL.CAtlException* a, int hr)
    {
        *(int*)a = hr;
        return a;
    }

    /// <summary>
    /// Values whose signed form is zero or negative are returned unchanged; positive values keep
    /// their low 16 bits and gain 0x80070000 in the upper bits, which makes the result negative.
    /// Example: 5 becomes 0x80070005, and 0 stays 0.
    /// </summary>
    internal static int HRESULT_FROM_WIN32(uint x)
    {
        uint num;
        if (((int)(x) <= 0)) {
            num = x;
        }
        else {
            // The mask discards bits above 15 of x before the OR.
            num = ((x & 65535) | 2147942400);
        }
        return ((int)(num));
    }
    
    unsafe internal static void InitializeStatics2()
    {
        kqk();
    }
    
    /// <summary>
    /// A zero BSTR pointer gives a null string rather than an empty one; otherwise
    /// Marshal.PtrToStringBSTR copies the characters into a new managed string and the BSTR itself
    /// is left as it is.
    /// </summary>
    unsafe internal static string BstrToString(global::ATL.CComBSTR* _from_object)
    {
        ulong num;
        num = ((ulong)(*(long*)_from_object));
        if ((num == 0)) {
            return null;
        }
        nint ptr;
        ptr = new global::System.IntPtr((long)num);
        return global::System.Runtime.InteropServices.Marshal.PtrToStringBSTR(ptr);
    }
    
    unsafe internal static global::DisplayClientLib.ILayerMgr* GetLayerMgr(global::ATL.gh* a) {
        return (global::DisplayClientLib.ILayerMgr*)(*(long*)a);
    }
    
    /// <summary>
    /// GetAviWriterImpl and GetAviWriter read the same slot, returning one value under two pointer
    /// types.
    /// </summary>
    unsafe internal static global::ATL.gj* GetAviWriterImpl(global::ATL.gi* a) {
        return (global::ATL.gj*)(*(long*)a);
    }
    
    unsafe internal static global::DisplayClientLib.IAVIWriter* GetAviWriter(global::ATL.gi* a) {
        return (global::DisplayClientLib.IAVIWriter*)(*(long*)a);
    }
    
    unsafe internal static global::DisplayClientLib.IAVICreator* GetAviCreator(global::ATL.gm* a) {
        return (global::DisplayClientLib.IAVICreator*)(*(long*)a);
    }
    
    unsafe internal static void* DeletingDestructor(global::ATL.fx* a, uint A_0) {
        kut(a);
        if ((A_0 & 1) != 0) {
            delete((void*)a, 4UL);
        }
        return a;
    }
    
    /// <summary>
    /// Same flag rule as the other DeletingDestructor overloads, but kuk does the cleanup and the
    /// size passed to delete is 120.
    /// </summary>
    unsafe internal static void* DeletingDestructor(global::Rendario.Imaging.DisplayClient.fv* a, uint A_0) {
        kuk(a);
        if ((A_0 & 1) != 0) {
            delete((void*)a, 120UL);
        }
        return a;
    }
    
    unsafe internal static void* DeletingDestructor(global::ATL.fu* a, uint A_0) {
        kuw(a);
        if ((A_0 & 1) != 0) {
            delete((void*)a, 4UL);
        }
        return a;
    }
    
    /// <summary>
    /// Always returns 1 and changes no count; StaticRelease does the same, so neither call leads to
    /// the object being freed here.
    /// </summary>
    unsafe internal static uint StaticAddRef(global::ATL.go* a) {
        return 1;
    }
    
    unsafe internal static uint StaticRelease(global::ATL.go* a) {
        return 1;
    }
    
    /// <summary>
    /// A null pctinfo gets a fixed failure HRESULT; otherwise exactly one type info is reported by
    /// writing 1 and returning 0, matching GetTypeInfo, which accepts only index 0.
    /// </summary>
    unsafe internal static int GetTypeInfoCount(global::ATL.gq* a, uint* pctinfo) {
        if ((pctinfo == null)) {
            return -2147467261;
        }
        *(int*)pctinfo = 1;
        return 0;
    }
    
    unsafe internal static global::DisplayClientLib.IAVIWriter** GetAviWriterAddress(global::ATL.gi* a) {
        return (global::DisplayClientLib.IAVIWriter**)a;
    }
    
    unsafe internal static void Destruct(global::ATL.fx* a) {
        kut(a);
    }

    /// <summary>
    /// This overload only zeroes the first 4 bytes; the two-argument overload also attaches an
    /// interface through kva.
    /// </summary>
    unsafe internal static global::ATL.fx* ConstructAviWriterHolder(global::ATL.fx* a)
    {
        *(int*)a = 0;
        return a;
    }

    unsafe internal static global::ATL.fy* ConstructNull(global::ATL.fy* a)
    {
        *(long*)a = 0;
        return a;
    }

    unsafe internal static void Destruct(global::ATL.fu* a) {
        kuw(a);
    }
    
    /// <summary>
    /// Rebuilds the GCHandle from the pointer in the slot, frees it and zeroes the slot. The slot
    /// must have been filled by ConstructWeakHandle; after this, converting the zero slot back to a
    /// GCHandle in GetLayerMgrTarget throws.
    /// </summary>
    unsafe internal static void FreeWeakHandle(global::Rendario.clr.gr* a)
    {
        global::System.Runtime.InteropServices.GCHandle gCHandle;
        gCHandle = HandleFromPointer(((void*)(*(long*)a)));
        gCHandle.Free();
        *(long*)a = 0;
    }
    
    unsafe internal static void Swap(global::ATL.gi* a, global::ATL.gi* other)
    {
        global::DisplayClientLib.IAVIWriter* num;
        num = (global::DisplayClientLib.IAVIWriter*)(*(long*)a);
        *(long*)a = *(long*)other;
        *(long*)other = (long)num;
    }

    unsafe internal static global::ATL.gi* ConstructNull(global::ATL.gi* a)
    {
        *(long*)a = 0;
        return a;
    }

    /// <summary>
    /// Zeroes the first 4 bytes, then calls kva with a and p; a negative return value goes to ktb.
    /// </summary>
    unsafe internal static global::ATL.fx* ConstructAviWriterHolder(global::ATL.fx* a, global::DisplayClientLib.IAVIWriter* p)
    {
        *(int*)a = 0;
        int num;
        num = kva(a, p);
        if (num < 0) {
            ktb(num);
        }
        return a;
    }

    /// <summary>
    /// Explicit conversion from IntPtr to GCHandle; the pointer must come from HandleToPointer on a
    /// handle not yet freed, and a zero pointer makes the conversion throw.
    /// </summary>
    unsafe internal static global::System.Runtime.InteropServices.GCHandle HandleFromPointer(void* p)
    {
        nint ptr;
        ptr = ((global::System.IntPtr)(p)); ;
        return ((global::System.Runtime.InteropServices.GCHandle)(ptr));
    }

    /// <summary>
    /// Returns true when the 8-byte slot is zero; the U1 marshaling returns the bool as a single
    /// byte.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    unsafe internal static bool IsNull(global::ATL.gu* a)
    {
        return (((*((long*)a)) == 0));
    }
    
    /// <summary>
    /// Reads the weak handle's target and casts it to AxLayerMgr; once the target has been
    /// collected Target is null, and so is the result.
    /// </summary>
    unsafe internal static global::Rendario.Imaging.DisplayClient.AxLayerMgr GetLayerMgrTarget(global::Rendario.clr.gr* a)
    {
        global::System.Runtime.InteropServices.GCHandle gCHandle;
        gCHandle = HandleFromPointer(((void*)(*(long*)a)));
        return ((global::Rendario.Imaging.DisplayClient.AxLayerMgr)(gCHandle.Target));
    }

    /// <summary>
    /// Sets byk to GUID_NULL; ResetGuidC does the same, and ResetGuidB and ResetGuidD both reset
    /// byi.
    /// </summary>
    internal static void ResetGuidA() {
        byk = GUID_NULL;
    }

    internal static void ResetGuidB() {
        byi = GUID_NULL;
    }
    
    unsafe internal static global::ATL.ge* ConstructNull(global::ATL.ge* a) {
        *(long*)a = 0;
        return a;
    }
    
    unsafe internal static void Swap(global::ATL.gm* a, global::ATL.gm* other)
    {
        global::DisplayClientLib.IAVICreator* num;
        num = (global::DisplayClientLib.IAVICreator*)(*(long*)a);
        *(long*)a = *(long*)other;
        *(long*)other = (long)num;
    }

    unsafe internal static global::ATL.gm* ConstructNull(global::ATL.gm* a)
    {
        *(long*)a = 0;
        return a;
    }

    unsafe internal static global::ATL.hh* ConstructNull(global::ATL.hh* a)
    {
        *(long*)a = 0;
        return a;
    }

    unsafe internal static global::ATL.hi* ConstructNull(global::ATL.hi* a)
    {
        *(long*)a = 0;
        return a;
    }

    unsafe internal static global::ATL.hj* ConstructNull(global::ATL.hj* a)
    {
        *(long*)a = 0;
        return a;
    }

    unsafe internal static global::ATL.hk* ConstructNull(global::ATL.hk* a)
    {
        *(long*)a = 0;
        return a;
    }
    
    unsafe internal static global::IConnectionPointContainer** GetConnectionPointContainerAddress(global::ATL.hh* a) {
        return (global::IConnectionPointContainer**)a;
    }
    
    unsafe internal static global::ATL.hl* GetConnectionPointContainer(global::ATL.hh* a) {
        return (global::ATL.hl*)(*(long*)a);
    }
    
    unsafe internal static global::IConnectionPoint** GetConnectionPointAddress(global::ATL.hj* a) {
        return (global::IConnectionPoint**)a;
    }
    
    unsafe internal static global::ATL.hm* GetConnectionPoint(global::ATL.hj* a) {
        return (global::ATL.hm*)(*(long*)a);
    }
    
    unsafe internal static void Swap(global::ATL.gu* a, global::ATL.gu* other)
    {
        global::IUnknown* num;
        num = (global::IUnknown*)(*(long*)a);
        *(long*)a = *(long*)other;
        *(long*)other = (long)num;
    }

    /// <summary>
    /// Returns VariantClear's HRESULT; DestructVariant makes the same call and discards the result.
    /// </summary>
    unsafe internal static int ClearVariant(global::ATL.CComVariant* a)
    {
        return VariantClear((global::tagVARIANT*)a);
    }

    unsafe internal static void DestructVariant(global::ATL.CComVariant* a)
    {
        VariantClear((global::tagVARIANT*)a);
    }

    /// <summary>
    /// Any index other than 0 gets a fixed failure HRESULT, matching the count of 1 from
    /// GetTypeInfoCount; index 0 is forwarded to kze with the locale and output pointer.
    /// </summary>
    unsafe internal static int GetTypeInfo(global::ATL.CComTypeInfoHolder* a, uint itinfo, uint lcid, global::ITypeInfo** pptinfo)
    {
        if ((itinfo != 0)) {
            return -2147352565;
        }
        return kze(a, lcid, pptinfo);
    }
    
    unsafe internal static global::ATL._ATL_SAFE_ALLOCA_IMPL.hy* ConstructNull(global::ATL._ATL_SAFE_ALLOCA_IMPL.hy* a) {
        *(long*)a = 0;
        return a;
    }

    /// <summary>
    /// Releases p with the C runtime free.
    /// </summary>
    unsafe internal static void FreeMemory(void* p)
    {
        free(p);
    }
    
    /// <summary>
    /// Returns lp unchanged; the second argument is ignored and nothing is converted or copied.
    /// </summary>
    unsafe internal static char* T2OLE_EX(char* lp, uint __unnamed001) {
        return lp;
    }

    unsafe internal static global::ITypeInfo** GetTypeInfoAddress(global::ATL.hz* a)
    {
        return (global::ITypeInfo**)a;
    }

    unsafe internal static global::ATL.ib* ConstructNull(global::ATL.ib* a)
    {
        *(long*)a = 0;
        return a;
    }

    unsafe internal static global::ATL.ic* ConstructNull(global::ATL.ic* a)
    {
        *(long*)a = 0;
        return a;
    }
    
    /// <summary>
    /// GetTypeInfoImpl and GetTypeInfoPointer read the same slot under two pointer types.
    /// </summary>
    unsafe internal static global::ATL.ie* GetTypeInfoImpl(global::ATL.hz* a) {
        return (global::ATL.ie*)(*(long*)a);
    }
    
    unsafe internal static global::ITypeInfo2** GetTypeInfo2Address(global::ATL.ib* a) {
        return (global::ITypeInfo2**)a;
    }

    unsafe internal static global::ATL.gu* ConstructNull(global::ATL.gu* a)
    {
        *(long*)a = 0;
        return a;
    }

    unsafe internal static global::ATL.gv* ConstructNull(global::ATL.gv* a)
    {
        *(long*)a = 0;
        return a;
    }
    
    unsafe internal static global::IUnknown** GetUnknownAddress(global::ATL.gu* a) {
        return (global::IUnknown**)a;
    }
    
    unsafe internal static global::IUnknown* GetUnknown(global::ATL.gu* a) {
        return (global::IUnknown*)(*(long*)a);
    }
    
    unsafe internal static global::ITypeInfo2* GetTypeInfo2(global::ATL.ib* a) {
        return (global::ITypeInfo2*)(*(long*)a);
    }
    
    unsafe internal static global::ITypeInfo* GetTypeInfoPointer(global::ATL.hz* a) {
        return (global::ITypeInfo*)(*(long*)a);
    }
    
    /// <summary>
    /// Reads the slot, zeroes it and returns the old value, so the caller now holds the pointer and
    /// the holder is empty.
    /// </summary>
    unsafe internal static global::ITypeInfo* DetachTypeInfo(global::ATL.hz* a)
    {
        long num;
        num = *(long*)a;
        *(long*)a = 0;
        return ((global::ITypeInfo*)(num));
    }
    
    /// <summary>
    /// Leaves the critical section and always returns 0; Lock enters it the same way, and each Lock
    /// must be matched by one Unlock on the same thread.
    /// </summary>
    unsafe internal static int Unlock(global::ATL.CComCriticalSection* a) {
        LeaveCriticalSection((global::_RTL_CRITICAL_SECTION*)a);
        return 0;
    }
    
    unsafe internal static int Lock(global::ATL.CComCriticalSection* a) {
        EnterCriticalSection((global::_RTL_CRITICAL_SECTION*)a);
        return 0;
    }
    
    /// <summary>
    /// Frees the BSTR stored in the first slot with SysFreeString; the slot keeps its old value.
    /// </summary>
    unsafe internal static void FreeDispIdName(global::ATL.CComTypeInfoHolder.stringdispid* a) {
        SysFreeString(((char*)(*(long*)a)));
    }
    
    /// <summary>
    /// Same hand-off as DetachTypeInfo, for a BSTR.
    /// </summary>
    unsafe internal static char* DetachBstr(global::ATL.CComBSTR* a)
    {
        long num;
        num = *(long*)a;
        *(long*)a = 0;
        return ((char*)(num));
    }

    unsafe internal static global::ATL.hz* ConstructNull(global::ATL.hz* a)
    {
        *(long*)a = 0;
        return a;
    }

    unsafe internal static global::ATL.ia* ConstructNull(global::ATL.ia* a)
    {
        *(long*)a = 0;
        return a;
    }

    /// <summary>
    /// Moves the BSTR from src into a and zeroes src so only a holds it; a's previous BSTR is
    /// overwritten without being freed.
    /// </summary>
    unsafe internal static global::ATL.CComBSTR* MoveBstr(global::ATL.CComBSTR* a, global::ATL.CComBSTR* src)
    {
        *(long*)a = *(long*)src;
        *(long*)src = 0;
        return a;
    }
    
    /// <summary>
    /// Returns the slot's address; writing through it replaces the stored BSTR.
    /// </summary>
    unsafe internal static char** GetBstrAddress(global::ATL.CComBSTR* a) {
        return (char**)a;
    }

    unsafe internal static global::ATL.CComBSTR* ConstructNull(global::ATL.CComBSTR* a)
    {
        *(long*)a = 0;
        return a;
    }
    
    unsafe internal static char* GetBstr(global::ATL.CComBSTR* a) {
        return ((char*)(*(long*)a));
    }
    
    /// <summary>
    /// Calls SysFreeString on the stored pointer without clearing the slot, so GetBstr and IsNull
    /// still see the old value afterwards.
    /// </summary>
    unsafe internal static void FreeBstr(global::ATL.CComBSTR* a) {
        SysFreeString(((char*)(*(long*)a)));
    }
    
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    unsafe internal static bool IsNull(global::ATL.CComBSTR* a) {
        return (((*(long*)a) == 0));
    }
    
    /// <summary>
    /// Always returns 3.
    /// </summary>
    internal static uint GetConstantThree() {
        return 3;
    }
    
    unsafe internal static void InitializeStatics3() {
        kqk();
    }
    
    /// <summary>
    /// Calls ThrowExceptionForHR first, so hr is stored only when it is not a failure code;
    /// ConstructCheckedHResult stores before the check.
    /// </summary>
    unsafe internal static global::Rendario.clr.CheckedHResult* CheckHResult(global::Rendario.clr.CheckedHResult* a, int hr)
    {
        global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
        *(int*)a = hr;
        return a;
    }
    
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool VariantBoolToBool(short v) {
        int num;
        if ((v == 0)) {
            num = 0;
        }
        else {
            num = -1;
        }
        int num2;
        if ((((byte)(num)) == 0)) {
            num2 = 0;
        }
        else {
            num2 = 1;
        }
        return (((byte)(num2)) != 0);
    }
    
    /// <summary>
    /// Maps Left to 1, Right to 2 and Middle to 4 and ignores other buttons. Example: Left and
    /// Middle together give 5; no button gives 0.
    /// </summary>
    internal static int ToButtonFlags(global::System.Windows.Forms.MouseButtons buttons) {
        int num = 0;
        int num3;
        if (((buttons & global::System.Windows.Forms.MouseButtons.Left) == 0)) {
            num3 = num;
        }
        else {
            num3 = (num | 1);
        }
        num = num3;
        if (((buttons & global::System.Windows.Forms.MouseButtons.Right) != 0)) {
            num = (num | 2);
        }
        if (((buttons & global::System.Windows.Forms.MouseButtons.Middle) != 0)) {
            num = (num | 4);
        }
        return num;
    }
    
    /// <summary>
    /// Maps Alt to 48, Shift to 3 and Control to 12 and ORs the results; the values do not overlap,
    /// so Shift plus Control gives 15 and all three give 63. Other key bits are ignored.
    /// </summary>
    internal static int ToModifierFlags(global::System.Windows.Forms.Keys keys) {
        int num = 0;
        int num3;
        if ((((keys & global::System.Windows.Forms.Keys.Alt) == 0))) {
            num3 = num;
        }
        else {
            num3 = (num | 48);
        }
        num = num3;
        if ((((keys & global::System.Windows.Forms.Keys.Shift) != 0))) {
            num = (num | 3);
        }
        if ((((keys & global::System.Windows.Forms.Keys.Control) != 0))) {
            num = (num | 12);
        }
        return num;
    }
    
    unsafe internal static global::RawImageLib.IRawImage2* GetRawImage(global::ATL.jv* a) {
        return (global::RawImageLib.IRawImage2*)(*(long*)a);
    }
    
    unsafe internal static global::RawImageLayerLib.IRawImageExport2* GetRawImageExport(global::ATL.jx* a) {
        return (global::RawImageLayerLib.IRawImageExport2*)(*(long*)a);
    }

    unsafe internal static global::CommonImagingLib.IRectangle** GetRectangleAddress(global::ATL.kc* a)
    {
        return (global::CommonImagingLib.IRectangle**)a;
    }
    
    unsafe internal static global::CommonImagingLib.IRectangle* GetRectangle(global::ATL.kc* a) {
        return (global::CommonImagingLib.IRectangle*)(*(long*)a);
    }
    
    unsafe internal static global::CommonImagingLib.IRectangleFloat* GetRectangleFloat(global::ATL.ke* a) {
        return (global::CommonImagingLib.IRectangleFloat*)(*(long*)a);
    }
    
    unsafe internal static global::CommonImagingLib.IRectangleInt* GetRectangleInt(global::ATL.kg* a) {
        return (global::CommonImagingLib.IRectangleInt*)(*(long*)a);
    }
    
    unsafe internal static global::DisplayClientLib.ITransformation* GetTransformation(global::ATL.ki* a) {
        return (global::DisplayClientLib.ITransformation*)(*(long*)a);
    }
    
    unsafe internal static global::ATL.kl* GetLayerMgrInternalImpl(global::ATL.kk* a) {
        return (global::ATL.kl*)(*(long*)a);
    }
    
    unsafe internal static global::Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal** GetLayerMgrInternalAddress(global::ATL.kk* a) {
        return (global::Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal**)a;
    }

    unsafe internal static global::ATL.jn* ConstructNull(global::ATL.jn* a)
    {
        *(long*)a = 0;
        return a;
    }

    unsafe internal static global::DisplayClientLib.ILayer** GetLayerAddress(global::ATL.kp* a)
    {
        return (global::DisplayClientLib.ILayer**)a;
    }
    
    unsafe internal static global::DisplayClientLib.ILayer* GetLayer(global::ATL.kp* a) {
        return (global::DisplayClientLib.ILayer*)(*(long*)a);
    }

    unsafe internal static global::DisplayClientLib.ILayers** GetLayersAddress(global::ATL.kq* a)
    {
        return (global::DisplayClientLib.ILayers**)a;
    }
    
    unsafe internal static global::DisplayClientLib.ILayers* GetLayers(global::ATL.kq* a) {
        return (global::DisplayClientLib.ILayers*)(*(long*)a);
    }
    
    unsafe internal static global::ATL.iy* ConstructNull(global::ATL.iy* a) {
        *(long*)a = 0;
        return a;
    }
    
    /// <summary>
    /// Reads the same slot as GetLayerMgr, under a different pointer type.
    /// </summary>
    unsafe internal static global::ATL.kw* GetLayerMgrImpl(global::ATL.gh* a) {
        return (global::ATL.kw*)(*(long*)a);
    }
    
    unsafe internal static global::ATL.fo* ConstructNull(global::ATL.fo* a) {
        *(long*)a = 0;
        return a;
    }
    
    unsafe internal static global::ATL.jr* ConstructNull(global::ATL.jr* a) {
        *(long*)a = 0;
        return a;
    }
    
    /// <summary>
    /// ldi does the cleanup; bit 0 of A_0 decides whether a is also passed to delete with size 4.
    /// </summary>
    unsafe internal static void* DeletingDestructor(global::ATL.ix* a, uint A_0) {
        ldi(a);
        if ((A_0 & 1) != 0) {
            delete((void*)a, 4UL);
        }
        return a;
    }
    
    unsafe internal static global::RawImageLib.IRawImage2** GetRawImageAddress(global::ATL.jv* a) {
        return (global::RawImageLib.IRawImage2**)a;
    }
    
    unsafe internal static global::ATL.kc* ConstructNull(global::ATL.kc* a) {
        *(long*)a = 0;
        return a;
    }

    unsafe internal static global::CommonImagingLib.IRectangleFloat** GetRectangleFloatAddress(global::ATL.ke* a)
    {
        return (global::CommonImagingLib.IRectangleFloat**)a;
    }

    unsafe internal static global::CommonImagingLib.IRectangleInt** GetRectangleIntAddress(global::ATL.kg* a)
    {
        return (global::CommonImagingLib.IRectangleInt**)a;
    }

    unsafe internal static global::DisplayClientLib.ITransformation** GetTransformationAddress(global::ATL.ki* a)
    {
        return (global::DisplayClientLib.ITransformation**)a;
    }

    unsafe internal static global::ATL.kk* ConstructNull(global::ATL.kk* a)
    {
        *(long*)a = 0;
        return a;
    }

    unsafe internal static void Swap(global::ATL.kp* a, global::ATL.kp* other)
    {
        global::DisplayClientLib.ILayer* num;
        num = (global::DisplayClientLib.ILayer*)(*(long*)a);
        *(long*)a = *(long*)other;
        *(long*)other = (long)num;
    }

    unsafe internal static global::ATL.kp* ConstructNull(global::ATL.kp* a)
    {
        *(long*)a = 0;
        return a;
    }

    unsafe internal static global::ATL.kq* ConstructNull(global::ATL.kq* a)
    {
        *(long*)a = 0;
        return a;
    }

    unsafe internal static void Destruct(global::ATL.ix* a) {
        ldi(a);
    }
    
    unsafe internal static global::DisplayClientLib.ILayerMgr** GetLayerMgrAddress(global::ATL.gh* a) {
        return (global::DisplayClientLib.ILayerMgr**)a;
    }
    
    /// <summary>
    /// Allocates a weak GCHandle for t, which does not keep t alive, and stores it in the slot as a
    /// raw pointer. The handle stays allocated until FreeWeakHandle is called on the same slot.
    /// </summary>
    unsafe internal static global::Rendario.clr.gr* ConstructWeakHandle(global::Rendario.clr.gr* a, global::Rendario.Imaging.DisplayClient.AxLayerMgr t)
    {
        global::System.Runtime.InteropServices.GCHandle gCHandle;
        gCHandle = global::System.Runtime.InteropServices.GCHandle.Alloc(t, global::System.Runtime.InteropServices.GCHandleType.Weak);
        *(long*)a = ((long)(HandleToPointer(ref gCHandle)));
        return a;
    }
    
    /// <summary>
    /// Zeroes the first 4 bytes only and attaches nothing; the two-argument overload also calls
    /// ldu.
    /// </summary>
    unsafe internal static global::ATL.fu* ConstructLayerMgrHolder(global::ATL.fu* a) {
        *(int*)a = 0;
        return a;
    }

    unsafe internal static global::ATL.fw* ConstructNull(global::ATL.fw* a)
    {
        *(long*)a = 0;
        return a;
    }

    unsafe internal static global::ATL.jt* ConstructNull(global::ATL.jt* a) {
        *(long*)a = 0;
        return a;
    }

    unsafe internal static global::ATL.jo* ConstructNull(global::ATL.jo* a)
    {
        *(long*)a = 0;
        return a;
    }

    unsafe internal static global::ATL.jq* ConstructNull(global::ATL.jq* a)
    {
        *(long*)a = 0;
        return a;
    }

    unsafe internal static global::ATL.jp* ConstructNull(global::ATL.jp* a)
    {
        *(long*)a = 0;
        return a;
    }

    unsafe internal static void Swap(global::ATL.jv* a, global::ATL.jv* other)
    {
        global::RawImageLib.IRawImage2* num;
        num = (global::RawImageLib.IRawImage2*)(*(long*)a);
        *(long*)a = *(long*)other;
        *(long*)other = (long)num;
    }

    unsafe internal static global::ATL.jv* ConstructNull(global::ATL.jv* a)
    {
        *(long*)a = 0;
        return a;
    }

    unsafe internal static void Swap(global::ATL.ke* a, global::ATL.ke* other)
    {
        global::CommonImagingLib.IRectangleFloat* num;
        num = (global::CommonImagingLib.IRectangleFloat*)(*(long*)a);
        *(long*)a = *(long*)other;
        *(long*)other = (long)num;
    }

    unsafe internal static global::ATL.ke* ConstructNull(global::ATL.ke* a)
    {
        *(long*)a = 0;
        return a;
    }

    unsafe internal static void Swap(global::ATL.kg* a, global::ATL.kg* other)
    {
        global::CommonImagingLib.IRectangleInt* num;
        num = (global::CommonImagingLib.IRectangleInt*)(*(long*)a);
        *(long*)a = *(long*)other;
        *(long*)other = (long)num;
    }

    unsafe internal static global::ATL.kg* ConstructNull(global::ATL.kg* a)
    {
        *(long*)a = 0;
        return a;
    }

    unsafe internal static void Swap(global::ATL.ki* a, global::ATL.ki* other)
    {
        global::DisplayClientLib.ITransformation* num;
        num = (global::DisplayClientLib.ITransformation*)(*(long*)a);
        *(long*)a = *(long*)other;
        *(long*)other = (long)num;
    }

    unsafe internal static global::ATL.ki* ConstructNull(global::ATL.ki* a)
    {
        *(long*)a = 0;
        return a;
    }

    unsafe internal static void Swap(global::ATL.kq* a, global::ATL.kq* other)
    {
        global::DisplayClientLib.ILayers* num;
        num = (global::DisplayClientLib.ILayers*)(*(long*)a);
        *(long*)a = *(long*)other;
        *(long*)other = (long)num;
    }

    /// <summary>
    /// Zeroes the first 4 bytes, then calls ldt with a and p; a negative result goes to ktb.
    /// </summary>
    unsafe internal static global::ATL.ix* ConstructLayersHolder(global::ATL.ix* a, global::DisplayClientLib.ILayers* p)
    {
        *(int*)a = 0;
        int num;
        num = ldt(a, p);
        if (num < 0) {
            ktb(num);
        }
        return a;
    }

    unsafe internal static void Swap(global::ATL.gh* a, global::ATL.gh* other)
    {
        global::DisplayClientLib.ILayerMgr* num;
        num = (global::DisplayClientLib.ILayerMgr*)(*(long*)a);
        *(long*)a = *(long*)other;
        *(long*)other = (long)num;
    }

    unsafe internal static global::ATL.gh* ConstructNull(global::ATL.gh* a)
    {
        *(long*)a = 0;
        return a;
    }

    /// <summary>
    /// Converts the handle to its IntPtr form and then to a raw pointer; HandleFromPointer reverses
    /// this.
    /// </summary>
    unsafe internal static void* HandleToPointer(ref global::System.Runtime.InteropServices.GCHandle h)
    {
        global::System.IntPtr ptr;
        ptr = ((global::System.IntPtr)(h)); ;
        return ptr.ToPointer();
    }

    /// <summary>
    /// Same pattern as the other holder constructors: zero the first 4 bytes, call ldu, and pass a
    /// negative result to ktb.
    /// </summary>
    unsafe internal static global::ATL.fu* ConstructLayerMgrHolder(global::ATL.fu* a, global::DisplayClientLib.ILayerMgr* p)
    {
        *(int*)a = 0;
        int num;
        num = ldu(a, p);
        if (num < 0) {
            ktb(num);
        }
        return a;
    }

    /// <summary>
    /// Reads the same slot as GetLayers, under a different pointer type.
    /// </summary>
    unsafe internal static global::ATL.la* GetLayersImpl(global::ATL.kq* a)
    {
        return (global::ATL.la*)(*(long*)a);
    }

    internal static void ResetGuidC() {
        byk = GUID_NULL;
    }

    internal static void ResetGuidD() {
        byi = GUID_NULL;
    }

    /// <summary>
    /// Same result as VariantBoolToBool: zero gives false and any other value true.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ShortToBool(short s) {
        int num;
        if ((s == 0)) {
            num = 0;
        }
        else {
            num = -1;
        }
        int num2;
        if ((((byte)(num)) == 0)) {
            num2 = 0;
        }
        else {
            num2 = 1;
        }
        bool num3;
        if ((((byte)(num2)) == 0)) {
            num3 = false;
        }
        else {
            num3 = true;
        }
        return num3;
    }
    
    /// <summary>
    /// Starts from -1 and flips all its bits when s is false, so true becomes -1 and false becomes
    /// 0.
    /// </summary>
    internal static short BoolToVariantBool([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool s) {
        int num = -1;
        if ((!s)) {
            num = ~num;
        }
        return ((short)(num));
    }
    
    /// <summary>
    /// Returns v unchanged; the branch only normalizes it to 0 or 1 before the byte test.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool CopyBool([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool v) {
        int num;
        if (v) {
            num = 1;
        }
        else {
            num = 0;
        }
        return (((byte)(num)) != 0);
    }

    unsafe internal static global::ATL.js* ConstructNull(global::ATL.js* a)
    {
        *(long*)a = 0;
        return a;
    }

    unsafe internal static void Swap(global::ATL.jx* a, global::ATL.jx* other)
    {
        global::RawImageLayerLib.IRawImageExport2* num;
        num = (global::RawImageLayerLib.IRawImageExport2*)(*(long*)a);
        *(long*)a = *(long*)other;
        *(long*)other = (long)num;
    }

    unsafe internal static global::ATL.jx* ConstructNull(global::ATL.jx* a)
    {
        *(long*)a = 0;
        return a;
    }

    /// <summary>
    /// Empty, like the std destructor helpers that follow; they leave memory untouched.
    /// </summary>
    unsafe internal static void TidyString(global::std.le* a) {
    }
    
    unsafe internal static void DestroyPointer(global::std.lg* __unnamed000, char** _Ptr) {
    }
    
    /// <summary>
    /// Returns a unchanged; nothing is initialized.
    /// </summary>
    unsafe internal static global::std.lg* ConstructAllocator(global::std.lg* a) {
        return a;
    }
    
    unsafe internal static global::std.ld._Bxty* ConstructBuffer(global::std.ld._Bxty* a) {
        return a;
    }
    
    unsafe internal static void DestructBuffer(global::std.ld._Bxty* a) {
    }
    
    unsafe internal static void DestructStringValue(global::std.ld* a) {
    }
    
    unsafe internal static void DestructStringPair(global::std.lh* a) {
    }
    
    unsafe internal static void DestructString(global::std.le* a) {
    }

    /// <summary>
    /// _N counts 16-bit characters, so it is doubled into a byte count for memmove, which copies
    /// correctly even when the ranges overlap. Example: 5 characters move 10 bytes. MoveChars below
    /// does the same.
    /// </summary>
    unsafe internal static char* wmemmove(char* _S1, char* _S2, ulong _N)
    {
        return ((char*)(memmove(_S1, _S2, (_N * 2))));
    }

    unsafe internal static char* MoveChars(char* _First1, char* _First2, ulong _Count)
    {
        return ((char*)(memmove(_First1, _First2, (_Count * 2))));
    }

    /// <summary>
    /// Reinterprets the same address as the value type, with no offset; the GetAllocator and Const
    /// overloads below do the same.
    /// </summary>
    unsafe internal static global::std.ld* GetStringValue(global::std.lh* a)
    {
        return (global::std.ld*)a;
    }

    unsafe internal static global::std.ld* GetStringValue(global::std.le* a)
    {
        return (global::std.ld*)a;
    }

    /// <summary>
    /// Returns long.MaxValue as an unsigned number, whatever A_0 is.
    /// </summary>
    unsafe internal static ulong GetAllocatorMaxSize(global::std.lg* A_0)
    {
        return 9223372036854775807UL;
    }

    unsafe internal static global::std.lg* GetAllocator(global::std.lh* a)
    {
        return (global::std.lg*)a;
    }

    unsafe internal static global::std.lg* GetAllocator(global::std.le* a)
    {
        return (global::std.lg*)a;
    }

    /// <summary>
    /// Returns _Left when the values are equal, because the test is _Right &gt;= _Left; the result
    /// is one of the two pointers, not a copy of the value.
    /// </summary>
    unsafe internal static ulong* MinOf(ulong* _Left, ulong* _Right)
    {
        ulong* num;
        if ((((ulong)(*(long*)_Right)) >= ((ulong)(*(long*)_Left)))) {
            num = _Left;
        }
        else {
            num = _Right;
        }
        return num;
    }

    internal static long GetMaxSize() {
        return 9223372036854775807;
    }

    /// <summary>
    /// Returns one less than GetMaxSize, 9223372036854775806, whatever a is.
    /// </summary>
    unsafe internal static ulong GetMaxStringSize(global::std.ky* a)
    {
        return 9223372036854775806UL;
    }

    unsafe internal static global::std.ld* GetStringValueConst(global::std.lh* a)
    {
        return (global::std.ld*)a;
    }

    unsafe internal static global::std.ld* GetStringValueConst(global::std.le* a)
    {
        return (global::std.ld*)a;
    }

    /// <summary>
    /// Also returns _Left on a tie, since the test is _Left &gt;= _Right.
    /// </summary>
    unsafe internal static ulong* MaxOf(ulong* _Left, ulong* _Right)
    {
        ulong* num;
        if ((((ulong)(*(long*)_Left)) >= ((ulong)(*(long*)_Right)))) {
            num = _Left;
        }
        else {
            num = _Right;
        }
        return num;
    }

    unsafe internal static global::std.lg* GetAllocatorConst(global::std.lh* a)
    {
        return (global::std.lg*)a;
    }

    unsafe internal static global::std.lg* GetAllocatorConst(global::std.le* a)
    {
        return (global::std.lg*)a;
    }

    unsafe internal static void* AllocateBytes(ulong _Bytes)
    {
        return @new(_Bytes);
    }

    unsafe internal static void* Allocate(ulong _Bytes)
    {
        if ((_Bytes >= 4096)) {
            return lgz(_Bytes);
        }
        if ((_Bytes == 0)) {
            return (void*)0;
        }
        return @new(_Bytes);
    }

    /// <summary>
    /// Doubles a count of 16-bit characters into bytes; counts above long.MaxValue, where doubling
    /// would wrap, give UInt64.MaxValue instead. Example: 5 gives 10.
    /// </summary>
    internal static ulong GetByteCount(ulong _Count)
    {
        ulong num;
        num = (_Count * 2);
        ulong num3;
        if ((_Count <= 9223372036854775807UL)) {
            num3 = num;
        }
        else {
            num3 = global::System.UInt64.MaxValue;
        }
        num = num3;
        return num;
    }

    unsafe internal static char* AllocateChars(global::std.lg* a, ulong _Count)
    {
        ulong num;
        num = (_Count * 2);
        void* ptr;
        // The count is tested before the doubled value, because for counts above long.MaxValue the
        // product has already wrapped to a smaller number.
        if ((_Count > 9223372036854775807UL)) {
            num = global::System.UInt64.MaxValue;
            ptr = lgz(num);
        }
        else if ((num >= 4096)) {
            ptr = lgz(num);
        }
        else if ((num == 0)) {
            ptr = (void*)0;
        }
        else {
            ptr = @new(num);
        }
        return ((char*)(ptr));
    }
    
    unsafe internal static void OrphanAll(global::std._Container_base0* a) {
    }

    /// <summary>
    /// Copies one 16-bit unit from _Right to _Left.
    /// </summary>
    unsafe internal static void AssignChar(char* _Left, char* _Right)
    {
        *(short*)_Left = *(short*)_Right;
    }

    /// <summary>
    /// Returns the pointer unchanged.
    /// </summary>
    unsafe internal static char* ToAddress(char* _Ptr)
    {
        return _Ptr;
    }
    
    /// <summary>
    /// Hands lhk the pointer and a size in bytes, twice the character count, matching the doubling
    /// in AllocateChars.
    /// </summary>
    unsafe internal static void DeallocateChars(global::std.lg* a, char* _Ptr, ulong _Count) {
        lhk((void*)_Ptr, _Count * 2);
    }
    
    /// <summary>
    /// Placement form: returns _Where unchanged and ignores _Size, so no memory is allocated.
    /// </summary>
    unsafe internal static void* @new(ulong _Size, void* _Where)
    {
        return _Where;
    }

}
