/*
 * Small static helpers over raw memory connect native COM objects and managed layer classes. Most
 * wrappers hold one 8-byte pointer at offset 0, and the helpers read it, expose its address, zero
 * it, swap it with another wrapper, or fill it through an attach call whose failing HRESULT is
 * passed to ktb. A second group handles a pointer buffer of 8-byte elements: indexing, iterator
 * steps, allocation sizing and release. A third group keeps weak GCHandles in a native slot; the
 * slot must be filled by an allocating helper before Target is read and is zeroed when the handle
 * is freed. The remaining helpers handle VARIANT setup, type-info counts of 1, scalar-deleting
 * destructors, and resets of static GUID fields to GUID_NULL.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Reads the first 8-byte slot of self as a pointer, which is the element position this object
    /// holds.
    /// </summary>
    internal static unsafe ATL.fo* nvr(std.aku* self)
    {
        return *(ATL.fo**)self;
    }

    /// <summary>
    /// Adds _Pos pointer-sized (8-byte) steps to the base pointer stored in self's first slot; for
    /// example, _Pos 3 gives base + 24 bytes. No range check is made, so the caller must keep _Pos
    /// inside the buffer.
    /// </summary>
    internal static unsafe ATL.fo* nvs(std.akv* self, ulong _Pos)
    {
        return (ATL.fo*)((byte*)*(ATL.fo**)self + _Pos * 8uL);
    }

    /// <summary>
    /// Copies the 8-byte base pointer of self into e, so e starts at the first element; e is
    /// returned so the call can be chained.
    /// </summary>
    internal static unsafe std.aku* nvv(std.akv* self, std.aku* e)
    {
        *(long*)e = *(long*)self;
        return e;
    }

    /// <summary>
    /// Forwards unchanged to nvx.
    /// </summary>
    internal static unsafe void nvw(std.akv* self, ATL.fo* _Val)
    {
        nvx(self, _Val);
    }

    /// <summary>
    /// A null out-pointer returns a negative HRESULT and writes nothing; otherwise the count is set
    /// to 1 and 0 is returned.
    /// </summary>
    internal static unsafe int nwc(ATL.lc* self, uint* pctinfo)
    {
        if (pctinfo == null)
        {
            return -2147467261;
        }

        *(int*)pctinfo = 1;
        return 0;
    }

    /// <summary>
    /// Two of these objects are equal only when their stored 8-byte positions match; nothing else
    /// in them is compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool nwi(std.akt* self, std.akt* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    /// <summary>
    /// Pre-increment moves the stored position forward by 8 bytes, one pointer element, and returns
    /// the same object so the increment can be chained.
    /// </summary>
    internal static unsafe std.akt* nwj(std.akt* self)
    {
        *(long*)self = *(long*)self + 8L;
        return self;
    }

    /// <summary>
    /// Dereferences by reading the stored position pointer.
    /// </summary>
    internal static unsafe ATL.fo* nwk(std.akt* self)
    {
        return *(ATL.fo**)self;
    }

    /// <summary>
    /// Sets the stored position to _Parg and returns self.
    /// </summary>
    internal static unsafe std.aku* nwl(std.aku* self, ATL.fo* _Parg, std._Container_base0* _Pvector)
    {
        *(ATL.fo**)self = _Parg;
        return self;
    }

    /// <summary>
    /// The returned address is self itself, reinterpreted as the slot holding the first pointer, so
    /// writes through it change self.
    /// </summary>
    internal static unsafe ATL.fo** nwn(std.akx* self)
    {
        return unchecked((ATL.fo**)self);
    }

    internal static unsafe ATL.fo** teg(std.akx* self)
    {
        return unchecked((ATL.fo**)self);
    }

    /// <summary>
    /// This helper and the casts that follow reinterpret the same address as another wrapper view,
    /// with no offset applied; every view shares self's memory.
    /// </summary>
    internal static unsafe std.aky* nwo(std.akx* self)
    {
        return unchecked((std.aky*)self);
    }

    internal static unsafe std.akz* nwp(std.akx* self)
    {
        return unchecked((std.akz*)self);
    }

    internal static unsafe void nwq(std.akv* self, ATL.fo* first, ATL.fo* last)
    {
    }

    /// <summary>
    /// Forwards unchanged to nwz.
    /// </summary>
    internal static unsafe void nws(std.akv* self)
    {
        nwz(self);
    }

    /// <summary>
    /// Gives the same address as self under a different wrapper type; no data is copied.
    /// </summary>
    internal static unsafe std.aky* nwu(std.ala* self)
    {
        return unchecked((std.aky*)self);
    }

    internal static unsafe std.akz* nwv(std.ala* self)
    {
        return unchecked((std.akz*)self);
    }

    internal static unsafe void nww(std.akt* self, std.akt* other)
    {
    }

    /// <summary>
    /// Same as nwl: stores _Parg as the position and returns self.
    /// </summary>
    internal static unsafe std.akt* nwx(std.akt* self, ATL.fo* _Parg, std._Container_base0* _Pvector)
    {
        *(ATL.fo**)self = _Parg;
        return self;
    }

    internal static unsafe std.aky* teh(std.akx* self)
    {
        return unchecked((std.aky*)self);
    }

    internal static unsafe std.aky* tej(std.ala* self)
    {
        return unchecked((std.aky*)self);
    }

    internal static unsafe void nxa(std.akx* self)
    {
    }

    /// <summary>
    /// Releases a block through lhk with a byte size of _Count * 8, matching the size nyc computes
    /// for the same count. For example, 5 elements release 40 bytes, so the caller must pass the
    /// count that was used to allocate.
    /// </summary>
    internal static unsafe void nxd(std.akz* self, ATL.fo* _Ptr, ulong _Count)
    {
        lhk(_Ptr, _Count * 8uL);
    }

    /// <summary>
    /// Identity helpers: each returns its argument unchanged.
    /// </summary>
    internal static unsafe std.aky* nxn(std.aky* _Val)
    {
        return _Val;
    }

    internal static unsafe ATL.fo* nxo(ATL.fo* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ATL.fo* nxp(ATL.fo* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ATL.fo* nxq(ATL.fo* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Passes the source range and destination to nyn, with self reinterpreted as the allocator
    /// view.
    /// </summary>
    internal static unsafe void nxz(std.akv* self, ATL.fo* _First, ATL.fo* _Last, ATL.fo* _Dest)
    {
        nyn(_First, _Last, _Dest, unchecked((std.akz*)self));
    }

    /// <summary>
    /// Same forwarding as nxz, but returns nyn's result to the caller.
    /// </summary>
    internal static unsafe ATL.fo* nya(std.akv* self, ATL.fo* _First, ATL.fo* _Last, ATL.fo* _Dest)
    {
        return nyn(_First, _Last, _Dest, unchecked((std.akz*)self));
    }

    /// <summary>
    /// The limit is 2^61 - 1, which is ulong.MaxValue / 8. It is the largest element count whose
    /// byte size, count * 8 = 18446744073709551608, still fits in a ulong.
    /// </summary>
    internal static unsafe ulong nyb(std.akv* self)
    {
        return 2305843009213693951uL;
    }

    internal static unsafe ATL.fo* nyc(std.akz* self, ulong _Count)
    {
        ulong size = _Count * 8uL;
        void* ptr;
        // Without this branch, a count above the limit would overflow the multiplication; for
        // example, 2^61 * 8 wraps to 0. Passing ulong.MaxValue instead means lgz never gets a
        // wrapped, too-small size.
        if (2305843009213693951uL < _Count)
        {
            size = ulong.MaxValue;
            ptr = lgz(size);
        }
        else if (size >= 4096)
        {
            ptr = lgz(size);
        }
        else
        {
            // A zero size returns null and does not call the allocator.
            ptr = size != 0 ? @new(size) : null;
        }

        return (ATL.fo*)ptr;
    }

    /// <summary>
    /// Same limit as nyb, 2^61 - 1 elements of 8 bytes, reported here through the allocator view.
    /// </summary>
    internal static unsafe ulong nyi(std.akz* allocator)
    {
        return 2305843009213693951uL;
    }

    internal static unsafe std.akz* tei(std.akx* self)
    {
        return unchecked((std.akz*)self);
    }

    /// <summary>
    /// Forwards to nyn the same way as nxz.
    /// </summary>
    internal static unsafe void nyj(std.akv* self, ATL.fo* _First, ATL.fo* _Last, ATL.fo* _Dest, std.be tag)
    {
        nyn(_First, _Last, _Dest, unchecked((std.akz*)self));
    }

    internal static unsafe std.akz* tek(std.ala* self)
    {
        return unchecked((std.akz*)self);
    }

    internal static unsafe std.akz* nyq(std.akz* self)
    {
        return self;
    }

    internal static unsafe ATL.fo* nys(ATL.fo* _Src)
    {
        return _Src;
    }

    /// <summary>
    /// Stores _Src into the slot at _Dest and returns _Dest.
    /// </summary>
    internal static unsafe ATL.fo** nyv(ATL.fo** _Dest, ATL.fo* _Src)
    {
        *_Dest = _Src;
        return _Dest;
    }

    /// <summary>
    /// Writes 0 into the first 16-bit field of the VARIANT, its vt type tag, which marks it
    /// VT_EMPTY; no other bytes are touched.
    /// </summary>
    internal static unsafe void nzb(tagVARIANT* p)
    {
        *(short*)p = 0;
    }

    /// <summary>
    /// The destination is first marked VT_EMPTY because VariantCopy clears the destination before
    /// copying, and uninitialised memory could otherwise be read as a live value. VariantCopy's
    /// HRESULT is returned unchanged.
    /// </summary>
    internal static unsafe int nzc(tagVARIANT* p1, tagVARIANT* p2)
    {
        *(short*)p1 = 0;
        return VariantCopy(p1, p2);
    }

    /// <summary>
    /// Releases whatever the VARIANT holds through VariantClear; its HRESULT is discarded.
    /// </summary>
    internal static unsafe void nzd(tagVARIANT* p)
    {
        VariantClear(p);
    }

    /// <summary>
    /// Reads the interface pointer stored in the wrapper's first slot.
    /// </summary>
    internal static unsafe Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal* nzo(ATL.kk* self)
    {
        return *(Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal**)self;
    }

    /// <summary>
    /// Runs oao on the same object viewed as its ATL module base and returns self.
    /// </summary>
    internal static unsafe ATL.alt* nzu(ATL.alt* self)
    {
        oao((ATL.CAtlModule*)self);
        return self;
    }

    /// <summary>
    /// Returns 0 only when dwReason is 1 and the static flag gtz is set; every other combination
    /// returns 1.
    /// </summary>
    internal static unsafe int nzv(ATL.alu* self, uint dwReason, void* reserved)
    {
        if (dwReason == 1 && gtz)
        {
            return 0;
        }

        return 1;
    }

    /// <summary>
    /// The first field is zeroed before oaa attaches p, so the attach starts from an empty state. A
    /// negative HRESULT from oaa goes to ktb; otherwise self is returned.
    /// </summary>
    internal static unsafe ATL.ahn* nzx(ATL.ahn* self, Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal* p)
    {
        *(int*)self = 0;
        int hr = oaa(self, p);
        if (hr < 0)
        {
            ktb(hr);
        }

        return self;
    }

    /// <summary>
    /// Exchanges the two stored interface pointers through a temporary. Only raw pointers move, so
    /// no reference count is changed.
    /// </summary>
    internal static unsafe void nzy(ATL.kk* self, ATL.kk* other)
    {
        Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal* temp = *(Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal**)self;
        *(long*)self = *(long*)other;
        *(Rendario.Imaging.DisplayClient.Internal.Com.ILayerMgrInternal**)other = temp;
    }

    internal static void nzz()
    {
    }

    internal static unsafe void oap(ATL._ATL_MODULE70* self)
    {
    }

    /// <summary>
    /// Raises the exception with an argument count of 0 and a null argument array, so only the code
    /// and flags are passed.
    /// </summary>
    internal static unsafe void oaq(uint dwExceptionCode, uint dwExceptionFlags)
    {
        RaiseException(dwExceptionCode, dwExceptionFlags, 0u, 0L);
    }

    /// <summary>
    /// Forwards to kqk.
    /// </summary>
    internal static unsafe void oaw()
    {
        kqk();
    }

    /// <summary>
    /// Reads the interface pointer held in the wrapper's first slot.
    /// </summary>
    internal static unsafe GenericLayersLib.ILocatorLayer* oba(ATL.ame* self)
    {
        return *(GenericLayersLib.ILocatorLayer**)self;
    }

    /// <summary>
    /// Runs obl on the object first. Bit 0 of flags then decides whether the 4-byte block is also
    /// freed; with flags 0 only the destructor runs. self is returned in both cases.
    /// </summary>
    internal static unsafe void* obc(ATL.aly* self, uint flags)
    {
        obl(self);
        if ((flags & 1u) != 0u)
        {
            delete(self, 4uL);
        }

        return self;
    }

    internal static unsafe GenericLayersLib.ILocatorLayer** obd(ATL.ame* self)
    {
        return unchecked((GenericLayersLib.ILocatorLayer**)self);
    }

    /// <summary>
    /// Destroys through obl without freeing the memory, which is the flags-0 path of obc.
    /// </summary>
    internal static unsafe void obf(ATL.aly* self)
    {
        obl(self);
    }

    /// <summary>
    /// Zeroes the first field, then lets obm attach p; a negative HRESULT is passed to ktb.
    /// </summary>
    internal static unsafe ATL.aly* obg(ATL.aly* self, GenericLayersLib.ILocatorLayer* p)
    {
        *(int*)self = 0;
        int hr = obm(self, p);
        if (hr < 0)
        {
            ktb(hr);
        }

        return self;
    }

    /// <summary>
    /// Sets the 8-byte slot to 0, so the wrapper starts out holding no pointer.
    /// </summary>
    internal static unsafe ATL.alz* obh(ATL.alz* self)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// Swaps the stored pointers without touching reference counts.
    /// </summary>
    internal static unsafe void obi(ATL.ame* self, ATL.ame* other)
    {
        GenericLayersLib.ILocatorLayer* temp = *(GenericLayersLib.ILocatorLayer**)self;
        *(long*)self = *(long*)other;
        *(GenericLayersLib.ILocatorLayer**)other = temp;
    }

    internal static unsafe ATL.ame* obk(ATL.ame* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe void obu()
    {
        kqk();
    }

    /// <summary>
    /// Reads the stored interface pointer.
    /// </summary>
    internal static unsafe CommonImagingLib.ILUTEntries* obz(ATL.amw* self)
    {
        return *(CommonImagingLib.ILUTEntries**)self;
    }

    internal static unsafe CommonImagingLib.ILUTEntry* ocg(ATL.anc* self)
    {
        return *(CommonImagingLib.ILUTEntry**)self;
    }

    /// <summary>
    /// Runs ocw; if bit 0 of flags is set, the 4-byte object memory is freed as well.
    /// </summary>
    internal static unsafe void* oci(ATL.amr* self, uint flags)
    {
        ocw(self);
        if ((flags & 1u) != 0u)
        {
            delete(self, 4uL);
        }

        return self;
    }

    internal static unsafe void ocj(ATL.amr* self)
    {
        ocw(self);
    }

    /// <summary>
    /// Returns self's address as the slot of its stored interface pointer, so a callee can write a
    /// new pointer into it.
    /// </summary>
    internal static unsafe CommonImagingLib.ILUTEntries** ock(ATL.amw* self)
    {
        return unchecked((CommonImagingLib.ILUTEntries**)self);
    }

    internal static unsafe ATL.ams* ocl(ATL.ams* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe CommonImagingLib.ILUT2** ocm(ATL.aff* self)
    {
        return unchecked((CommonImagingLib.ILUT2**)self);
    }

    internal static unsafe CommonImagingLib.ILUTEntry** ocn(ATL.anc* self)
    {
        return unchecked((CommonImagingLib.ILUTEntry**)self);
    }

    /// <summary>
    /// Zeroes the first field, then attaches p through ode; a failing HRESULT goes to ktb.
    /// </summary>
    internal static unsafe ATL.aeb* ocp(ATL.aeb* self, CommonImagingLib.ILUT2* p)
    {
        *(int*)self = 0;
        int hr = ode(self, p);
        if (hr < 0)
        {
            ktb(hr);
        }

        return self;
    }

    internal static unsafe ATL.aec* ocq(ATL.aec* self)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// The same attach pattern, using odf.
    /// </summary>
    internal static unsafe ATL.aea* ocs(ATL.aea* self, CommonImagingLib.ILUTEntry* p)
    {
        *(int*)self = 0;
        int hr = odf(self, p);
        if (hr < 0)
        {
            ktb(hr);
        }

        return self;
    }

    internal static unsafe ATL.agf* oct(ATL.agf* self)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// The same attach pattern, using odg.
    /// </summary>
    internal static unsafe ATL.amr* ocx(ATL.amr* self, CommonImagingLib.ILUTEntries* p)
    {
        *(int*)self = 0;
        int hr = odg(self, p);
        if (hr < 0)
        {
            ktb(hr);
        }

        return self;
    }

    /// <summary>
    /// Exchanges the stored pointers through a temporary; reference counts are not changed.
    /// </summary>
    internal static unsafe void ocy(ATL.amw* self, ATL.amw* other)
    {
        CommonImagingLib.ILUTEntries* temp = *(CommonImagingLib.ILUTEntries**)self;
        *(long*)self = *(long*)other;
        *(CommonImagingLib.ILUTEntries**)other = temp;
    }

    internal static unsafe ATL.amw* ocz(ATL.amw* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe void oda(ATL.aff* self, ATL.aff* other)
    {
        CommonImagingLib.ILUT2* temp = *(CommonImagingLib.ILUT2**)self;
        *(long*)self = *(long*)other;
        *(CommonImagingLib.ILUT2**)other = temp;
    }

    internal static unsafe ATL.aff* odb(ATL.aff* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe void odc(ATL.anc* self, ATL.anc* other)
    {
        CommonImagingLib.ILUTEntry* temp = *(CommonImagingLib.ILUTEntry**)self;
        *(long*)self = *(long*)other;
        *(CommonImagingLib.ILUTEntry**)other = temp;
    }

    internal static unsafe ATL.anc* odd(ATL.anc* self)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// Reads the first slot of the same wrapper as another pointer type.
    /// </summary>
    internal static unsafe ATL.anf* odh(ATL.amw* self)
    {
        return *(ATL.anf**)self;
    }

    internal static unsafe void oed()
    {
        kqk();
    }

    internal static unsafe ATL.aod* oei(ATL.aoc* self)
    {
        return *(ATL.aod**)self;
    }

    internal static unsafe GenericLayersLib.IMeasureLayer* oej(ATL.aoc* self)
    {
        return *(GenericLayersLib.IMeasureLayer**)self;
    }

    /// <summary>
    /// Returns a fixed 1 without reading self.
    /// </summary>
    internal static unsafe uint oeo(ATL.aof* self)
    {
        return 1u;
    }

    internal static unsafe uint oep(ATL.aof* self)
    {
        return 1u;
    }

    /// <summary>
    /// Null out-pointer gives a negative HRESULT; otherwise the count is set to 1 and 0 is
    /// returned.
    /// </summary>
    internal static unsafe int oeu(ATL.aog* self, uint* pctinfo)
    {
        if (pctinfo == null)
        {
            return -2147467261;
        }

        *(int*)pctinfo = 1;
        return 0;
    }

    internal static unsafe GenericLayersLib.IMeasurement** ofa(ATL.aol* self)
    {
        return unchecked((GenericLayersLib.IMeasurement**)self);
    }

    internal static unsafe GenericLayersLib.IMeasurement* ofb(ATL.aol* self)
    {
        return *(GenericLayersLib.IMeasurement**)self;
    }

    internal static unsafe uint ofg(ATL.aon* self)
    {
        return 1u;
    }

    internal static unsafe uint ofh(ATL.aon* self)
    {
        return 1u;
    }

    internal static unsafe int ofm(ATL.aoo* self, uint* pctinfo)
    {
        if (pctinfo == null)
        {
            return -2147467261;
        }

        *(int*)pctinfo = 1;
        return 0;
    }

    internal static unsafe ATL.ann* oft(ATL.ann* self)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// Runs oht; if bit 0 of flags is set, the 4-byte block is freed.
    /// </summary>
    internal static unsafe void* ofw(ATL.anq* self, uint flags)
    {
        oht(self);
        if ((flags & 1u) != 0u)
        {
            delete(self, 4uL);
        }

        return self;
    }

    /// <summary>
    /// Same destroy-then-optionally-free pattern; this object's freed size is 120 bytes.
    /// </summary>
    internal static unsafe void* ofx(Rendario.Imaging.DisplayClient.anp* self, uint flags)
    {
        ogw(self);
        if ((flags & 1u) != 0u)
        {
            delete(self, 120uL);
        }

        return self;
    }

    internal static unsafe void* ofz(Rendario.Imaging.DisplayClient.ano* self, uint flags)
    {
        ogy(self);
        if ((flags & 1u) != 0u)
        {
            delete(self, 120uL);
        }

        return self;
    }

    /// <summary>
    /// Runs ohy; if bit 0 of flags is set, the 4-byte block is freed.
    /// </summary>
    internal static unsafe void* ogb(ATL.anm* self, uint flags)
    {
        ohy(self);
        if ((flags & 1u) != 0u)
        {
            delete(self, 4uL);
        }

        return self;
    }

    internal static unsafe GenericLayersLib.IMeasureLayer** ogc(ATL.aoc* self)
    {
        return unchecked((GenericLayersLib.IMeasureLayer**)self);
    }

    /// <summary>
    /// Turns the stored pointer back into its GCHandle, frees it, and zeroes the slot so the freed
    /// handle value is not kept.
    /// </summary>
    internal static unsafe void ogd(Rendario.clr.aop* self)
    {
        GCHandle handle = ohg(*(void**)self);
        handle.Free();
        *(long*)self = 0L;
    }

    /// <summary>
    /// A weak handle does not keep t alive, so Target can later become null once the object is
    /// collected. The handle's raw value is stored in self's first slot.
    /// </summary>
    internal static unsafe Rendario.clr.aop* oge(Rendario.clr.aop* self, Rendario.Imaging.DisplayClient.MeasureLayer t)
    {
        GCHandle handle = GCHandle.Alloc(t, GCHandleType.Weak);
        *(void**)self = ohh(ref handle);
        return self;
    }

    internal static unsafe ATL.aol* ogk(ATL.aol* self)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// Frees the stored handle and zeroes the slot, as ogd does.
    /// </summary>
    internal static unsafe void ogl(Rendario.clr.aoq* self)
    {
        GCHandle handle = ohn(*(void**)self);
        handle.Free();
        *(long*)self = 0L;
    }

    /// <summary>
    /// Stores a weak handle to the measurement in the first slot; the object is not kept alive by
    /// it.
    /// </summary>
    internal static unsafe Rendario.clr.aoq* ogm(Rendario.clr.aoq* self, Rendario.Imaging.DisplayClient.MeasureLayer.Measurement t)
    {
        GCHandle handle = GCHandle.Alloc(t, GCHandleType.Weak);
        *(void**)self = oho(ref handle);
        return self;
    }

    internal static unsafe void ogs(ATL.anq* self)
    {
        oht(self);
    }

    /// <summary>
    /// Zeroes the first field, then attaches p through ohu; a negative HRESULT goes to ktb.
    /// </summary>
    internal static unsafe ATL.anq* ogt(ATL.anq* self, GenericLayersLib.IMeasureLayer* p)
    {
        *(int*)self = 0;
        int hr = ohu(self, p);
        if (hr < 0)
        {
            ktb(hr);
        }

        return self;
    }

    internal static unsafe ATL.anr* ogu(ATL.anr* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe void oha(ATL.anm* self)
    {
        ohy(self);
    }

    /// <summary>
    /// The same attach pattern, using ohz.
    /// </summary>
    internal static unsafe ATL.anm* ohb(ATL.anm* self, GenericLayersLib.IMeasurement* p)
    {
        *(int*)self = 0;
        int hr = ohz(self, p);
        if (hr < 0)
        {
            ktb(hr);
        }

        return self;
    }

    /// <summary>
    /// Exchanges the stored pointers; no reference counting happens.
    /// </summary>
    internal static unsafe void ohe(ATL.aoc* self, ATL.aoc* other)
    {
        GenericLayersLib.IMeasureLayer* temp = *(GenericLayersLib.IMeasureLayer**)self;
        *(long*)self = *(long*)other;
        *(GenericLayersLib.IMeasureLayer**)other = temp;
    }

    internal static unsafe ATL.aoc* ohf(ATL.aoc* self)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// Rebuilds a GCHandle from the pointer value through IntPtr. The value must come from a handle
    /// that is still allocated.
    /// </summary>
    internal static unsafe GCHandle ohg(void* p)
    {
        nint value = new IntPtr(p);
        return (GCHandle)value;
    }

    /// <summary>
    /// Converts the handle to its IntPtr value and then to a raw pointer; ohg performs the reverse.
    /// </summary>
    internal static unsafe void* ohh(ref GCHandle h)
    {
        IntPtr intPtr = (IntPtr)h;
        return intPtr.ToPointer();
    }

    internal static unsafe void ohm(ATL.aol* self, ATL.aol* other)
    {
        GenericLayersLib.IMeasurement* temp = *(GenericLayersLib.IMeasurement**)self;
        *(long*)self = *(long*)other;
        *(GenericLayersLib.IMeasurement**)other = temp;
    }

    internal static unsafe GCHandle ohn(void* p)
    {
        nint value = new IntPtr(p);
        return (GCHandle)value;
    }

    internal static unsafe void* oho(ref GCHandle h)
    {
        IntPtr intPtr = (IntPtr)h;
        return intPtr.ToPointer();
    }

    /// <summary>
    /// Reads the managed object back through the stored weak handle; because the handle is weak,
    /// this returns null once the object has been collected.
    /// </summary>
    internal static unsafe Rendario.Imaging.DisplayClient.MeasureLayer oie(Rendario.clr.aop* self)
    {
        GCHandle handle = ohg(*(void**)self);
        return (Rendario.Imaging.DisplayClient.MeasureLayer)handle.Target;
    }

    /// <summary>
    /// Same as oie, for the measurement handle filled by ogm.
    /// </summary>
    internal static unsafe Rendario.Imaging.DisplayClient.MeasureLayer.Measurement oif(Rendario.clr.aoq* self)
    {
        GCHandle handle = ohn(*(void**)self);
        return (Rendario.Imaging.DisplayClient.MeasureLayer.Measurement)handle.Target;
    }

    /// <summary>
    /// Each of these resets one static GUID field to GUID_NULL.
    /// </summary>
    internal static void oig()
    {
        hcb = GUID_NULL;
    }

    internal static void oih()
    {
        hbz = GUID_NULL;
    }

    internal static void oio()
    {
        hbx = GUID_NULL;
    }

    internal static void oip()
    {
        hbv = GUID_NULL;
    }

    internal static unsafe DisplayClientLib.IOutputLayer** ojd(ATL.apo* self)
    {
        return unchecked((DisplayClientLib.IOutputLayer**)self);
    }

    internal static unsafe DisplayClientLib.IOutputLayer* oje(ATL.apo* self)
    {
        return *(DisplayClientLib.IOutputLayer**)self;
    }

    internal static unsafe ATL.apn* ojg(ATL.apn* self)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// Runs ojl; if bit 0 of flags is set, the 4-byte block is freed.
    /// </summary>
    internal static unsafe void* ojh(ATL.apm* self, uint flags)
    {
        ojl(self);
        if ((flags & 1u) != 0u)
        {
            delete(self, 4uL);
        }

        return self;
    }

    internal static unsafe ATL.apo* oji(ATL.apo* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe void ojj(ATL.apm* self)
    {
        ojl(self);
    }

    /// <summary>
    /// Overload without a pointer argument: it only zeroes the first field and attaches nothing.
    /// </summary>
    internal static unsafe ATL.apm* ojk(ATL.apm* self)
    {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// Zeroes the first field, then attaches p through ojm; a negative HRESULT is passed to ktb.
    /// </summary>
    internal static unsafe ATL.apm* ojk(ATL.apm* self, DisplayClientLib.IOutputLayer* p)
    {
        *(int*)self = 0;
        int hr = ojm(self, p);
        if (hr < 0)
        {
            ktb(hr);
        }

        return self;
    }

    internal static unsafe void ojn()
    {
        kqk();
    }

    /// <summary>
    /// Reads the device-context handle stored at from and wraps it with Graphics.FromHdc. The
    /// returned Graphics is IDisposable, so the caller is responsible for disposing it.
    /// </summary>
    internal static unsafe Graphics ojo(HDC__** from)
    {
        nint hdc = new IntPtr((void*)(*(long*)from));
        return Graphics.FromHdc(hdc);
    }

    /// <summary>
    /// Passes two zero values and the flags true and false to okh, with the layer treated as an
    /// app.
    /// </summary>
    internal static unsafe void oju(Rendario.Imaging.DisplayClient.OutputLayerImpl* self)
    {
        okh((app*)self, 0L, 0L, true, false);
    }

    /// <summary>
    /// Reads back the layer that okc placed in the stored handle; the result is null if no target
    /// is set or the object has been collected.
    /// </summary>
    internal static unsafe Rendario.Imaging.DisplayClient.OutputLayer okb(Rendario.clr.apt* self)
    {
        GCHandle handle = okx(*(void**)self);
        return (Rendario.Imaging.DisplayClient.OutputLayer)handle.Target;
    }

    /// <summary>
    /// Replaces the Target of the handle already stored in the slot rather than allocating a new
    /// one, so olg must have filled the slot first.
    /// </summary>
    internal static unsafe Rendario.clr.apt* okc(Rendario.clr.apt* self, Rendario.Imaging.DisplayClient.OutputLayer t)
    {
        GCHandle handle = okx(*(void**)self);
        handle.Target = t;
        return self;
    }

    internal static unsafe int okg(ATL.apr* self, uint* pctinfo)
    {
        if (pctinfo == null)
        {
            return -2147467261;
        }

        *(int*)pctinfo = 1;
        return 0;
    }

    /// <summary>
    /// Returns 0 without reading self.
    /// </summary>
    internal static unsafe int oki(app* self)
    {
        return 0;
    }

    internal static unsafe GCHandle okx(void* p)
    {
        nint value = new IntPtr(p);
        return (GCHandle)value;
    }

    /// <summary>
    /// Frees the stored handle and clears the slot to 0.
    /// </summary>
    internal static unsafe void oky(Rendario.clr.apt* self)
    {
        GCHandle handle = okx(*(void**)self);
        handle.Free();
        *(long*)self = 0L;
    }

    /// <summary>
    /// Builds a bit mask: erase adds 1 and force adds 2. For example, erase with force gives 3,
    /// force alone gives 2, and neither gives 0.
    /// </summary>
    internal static int okz([MarshalAs(UnmanagedType.U1)] bool erase, [MarshalAs(UnmanagedType.U1)] bool force)
    {
        int flags = 0;
        if (erase)
        {
            flags = 1;
        }

        if (force)
        {
            flags += 2;
        }

        return flags;
    }

    /// <summary>
    /// Runs olh on the object viewed as apq and returns it unchanged.
    /// </summary>
    internal static unsafe apu* ole(apu* self)
    {
        olh((apq*)self);
        return self;
    }

    internal static unsafe app* olf(app* self)
    {
        olh((apq*)self);
        return self;
    }

    /// <summary>
    /// Allocates a weak handle with a null target so the slot is valid before any layer exists; okc
    /// sets the target later.
    /// </summary>
    internal static unsafe Rendario.clr.apt* olg(Rendario.clr.apt* self)
    {
        GCHandle handle = GCHandle.Alloc(null, GCHandleType.Weak);
        *(void**)self = olk(ref handle);
        return self;
    }

    internal static unsafe void* olk(ref GCHandle h)
    {
        IntPtr intPtr = (IntPtr)h;
        return intPtr.ToPointer();
    }

    internal static unsafe void ols()
    {
        kqk();
    }

    internal static unsafe RtmLayerLib.IRtmLayer* olz(ATL.aqu* self)
    {
        return *(RtmLayerLib.IRtmLayer**)self;
    }

    internal static unsafe RawImageLayerLib.IRawImageLayer2* omc(ATL.aqv* self)
    {
        return *(RawImageLayerLib.IRawImageLayer2**)self;
    }

    internal static unsafe ATL.aqz* omi(ATL.aqy* self)
    {
        return *(ATL.aqz**)self;
    }

    internal static unsafe PipelineConnectorLib.IPipelineConnector* omj(ATL.aqy* self)
    {
        return *(PipelineConnectorLib.IPipelineConnector**)self;
    }

    /// <summary>
    /// Runs onu; if bit 0 of flags is set, the 4-byte block is freed.
    /// </summary>
    internal static unsafe void* oml(ATL.aql* self, uint flags)
    {
        onu(self);
        if ((flags & 1u) != 0u)
        {
            delete(self, 4uL);
        }

        return self;
    }

    internal static unsafe void* omm(ATL.aqk* self, uint flags)
    {
        onw(self);
        if ((flags & 1u) != 0u)
        {
            delete(self, 4uL);
        }

        return self;
    }

    internal static unsafe void* omn(ATL.aqj* self, uint flags)
    {
        onx(self);
        if ((flags & 1u) != 0u)
        {
            delete(self, 4uL);
        }

        return self;
    }

    /// <summary>
    /// Runs onk; if bit 0 of flags is set, the 120-byte object is freed.
    /// </summary>
    internal static unsafe void* omo(Rendario.Imaging.DisplayClient.aqi* self, uint flags)
    {
        onk(self);
        if ((flags & 1u) != 0u)
        {
            delete(self, 120uL);
        }

        return self;
    }

    internal static unsafe uint oms(ATL.arb* self)
    {
        return 1u;
    }

    internal static unsafe uint omt(ATL.arb* self)
    {
        return 1u;
    }

    /// <summary>
    /// Null out-pointer gives a negative HRESULT; otherwise the count is set to 1 and 0 is
    /// returned.
    /// </summary>
    internal static unsafe int omy(ATL.arc* self, uint* pctinfo)
    {
        if (pctinfo == null)
        {
            return -2147467261;
        }

        *(int*)pctinfo = 1;
        return 0;
    }

    internal static unsafe PipelineLib.IPipelineSink** omz(ATL.aqw* self)
    {
        return unchecked((PipelineLib.IPipelineSink**)self);
    }

    internal static unsafe ATL.aqp* omh(ATL.aqp* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe PipelineConnectorLib.IPipelineConnector** onb(ATL.aqy* self)
    {
        return unchecked((PipelineConnectorLib.IPipelineConnector**)self);
    }

    internal static unsafe void ond(ATL.aql* self)
    {
        onu(self);
    }

    /// <summary>
    /// Zeroes the first field, then attaches p through onv; a negative HRESULT goes to ktb.
    /// </summary>
    internal static unsafe ATL.aql* one(ATL.aql* self, PipelineConnectorLib.IPipelineConnector* p)
    {
        *(int*)self = 0;
        int hr = onv(self, p);
        if (hr < 0)
        {
            ktb(hr);
        }

        return self;
    }

    internal static unsafe ATL.aqm* onf(ATL.aqm* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe void ong(ATL.aqk* self)
    {
        onw(self);
    }

    internal static unsafe ATL.aqt* onh(ATL.aqt* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe void oni(ATL.aqj* self)
    {
        onx(self);
    }

    internal static unsafe ATL.aqr* onj(ATL.aqr* self)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// Frees the weak handle recovered by oob and zeroes the slot.
    /// </summary>
    internal static unsafe void onn(Rendario.clr.ard* self)
    {
        GCHandle handle = oob(*(void**)self);
        handle.Free();
        *(long*)self = 0L;
    }

    internal static unsafe ATL.aqu* onp(ATL.aqu* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe ATL.aqv* onq(ATL.aqv* self)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// Exchanges the two stored sink pointers through a temporary without touching reference
    /// counts.
    /// </summary>
    internal static unsafe void onr(ATL.aqw* self, ATL.aqw* other)
    {
        PipelineLib.IPipelineSink* temp = *(PipelineLib.IPipelineSink**)self;
        *(long*)self = *(long*)other;
        *(PipelineLib.IPipelineSink**)other = temp;
    }

    internal static unsafe ATL.aqw* ona(ATL.aqw* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe void ons(ATL.aqy* self, ATL.aqy* other)
    {
        PipelineConnectorLib.IPipelineConnector* temp = *(PipelineConnectorLib.IPipelineConnector**)self;
        *(long*)self = *(long*)other;
        *(PipelineConnectorLib.IPipelineConnector**)other = temp;
    }

    internal static unsafe ATL.aqy* ont(ATL.aqy* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe GCHandle oob(void* p)
    {
        nint value = new IntPtr(p);
        return (GCHandle)value;
    }

    /// <summary>
    /// Reads the raw image layer through the stored weak handle; the result is null once the object
    /// has been collected.
    /// </summary>
    internal static unsafe Rendario.Imaging.DisplayClient.RawImageLayer ooe(Rendario.clr.ard* self)
    {
        GCHandle handle = oob(*(void**)self);
        return (Rendario.Imaging.DisplayClient.RawImageLayer)handle.Target;
    }

    internal static void ooj()
    {
        hnf = GUID_NULL;
    }

    internal static void ook()
    {
        hnd = GUID_NULL;
    }

    internal static unsafe PipelineLib.IPipelineSink* ool(ATL.aqw* self)
    {
        return *(PipelineLib.IPipelineSink**)self;
    }

    /// <summary>
    /// A null native pointer maps directly to null. Otherwise GetObjectForIUnknown returns the
    /// runtime wrapper, and the as cast gives null if that object does not implement the managed
    /// sink interface.
    /// </summary>
    internal static unsafe Rendario.Imaging.gen.Pipeline.IPipelineSink ooi(PipelineLib.IPipelineSink* from)
    {
        if (from == null)
        {
            return null;
        }

        nint pUnk = new IntPtr(from);
        return Marshal.GetObjectForIUnknown(pUnk) as Rendario.Imaging.gen.Pipeline.IPipelineSink;
    }

    internal static unsafe void oop()
    {
        kqk();
    }

    /// <summary>
    /// True when the wrapper's stored pointer is zero, meaning it holds no interface.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool opb(ATL.aso* self)
    {
        return *(long*)self == 0L;
    }

    internal static unsafe DisplayClientLib.ILUTable* opc(ATL.aso* self)
    {
        return *(DisplayClientLib.ILUTable**)self;
    }

    internal static unsafe CommonImagingLib.ILUT* opf(ATL.asp* self)
    {
        return *(CommonImagingLib.ILUT**)self;
    }

    internal static unsafe ATL.asy* opo(ATL.asx* self)
    {
        return *(ATL.asy**)self;
    }

    internal static unsafe GenericLayersLib.IPlotLayer* opp(ATL.asx* self)
    {
        return *(GenericLayersLib.IPlotLayer**)self;
    }

    internal static unsafe uint opu(ATL.ata* self)
    {
        return 1u;
    }

    internal static unsafe uint opv(ATL.ata* self)
    {
        return 1u;
    }

    internal static unsafe int oqa(ATL.atb* self, uint* pctinfo)
    {
        if (pctinfo == null)
        {
            return -2147467261;
        }

        *(int*)pctinfo = 1;
        return 0;
    }

    /// <summary>
    /// Runs ork; if bit 0 of flags is set, the 4-byte block is freed.
    /// </summary>
    internal static unsafe void* oqf(ATL.arp* self, uint flags)
    {
        ork(self);
        if ((flags & 1u) != 0u)
        {
            delete(self, 4uL);
        }

        return self;
    }

    /// <summary>
    /// Runs oqy; if bit 0 of flags is set, the 120-byte object is freed.
    /// </summary>
    internal static unsafe void* oqg(Rendario.Imaging.DisplayClient.aro* self, uint flags)
    {
        oqy(self);
        if ((flags & 1u) != 0u)
        {
            delete(self, 120uL);
        }

        return self;
    }

    internal static unsafe void oqi(ATL.aso* self, ATL.aso* other)
    {
        DisplayClientLib.ILUTable* temp = *(DisplayClientLib.ILUTable**)self;
        *(long*)self = *(long*)other;
        *(DisplayClientLib.ILUTable**)other = temp;
    }

    internal static unsafe ATL.aso* oqj(ATL.aso* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe ATL.asf* ope(ATL.asf* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe CommonImagingLib.ILUT** oqk(ATL.asp* self)
    {
        return unchecked((CommonImagingLib.ILUT**)self);
    }

    internal static unsafe ATL.asg* oql(ATL.asg* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe GenericLayersLib.IPlotLayer** oqm(ATL.asx* self)
    {
        return unchecked((GenericLayersLib.IPlotLayer**)self);
    }

    /// <summary>
    /// Frees the plot layer's weak handle and zeroes the slot.
    /// </summary>
    internal static unsafe void oqn(Rendario.clr.atc* self)
    {
        GCHandle handle = ore(*(void**)self);
        handle.Free();
        *(long*)self = 0L;
    }

    /// <summary>
    /// Stores a weak handle to the plot layer in the first slot; the handle does not keep the layer
    /// alive.
    /// </summary>
    internal static unsafe Rendario.clr.atc* oqo(Rendario.clr.atc* self, Rendario.Imaging.DisplayClient.PlotLayer t)
    {
        GCHandle handle = GCHandle.Alloc(t, GCHandleType.Weak);
        *(void**)self = orf(ref handle);
        return self;
    }

    internal static unsafe void oqu(ATL.arp* self)
    {
        ork(self);
    }

    /// <summary>
    /// Zeroes the first field, then attaches p through orl; a negative HRESULT goes to ktb.
    /// </summary>
    internal static unsafe ATL.arp* oqv(ATL.arp* self, GenericLayersLib.IPlotLayer* p)
    {
        *(int*)self = 0;
        int hr = orl(self, p);
        if (hr < 0)
        {
            ktb(hr);
        }

        return self;
    }

    internal static unsafe ATL.arq* oqw(ATL.arq* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe void ora(ATL.asp* self, ATL.asp* other)
    {
        CommonImagingLib.ILUT* temp = *(CommonImagingLib.ILUT**)self;
        *(long*)self = *(long*)other;
        *(CommonImagingLib.ILUT**)other = temp;
    }

    internal static unsafe ATL.asp* orb(ATL.asp* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe void orc(ATL.asx* self, ATL.asx* other)
    {
        GenericLayersLib.IPlotLayer* temp = *(GenericLayersLib.IPlotLayer**)self;
        *(long*)self = *(long*)other;
        *(GenericLayersLib.IPlotLayer**)other = temp;
    }

    internal static unsafe ATL.asx* ord(ATL.asx* self)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// Rebuilds a GCHandle from a pointer value produced by the matching handle-to-pointer helper.
    /// </summary>
    internal static unsafe GCHandle ore(void* p)
    {
        nint value = new IntPtr(p);
        return (GCHandle)value;
    }
}
