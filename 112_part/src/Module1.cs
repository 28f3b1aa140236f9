/*
 * Collects static helpers that work on native memory through raw pointers, plus the bookkeeping
 * that loads and unloads the module. Most helpers treat their argument as a block whose first
 * eight bytes hold an address: they zero it, swap it, read it, hand it out, or pass it to COM
 * SAFEARRAY, BSTR, VARIANT and critical-section calls. The SAFEARRAY groups share one pattern:
 * lock while held, unlock before destroying or handing the array out, and zero the field once
 * ownership has left. Checked-arithmetic helpers return an HRESULT-style code instead of wrapping,
 * and several colour helpers pack or unpack 32-bit values in two different byte orders. The
 * module-lifetime code shares static counters and flags (dis, dik, dit, dla, dkz, dir, dix, diu),
 * so its decrement, callback and teardown steps must run in the order the shown methods use.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using g;
using ATL;
using std;

internal static unsafe partial class Module1
{
    /// <summary>
    /// Stores hr in the first four bytes of a before Marshal.ThrowExceptionForHR runs, so a failing
    /// code is recorded even though the call then throws; a success code (zero or positive) returns
    /// a normally. fos further down does the same two steps in the reverse order.
    /// </summary>
    private static unsafe Rendario.clr.CheckedHResult* eyp(Rendario.clr.CheckedHResult* a, int hr)
    {
        *((int*)a) = hr;
        Marshal.ThrowExceptionForHR(hr);
        return a;
    }

    /// <summary>
    /// Moves the eight-byte pointer from other into a and zeroes other, so afterwards only a refers
    /// to the array. Whatever a held before is overwritten, so a should be empty when this is
    /// called.
    /// </summary>
    [SpecialName]
    private static unsafe Rendario.clr.Internal.SafeArrayRef* eyq(Rendario.clr.Internal.SafeArrayRef* a, Rendario.clr.Internal.SafeArrayRef* other)
    {
        *((long*)a) = *((long*)other);
        *((long*)other) = 0;
        return a;
    }

    /// <summary>
    /// Turns a 16-bit flag into a bool: any nonzero value is true. For example, -1 and 2 both give
    /// true and 0 gives false, which makes this the inverse of gcp.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    private static bool eyr(short v)
    {
        int a;
        if (v == 0)
        {
            a = 0;
        }
        else
        {
            a = 1;
        }
        return (byte)a != 0;
    }

    /// <summary>
    /// Reads the first eight bytes of a as an address and returns it typed as ICoordinateInt. Only
    /// a read happens here, so the caller gets a borrowed pointer whose count is not changed.
    /// </summary>
    private static unsafe CommonImagingLib.ICoordinateInt* ezh(ATL.gi* a)
    {
        return (CommonImagingLib.ICoordinateInt*)*((long*)a);
    }

    /// <summary>
    /// Same borrowed read as ezh, typed as ICoordinateFloat.
    /// </summary>
    private static unsafe CommonImagingLib.ICoordinateFloat* ezk(ATL.gk* a)
    {
        return (CommonImagingLib.ICoordinateFloat*)*((long*)a);
    }

    /// <summary>
    /// Borrowed read of the stored address, typed as IRawImage2; the field keeps ownership.
    /// </summary>
    private static unsafe RawImageLib.IRawImage2* ezm(ATL.gl* a)
    {
        return (RawImageLib.IRawImage2*)*((long*)a);
    }

    /// <summary>
    /// Borrowed read of the stored address, typed as IBasicOps2.
    /// </summary>
    private static unsafe RIPLLib.IBasicOps2* ezp(ATL.gn* a)
    {
        return (RIPLLib.IBasicOps2*)*((long*)a);
    }

    /// <summary>
    /// Runs fca as the cleanup step, then frees the object's memory only when bit 0 of A_0 is set.
    /// With A_0 = 0 the object is cleaned but its storage stays, for objects the caller does not
    /// own; with A_0 = 1 the storage is released too, and the returned a must not be used
    /// afterwards.
    /// </summary>
    private static unsafe void* ezr(ATL.ez* a, uint A_0)
    {
        fca(a);
        if ((A_0 & 1) != 0)
        {
            delete((void*)a, 4);
        }
        return (void*)a;
    }

    /// <summary>
    /// Same cleanup-then-optional-free shape as ezr, with fbz as the cleanup; bit 0 of A_0 decides
    /// whether delete runs.
    /// </summary>
    private static unsafe void* ezs(ATL.ey* a, uint A_0)
    {
        fbz(a);
        if ((A_0 & 1) != 0)
        {
            delete((void*)a, 4);
        }
        return (void*)a;
    }

    /// <summary>
    /// Cleans up with fby, then deletes the storage when bit 0 of A_0 is set.
    /// </summary>
    private static unsafe void* ezt(ATL.ex* a, uint A_0)
    {
        fby(a);
        if ((A_0 & 1) != 0)
        {
            delete((void*)a, 4);
        }
        return (void*)a;
    }

    /// <summary>
    /// Cleans up with fbx; the storage is freed only for odd A_0.
    /// </summary>
    private static unsafe void* ezu(ATL.ew* a, uint A_0)
    {
        fbx(a);
        if ((A_0 & 1) != 0)
        {
            delete((void*)a, 4);
        }
        return (void*)a;
    }

    /// <summary>
    /// Cleans up with fbw, then frees when A_0 has bit 0 set.
    /// </summary>
    private static unsafe void* ezv(ATL.ev* a, uint A_0)
    {
        fbw(a);
        if ((A_0 & 1) != 0)
        {
            delete((void*)a, 4);
        }
        return (void*)a;
    }

    /// <summary>
    /// Cleans up with fbv, then frees when bit 0 of A_0 is set.
    /// </summary>
    private static unsafe void* ezw(ATL.eu* a, uint A_0)
    {
        fbv(a);
        if ((A_0 & 1) != 0)
        {
            delete((void*)a, 4);
        }
        return (void*)a;
    }

    /// <summary>
    /// Cleans up with fbu; A_0 = 1 also frees the memory, A_0 = 0 does not.
    /// </summary>
    private static unsafe void* ezx(ATL.et* a, uint A_0)
    {
        fbu(a);
        if ((A_0 & 1) != 0)
        {
            delete((void*)a, 4);
        }
        return (void*)a;
    }

    /// <summary>
    /// Cleans up with fbt, then frees for odd A_0.
    /// </summary>
    private static unsafe void* ezy(ATL.es* a, uint A_0)
    {
        fbt(a);
        if ((A_0 & 1) != 0)
        {
            delete((void*)a, 4);
        }
        return (void*)a;
    }

    /// <summary>
    /// Cleans up with fbs, then frees when bit 0 of A_0 is set.
    /// </summary>
    private static unsafe void* ezz(ATL.er* a, uint A_0)
    {
        fbs(a);
        if ((A_0 & 1) != 0)
        {
            delete((void*)a, 4);
        }
        return (void*)a;
    }

    /// <summary>
    /// Cleans up with fbr; delete runs only for odd A_0.
    /// </summary>
    private static unsafe void* faa(ATL.eq* a, uint A_0)
    {
        fbr(a);
        if ((A_0 & 1) != 0)
        {
            delete((void*)a, 4);
        }
        return (void*)a;
    }

    /// <summary>
    /// Cleans up with fbq, then frees when bit 0 of A_0 is set.
    /// </summary>
    private static unsafe void* fab(ATL.ep* a, uint A_0)
    {
        fbq(a);
        if ((A_0 & 1) != 0)
        {
            delete((void*)a, 4);
        }
        return (void*)a;
    }

    /// <summary>
    /// Cleans up with fbp; the storage is released only for odd A_0.
    /// </summary>
    private static unsafe void* fac(ATL.eo* a, uint A_0)
    {
        fbp(a);
        if ((A_0 & 1) != 0)
        {
            delete((void*)a, 4);
        }
        return (void*)a;
    }

    /// <summary>
    /// Cleans up with fbo, then frees when bit 0 of A_0 is set.
    /// </summary>
    private static unsafe void* fad(ATL.en* a, uint A_0)
    {
        fbo(a);
        if ((A_0 & 1) != 0)
        {
            delete((void*)a, 4);
        }
        return (void*)a;
    }

    /// <summary>
    /// Cleans up with fbm; delete runs only when A_0 is odd.
    /// </summary>
    private static unsafe void* fae(ATL.el* a, uint A_0)
    {
        fbm(a);
        if ((A_0 & 1) != 0)
        {
            delete((void*)a, 4);
        }
        return (void*)a;
    }

    /// <summary>
    /// Cleans up with fbl, then frees for odd A_0.
    /// </summary>
    private static unsafe void* faf(ATL.ej* a, uint A_0)
    {
        fbl(a);
        if ((A_0 & 1) != 0)
        {
            delete((void*)a, 4);
        }
        return (void*)a;
    }

    /// <summary>
    /// Cleans up with fbk, then frees when bit 0 of A_0 is set.
    /// </summary>
    private static unsafe void* fag(ATL.eh* a, uint A_0)
    {
        fbk(a);
        if ((A_0 & 1) != 0)
        {
            delete((void*)a, 4);
        }
        return (void*)a;
    }

    /// <summary>
    /// Cleanup without freeing: forwards to fbk, the same step fag uses before its optional delete.
    /// </summary>
    private static unsafe void fah(ATL.eh* a)
    {
        fbk(a);
    }

    /// <summary>
    /// Cleanup only, through fbl; the memory itself is left alone.
    /// </summary>
    private static unsafe void fai(ATL.ej* a)
    {
        fbl(a);
    }

    private static unsafe void fak(ATL.el* a)
    {
        fbm(a);
    }

    /// <summary>
    /// Clears the first four bytes so the object starts from zero, then lets fbn attach p. A
    /// negative result from fbn is passed to fdt; a zero or positive result returns the initialized
    /// a.
    /// </summary>
    private static unsafe ATL.el* fal(ATL.el* a, RIPLLib.IBasicOps2* p)
    {
        *((int*)a) = 0;
        int hr = fbn(a, p);
        if (hr < 0)
        {
            fdt(hr);
        }
        return a;
    }

    /// <summary>
    /// Cleanup only, through fbo.
    /// </summary>
    private static unsafe void fam(ATL.en* a)
    {
        fbo(a);
    }

    /// <summary>
    /// Cleanup only, through fbp.
    /// </summary>
    private static unsafe void fan(ATL.eo* a)
    {
        fbp(a);
    }

    /// <summary>
    /// Cleanup only, through fbq.
    /// </summary>
    private static unsafe void fao(ATL.ep* a)
    {
        fbq(a);
    }

    /// <summary>
    /// Cleanup only, through fbr.
    /// </summary>
    private static unsafe void fap(ATL.eq* a)
    {
        fbr(a);
    }

    /// <summary>
    /// Cleanup only, through fbs.
    /// </summary>
    private static unsafe void faq(ATL.er* a)
    {
        fbs(a);
    }

    /// <summary>
    /// Cleanup only, through fbt.
    /// </summary>
    private static unsafe void far(ATL.es* a)
    {
        fbt(a);
    }

    /// <summary>
    /// Cleanup only, through fbu.
    /// </summary>
    private static unsafe void fas(ATL.et* a)
    {
        fbu(a);
    }

    /// <summary>
    /// Cleanup only, through fbv.
    /// </summary>
    private static unsafe void fat(ATL.eu* a)
    {
        fbv(a);
    }

    /// <summary>
    /// Cleanup only, through fbw.
    /// </summary>
    private static unsafe void fau(ATL.ev* a)
    {
        fbw(a);
    }

    /// <summary>
    /// Cleanup only, through fbx.
    /// </summary>
    private static unsafe void fav(ATL.ew* a)
    {
        fbx(a);
    }

    /// <summary>
    /// Cleanup only, through fby.
    /// </summary>
    private static unsafe void faw(ATL.ex* a)
    {
        fby(a);
    }

    /// <summary>
    /// Cleanup only, through fbz.
    /// </summary>
    private static unsafe void fax(ATL.ey* a)
    {
        fbz(a);
    }

    /// <summary>
    /// Cleanup only, through fca.
    /// </summary>
    private static unsafe void fay(ATL.ez* a)
    {
        fca(a);
    }

    /// <summary>
    /// Exchanges the eight-byte addresses held by a and other through a temporary. No reference is
    /// added or released, so each object still has exactly the holders it had before.
    /// </summary>
    private static unsafe void faz(ATL.gg* a, ATL.gg* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    /// <summary>
    /// Zeroes the stored address so a later cleanup or address-of call sees an empty field rather
    /// than stale memory.
    /// </summary>
    private static unsafe ATL.gg* fba(ATL.gg* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Zero-initializes the eight-byte field and returns a so the call can be chained after
    /// allocation.
    /// </summary>
    private static unsafe ATL.fw* fbb(ATL.fw* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Returns the field's own address typed as a pointer to an IRawImage2 pointer, so an
    /// out-parameter call can write a new pointer straight into it. Any address already there gets
    /// overwritten, so the field should be empty first.
    /// </summary>
    private static unsafe RawImageLib.IRawImage2** fbc(ATL.gl* a)
    {
        return (RawImageLib.IRawImage2**)a;
    }

    /// <summary>
    /// Zero-initializes the eight-byte field.
    /// </summary>
    private static unsafe ATL.em* fbd(ATL.em* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of for an IBasicOps2 field; as with fbc, the field should be empty before a callee
    /// writes into it.
    /// </summary>
    private static unsafe RIPLLib.IBasicOps2** fbe(ATL.gn* a)
    {
        return (RIPLLib.IBasicOps2**)a;
    }

    /// <summary>
    /// Zero-initializes the eight-byte field.
    /// </summary>
    private static unsafe ATL.go* fbg(ATL.go* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Borrowed read of the stored address, retyped.
    /// </summary>
    private static unsafe ATL.gr* fbh(ATL.gq* a)
    {
        return (ATL.gr*)*((long*)a);
    }

    /// <summary>
    /// Exposes the field itself as a pointer to an IGlobalInterfaceTable pointer, for out-parameter
    /// use.
    /// </summary>
    private static unsafe IGlobalInterfaceTable** fbi(ATL.gq* a)
    {
        return (IGlobalInterfaceTable**)a;
    }

    /// <summary>
    /// Swaps the addresses held by a and other without touching reference counts.
    /// </summary>
    private static unsafe void fcb(ATL.gl* a, ATL.gl* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    /// <summary>
    /// Zeroes the field so it starts empty.
    /// </summary>
    private static unsafe ATL.gl* fcc(ATL.gl* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Swaps the two stored addresses; both operands must point to valid eight-byte fields.
    /// </summary>
    private static unsafe void fcd(ATL.gn* a, ATL.gn* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    /// <summary>
    /// Zero-initializes the field.
    /// </summary>
    private static unsafe ATL.gn* fce(ATL.gn* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Zero-initializes the field.
    /// </summary>
    private static unsafe ATL.gq* fcf(ATL.gq* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Normalizes a 16-bit flag to bool in two passes: nonzero becomes 1, and that 1 becomes true.
    /// The result matches eyr, so 0 gives false and -1 gives true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    private static bool fcm(short s)
    {
        int a;
        if (s == 0)
        {
            a = 0;
        }
        else
        {
            a = 1;
        }
        int v;
        if ((byte)a == 0)
        {
            v = 0;
        }
        else
        {
            v = 1;
        }
        bool @return = v != 0;
        return @return;
    }

    /// <summary>
    /// Borrowed read of the stored address as IRectangle.
    /// </summary>
    private static unsafe CommonImagingLib.IRectangle* fct(ATL.gu* a)
    {
        return (CommonImagingLib.IRectangle*)*((long*)a);
    }

    /// <summary>
    /// Borrowed read of the stored address as IComplex.
    /// </summary>
    private static unsafe RIPLLib.IComplex* fde(ATL.gg* a)
    {
        return (RIPLLib.IComplex*)*((long*)a);
    }

    /// <summary>
    /// Clears the VARIANT held at a through VariantClear and returns that call's HRESULT.
    /// </summary>
    private static unsafe int fdq(ATL.CComVariant* a)
    {
        return VariantClear((tagVARIANT*)a);
    }

    /// <summary>
    /// Same clear as fdq, but any HRESULT from VariantClear is discarded.
    /// </summary>
    private static unsafe void fdr(ATL.CComVariant* a)
    {
        VariantClear((tagVARIANT*)a);
    }

    /// <summary>
    /// Records hr in the first four bytes of the exception object and returns it so it can be
    /// thrown.
    /// </summary>
    private static unsafe CAtlException* fds(CAtlException* a, int hr)
    {
        *((int*)a) = hr;
        return a;
    }

    /// <summary>
    /// Placement form of new: no memory is allocated and the size is ignored, so construction
    /// happens in the storage at _Where.
    /// </summary>
    private static unsafe void* @new(ulong __unnamed000, void* _Where, g.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    /// <summary>
    /// Stores the string manager's address in the first eight bytes of the string data.
    /// </summary>
    private static unsafe void fep(CNilStringData* a, IAtlStringMgr* pMgr)
    {
        *((long*)a) = (long)pMgr;
    }

    /// <summary>
    /// Returns the manager itself, viewed as the IAtlStringMgr interface.
    /// </summary>
    private static unsafe IAtlStringMgr* fex(CAtlStringMgr* a)
    {
        return (IAtlStringMgr*)a;
    }

    /// <summary>
    /// Runs fes while the initializer object is being constructed, so its setup happens before the
    /// object is returned.
    /// </summary>
    private static unsafe ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* ffb(ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* a)
    {
        fes();
        return a;
    }

    /// <summary>
    /// Returns the initializer's own address untyped.
    /// </summary>
    private static unsafe void* ffc(ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* a)
    {
        return (void*)a;
    }

    /// <summary>
    /// Runs fes on its own; ffd, fop, fxz and fyn all make this same call.
    /// </summary>
    private static unsafe void ffd()
    {
        fes();
    }

    private static unsafe RIPLLib.IComplexOps2* ffj(ATL.hu* a)
    {
        return (RIPLLib.IComplexOps2*)*((long*)a);
    }

    /// <summary>
    /// Hands out the buffer and zeroes the field, so a later ffo frees nothing and the caller owns
    /// the returned memory.
    /// </summary>
    private static unsafe sbyte* ffm(msclr.interop.details.ib* a)
    {
        var punang = *((long*)a);
        *((long*)a) = 0;
        return (sbyte*)punang;
    }

    /// <summary>
    /// Borrowed read of the buffer address; the field keeps ownership.
    /// </summary>
    private static unsafe sbyte* ffn(msclr.interop.details.ib* a)
    {
        return (sbyte*)*((long*)a);
    }

    /// <summary>
    /// Frees the buffer through hym. The field is not zeroed, so this should be the last use of a.
    /// </summary>
    private static unsafe void ffo(msclr.interop.details.ib* a)
    {
        hym((void*)*((long*)a));
    }

    /// <summary>
    /// Allocates _size bytes through hyl and stores the address in the field, overwriting whatever
    /// was there.
    /// </summary>
    private static unsafe msclr.interop.details.ib* ffp(msclr.interop.details.ib* a, ulong _size)
    {
        *((long*)a) = (long)hyl(_size);
        return a;
    }

    /// <summary>
    /// Zeroes the first four bytes, then lets ffx attach p; a negative HRESULT is handed to fdt.
    /// </summary>
    private static unsafe ATL.er* ffr(ATL.er* a, RIPLLib.IComplexOps2* p)
    {
        *((int*)a) = 0;
        int hr = ffx(a, p);
        if (hr < 0)
        {
            fdt(hr);
        }
        return a;
    }

    /// <summary>
    /// Zero-initializes the field.
    /// </summary>
    private static unsafe ATL.hj* ffs(ATL.hj* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of for an IComplexOps2 field, used as an out-parameter.
    /// </summary>
    private static unsafe RIPLLib.IComplexOps2** fft(ATL.hu* a)
    {
        return (RIPLLib.IComplexOps2**)a;
    }

    /// <summary>
    /// The field points at the character data, and the CStringData header sits 24 bytes before it.
    /// A field holding 0x1018 therefore yields a header at 0x1000.
    /// </summary>
    private static unsafe CStringData* ffu(ATL.hy* a)
    {
        return (CStringData*)(*((long*)a) - 24);
    }

    /// <summary>
    /// Steps back to the same header as ffu and passes it to fen.
    /// </summary>
    private static unsafe void ffv(ATL.hy* a)
    {
        fen((CStringData*)(*((long*)a) - 24));
    }

    /// <summary>
    /// Swaps the two stored addresses without touching reference counts.
    /// </summary>
    private static unsafe void ffy(ATL.hu* a, ATL.hu* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    /// <summary>
    /// Zero-initializes the field.
    /// </summary>
    private static unsafe ATL.hu* ffz(ATL.hu* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Passes one fixed negative HRESULT to fdt.
    /// </summary>
    private static void fgc()
    {
        fdt(unchecked((int)0x8007000EU));
    }

    /// <summary>
    /// Adds two ints and reports overflow instead of wrapping. The test subtracts from int.MaxValue
    /// first, so it cannot itself overflow for a non-negative tLeft. For example, tLeft =
    /// 2,147,483,000 and tRight = 1,000 leave room for only 647, so a failing code is returned and
    /// *ptResult is left untouched.
    /// </summary>
    private static unsafe int fgd(int* ptResult, int tLeft, int tRight)
    {
        if (int.MaxValue - tLeft < tRight)
        {
            return unchecked((int)0x80070216U);
        }
        *((int*)ptResult) = tLeft + tRight;
        return 0;
    }

    /// <summary>
    /// Rounds n up to the next multiple of nAlign. Addition binds tighter than &amp;, so this is (n
    /// + nAlign - 1) &amp; ~(nAlign - 1): n = 13 with nAlign = 8 gives 20 &amp; ~7 = 16, and n = 16
    /// stays 16. nAlign must be a power of two; with 6, n = 13 gives 18, which is not a multiple of
    /// 6.
    /// </summary>
    private static int fge(int n, uint nAlign)
    {
        return n + (int)nAlign - 1 & ~((int)nAlign - 1);
    }

    /// <summary>
    /// Unsigned version of fgd: it checks the space left below uint.MaxValue before adding. For
    /// example, 4,000,000,000 + 300,000,000 would exceed 4,294,967,295, so the failure code comes
    /// back and nothing is written.
    /// </summary>
    private static unsafe int fgf(uint* ptResult, uint tLeft, uint tRight)
    {
        if (uint.MaxValue - tLeft < tRight)
        {
            return unchecked((int)0x80070216U);
        }
        *((int*)ptResult) = (int)(tLeft + tRight);
        return 0;
    }

    /// <summary>
    /// Multiplies in 64 bits, where two 32-bit factors cannot overflow, then checks whether the
    /// product fits 32 bits. 65,535 × 65,537 = 4,294,967,295 fits exactly; 70,000 × 70,000 =
    /// 4,900,000,000 does not and returns the failure code.
    /// </summary>
    private static unsafe int fgm(uint* piResult, uint iLeft, uint iRight)
    {
        ulong uiResult = (ulong)iLeft * (ulong)iRight;
        if (uiResult > 0xFFFFFFFFUL)
        {
            return unchecked((int)0x80070216U);
        }
        *((int*)piResult) = (int)uiResult;
        return 0;
    }

    /// <summary>
    /// A zero tLeft returns 0 at once, which also keeps the following division from dividing by
    /// zero.
    /// </summary>
    private static unsafe int fgo(ulong* ptResult, ulong tLeft, ulong tRight)
    {
        if (tLeft == 0UL)
        {
            *((long*)ptResult) = 0;
            return 0;
        }

        // check for overflow of product
        if (ulong.MaxValue / tLeft < tRight)
        {
            return unchecked((int)0x80070216U);
        }
        *((long*)ptResult) = (long)(tLeft * tRight);
        return 0;
    }

    /// <summary>
    /// 64-bit unsigned checked add: failure when tRight is larger than the room left below
    /// ulong.MaxValue; otherwise the sum is stored and 0 returned.
    /// </summary>
    private static unsafe int fgp(ulong* ptResult, ulong tLeft, ulong tRight)
    {
        if (ulong.MaxValue - tLeft < tRight)
        {
            return unchecked((int)0x80070216U);
        }
        *((long*)ptResult) = (long)(tLeft + tRight);
        return 0;
    }

    /// <summary>
    /// Builds an HRESULT from a Win32 code: the low 16 bits are kept, 7 goes in bits 16-23, and the
    /// high bit is set. For example, x = 5 gives 0x80070005. Values whose int form is zero or
    /// negative pass through unchanged, so 0 stays 0.
    /// </summary>
    private static int HRESULT_FROM_WIN32(uint x)
    {
        return unchecked((int)((int)x <= 0 ? x : (x & 0x0000FFFF) | (7 << 16) | 0x80000000));
    }

    /// <summary>
    /// Returns the byte pointer untyped.
    /// </summary>
    private static unsafe void* fgu(sbyte* t)
    {
        return (void*)t;
    }

    /// <summary>
    /// Packs the colour through Color.ToArgb, with alpha in the top byte, then red, green, and blue
    /// in the low byte. The bytes are ordered differently from fyb.
    /// </summary>
    private static uint fgv(Color v)
    {
        return (uint)v.ToArgb();
    }

    /// <summary>
    /// Inverse of fgv: reads the 32 bits back as ARGB.
    /// </summary>
    private static Color fgw(uint v)
    {
        return Color.FromArgb(unchecked((int)v));
    }

    /// <summary>
    /// Maps the element type T to a pixel encoding: the signed integer types give Signed, the
    /// unsigned ones Unsigned, float and double give Float, and Color gives RGB888. Any other T,
    /// such as long, falls through to Unknown.
    /// </summary>
    private static Rendario.Imaging.RawImage.Encoding fha<T>()
    {
        var result = Rendario.Imaging.RawImage.Encoding.Unknown;
        result = typeof(T) == typeof(sbyte) ? Rendario.Imaging.RawImage.Encoding.Signed :
                 typeof(T) == typeof(short) ? Rendario.Imaging.RawImage.Encoding.Signed :
                 typeof(T) == typeof(int) ? Rendario.Imaging.RawImage.Encoding.Signed :
                 typeof(T) == typeof(byte) ? Rendario.Imaging.RawImage.Encoding.Unsigned :
                 typeof(T) == typeof(ushort) ? Rendario.Imaging.RawImage.Encoding.Unsigned :
                 typeof(T) == typeof(uint) ? Rendario.Imaging.RawImage.Encoding.Unsigned :
                 typeof(T) == typeof(float) ? Rendario.Imaging.RawImage.Encoding.Float :
                 typeof(T) == typeof(double) ? Rendario.Imaging.RawImage.Encoding.Float :
                 typeof(T) == typeof(Color) ? Rendario.Imaging.RawImage.Encoding.RGB888 :
                 result;
        return result;
    }

    /// <summary>
    /// Gives the bits per element for the same types fha knows. Color counts as 24, matching the
    /// RGB888 encoding above, and any unlisted type gives 0.
    /// </summary>
    private static int fhb<T>()
    {
        var result = 0;
        result = typeof(T) == typeof(sbyte) ? 8 :
                 typeof(T) == typeof(short) ? 16 :
                 typeof(T) == typeof(int) ? 32 :
                 typeof(T) == typeof(byte) ? 8 :
                 typeof(T) == typeof(ushort) ? 16 :
                 typeof(T) == typeof(uint) ? 32 :
                 typeof(T) == typeof(float) ? 32 :
                 typeof(T) == typeof(double) ? 64 :
                 typeof(T) == typeof(Color) ? 24 :
                 result;
        return result;
    }

    /// <summary>
    /// Borrowed read of the stored address as ILUT2.
    /// </summary>
    private static unsafe CommonImagingLib.ILUT2* fhh(ATL.kc* a)
    {
        return (CommonImagingLib.ILUT2*)*((long*)a);
    }

    /// <summary>
    /// Borrowed read of the stored address as IRawImageDescriptor2.
    /// </summary>
    private static unsafe RawImageLib.IRawImageDescriptor2* fhp(ATL.kj* a)
    {
        return (RawImageLib.IRawImageDescriptor2*)*((long*)a);
    }

    /// <summary>
    /// Borrowed read of the stored address as IConversions2.
    /// </summary>
    private static unsafe RIPLLib.IConversions2* fht(ATL.km* a)
    {
        return (RIPLLib.IConversions2*)*((long*)a);
    }

    /// <summary>
    /// Zeroes the first four bytes, then lets fhz attach p; a negative HRESULT is handed to fdt.
    /// </summary>
    private static unsafe ATL.en* fhw(ATL.en* a, RIPLLib.IConversions2* p)
    {
        *((int*)a) = 0;
        int hr = fhz(a, p);
        if (hr < 0)
        {
            fdt(hr);
        }
        return a;
    }

    /// <summary>
    /// Zero-initializes the field.
    /// </summary>
    private static unsafe ATL.jh* fhx(ATL.jh* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of for an IConversions2 field.
    /// </summary>
    private static unsafe RIPLLib.IConversions2** fhy(ATL.km* a)
    {
        return (RIPLLib.IConversions2**)a;
    }

    /// <summary>
    /// Swaps the two stored addresses without touching reference counts.
    /// </summary>
    private static unsafe void fia(ATL.km* a, ATL.km* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    /// <summary>
    /// Zero-initializes the field.
    /// </summary>
    private static unsafe ATL.km* fib(ATL.km* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Writes one uint into the array held in the field. alIndex holds one index per dimension, and
    /// SafeArrayPutElement copies the value from t into that position.
    /// </summary>
    private static unsafe int fjh(ATL.kn* a, int* alIndex, uint* t)
    {
        return SafeArrayPutElement((tagSAFEARRAY*)*((long*)a), alIndex, (void*)t);
    }

    /// <summary>
    /// Reads the element at alIndex into *t and returns the SafeArrayGetElement result.
    /// </summary>
    private static unsafe int fji(ATL.kn* a, int* alIndex, uint* t)
    {
        return SafeArrayGetElement((tagSAFEARRAY*)*((long*)a), alIndex, (void*)t);
    }

    /// <summary>
    /// Returns the fixed type code that goes with this array's uint accessors; kq, which also uses
    /// uint, returns the same code.
    /// </summary>
    private static unsafe ushort fjj(ATL.kn* a)
    {
        return 19;
    }

    /// <summary>
    /// Unlocks the array and hands it to the caller, then zeroes the field so the wrapper's destroy
    /// step (fmq) skips it. The unlock's HRESULT is not checked, and the caller becomes responsible
    /// for destroying the array.
    /// </summary>
    private static unsafe tagSAFEARRAY* fjl(ATL.kn* a)
    {
        SafeArrayUnlock((tagSAFEARRAY*)*((long*)a));
        var arr = *((long*)a);
        *((long*)a) = 0;
        return (tagSAFEARRAY*)arr;
    }

    /// <summary>
    /// Final cleanup: forwards to fmq, which unlocks, destroys and zeroes.
    /// </summary>
    private static unsafe void fjn(ATL.kn* a)
    {
        fmq(a);
    }

    /// <summary>
    /// Zero-initializes the array field.
    /// </summary>
    private static unsafe ATL.kn* fjo(ATL.kn* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Writes one double at alIndex into the held array.
    /// </summary>
    private static unsafe int fjp(ATL.ko* a, int* alIndex, double* t)
    {
        return SafeArrayPutElement((tagSAFEARRAY*)*((long*)a), alIndex, (void*)t);
    }

    /// <summary>
    /// Reads the double at alIndex into *t.
    /// </summary>
    private static unsafe int fjq(ATL.ko* a, int* alIndex, double* t)
    {
        return SafeArrayGetElement((tagSAFEARRAY*)*((long*)a), alIndex, (void*)t);
    }

    /// <summary>
    /// Returns the fixed type code that goes with the double accessors.
    /// </summary>
    private static unsafe ushort fjr(ATL.ko* a)
    {
        return 5;
    }

    /// <summary>
    /// Detach for the double array: unlock, hand out, then zero the field so fmu no longer destroys
    /// it.
    /// </summary>
    private static unsafe tagSAFEARRAY* fjt(ATL.ko* a)
    {
        SafeArrayUnlock((tagSAFEARRAY*)*((long*)a));
        var arr = *((long*)a);
        *((long*)a) = 0;
        return (tagSAFEARRAY*)arr;
    }

    /// <summary>
    /// Final cleanup through fmu.
    /// </summary>
    private static unsafe void fjv(ATL.ko* a)
    {
        fmu(a);
    }

    /// <summary>
    /// Zero-initializes the field; the two-argument overload further down copies instead.
    /// </summary>
    private static unsafe ATL.ko* fjw(ATL.ko* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Writes one float at alIndex.
    /// </summary>
    private static unsafe int fjx(ATL.kp* a, int* alIndex, float* t)
    {
        return SafeArrayPutElement((tagSAFEARRAY*)*((long*)a), alIndex, (void*)t);
    }

    /// <summary>
    /// Reads one float at alIndex into *t.
    /// </summary>
    private static unsafe int fjy(ATL.kp* a, int* alIndex, float* t)
    {
        return SafeArrayGetElement((tagSAFEARRAY*)*((long*)a), alIndex, (void*)t);
    }

    /// <summary>
    /// Returns the fixed type code that goes with the float accessors.
    /// </summary>
    private static unsafe ushort fjz(ATL.kp* a)
    {
        return 4;
    }

    /// <summary>
    /// Detach for the float array: unlock, hand out, zero the field.
    /// </summary>
    private static unsafe tagSAFEARRAY* fkb(ATL.kp* a)
    {
        SafeArrayUnlock((tagSAFEARRAY*)*((long*)a));
        var arr = *((long*)a);
        *((long*)a) = 0;
        return (tagSAFEARRAY*)arr;
    }

    /// <summary>
    /// Final cleanup through fmy.
    /// </summary>
    private static unsafe void fkd(ATL.kp* a)
    {
        fmy(a);
    }

    /// <summary>
    /// Zero-initializes the field.
    /// </summary>
    private static unsafe ATL.kp* fke(ATL.kp* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Writes one uint at alIndex into this second uint array type.
    /// </summary>
    private static unsafe int fkf(ATL.kq* a, int* alIndex, uint* t)
    {
        return SafeArrayPutElement((tagSAFEARRAY*)*((long*)a), alIndex, (void*)t);
    }

    /// <summary>
    /// Reads one uint at alIndex into *t.
    /// </summary>
    private static unsafe int fkg(ATL.kq* a, int* alIndex, uint* t)
    {
        return SafeArrayGetElement((tagSAFEARRAY*)*((long*)a), alIndex, (void*)t);
    }

    /// <summary>
    /// Returns the same type code as fjj, since both arrays hold uint.
    /// </summary>
    private static unsafe ushort fkh(ATL.kq* a)
    {
        return 19;
    }

    /// <summary>
    /// Detach: unlock, hand out, zero the field.
    /// </summary>
    private static unsafe tagSAFEARRAY* fkj(ATL.kq* a)
    {
        SafeArrayUnlock((tagSAFEARRAY*)*((long*)a));
        var arr = *((long*)a);
        *((long*)a) = 0;
        return (tagSAFEARRAY*)arr;
    }

    /// <summary>
    /// Final cleanup through fnc.
    /// </summary>
    private static unsafe void fkl(ATL.kq* a)
    {
        fnc(a);
    }

    /// <summary>
    /// Zero-initializes the field.
    /// </summary>
    private static unsafe ATL.kq* fkm(ATL.kq* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Writes one ushort at alIndex.
    /// </summary>
    private static unsafe int fkn(ATL.kr* a, int* alIndex, ushort* t)
    {
        return SafeArrayPutElement((tagSAFEARRAY*)*((long*)a), alIndex, (void*)t);
    }

    /// <summary>
    /// Reads one ushort at alIndex into *t.
    /// </summary>
    private static unsafe int fko(ATL.kr* a, int* alIndex, ushort* t)
    {
        return SafeArrayGetElement((tagSAFEARRAY*)*((long*)a), alIndex, (void*)t);
    }

    /// <summary>
    /// Returns the fixed type code that goes with the ushort accessors.
    /// </summary>
    private static unsafe ushort fkp(ATL.kr* a)
    {
        return 18;
    }

    /// <summary>
    /// Detach: unlock, hand out, zero the field.
    /// </summary>
    private static unsafe tagSAFEARRAY* fkr(ATL.kr* a)
    {
        SafeArrayUnlock((tagSAFEARRAY*)*((long*)a));
        var arr = *((long*)a);
        *((long*)a) = 0;
        return (tagSAFEARRAY*)arr;
    }

    /// <summary>
    /// Final cleanup through fng.
    /// </summary>
    private static unsafe void fkt(ATL.kr* a)
    {
        fng(a);
    }

    /// <summary>
    /// Zero-initializes the field.
    /// </summary>
    private static unsafe ATL.kr* fku(ATL.kr* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Writes one byte at alIndex.
    /// </summary>
    private static unsafe int fkv(ATL.ks* a, int* alIndex, byte* t)
    {
        return SafeArrayPutElement((tagSAFEARRAY*)*((long*)a), alIndex, (void*)t);
    }

    /// <summary>
    /// Reads one byte at alIndex into *t.
    /// </summary>
    private static unsafe int fkw(ATL.ks* a, int* alIndex, byte* t)
    {
        return SafeArrayGetElement((tagSAFEARRAY*)*((long*)a), alIndex, (void*)t);
    }

    /// <summary>
    /// Returns the fixed type code that goes with the byte accessors.
    /// </summary>
    private static unsafe ushort fkx(ATL.ks* a)
    {
        return 17;
    }

    /// <summary>
    /// Detach: unlock, hand out, zero the field.
    /// </summary>
    private static unsafe tagSAFEARRAY* fkz(ATL.ks* a)
    {
        SafeArrayUnlock((tagSAFEARRAY*)*((long*)a));
        var arr = *((long*)a);
        *((long*)a) = 0;
        return (tagSAFEARRAY*)arr;
    }

    /// <summary>
    /// Final cleanup through fnk.
    /// </summary>
    private static unsafe void flb(ATL.ks* a)
    {
        fnk(a);
    }

    /// <summary>
    /// Zero-initializes the field.
    /// </summary>
    private static unsafe ATL.ks* flc(ATL.ks* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Writes one int at alIndex.
    /// </summary>
    private static unsafe int fld(ATL.kt* a, int* alIndex, int* t)
    {
        return SafeArrayPutElement((tagSAFEARRAY*)*((long*)a), alIndex, (void*)t);
    }

    /// <summary>
    /// Reads one int at alIndex into *t.
    /// </summary>
    private static unsafe int fle(ATL.kt* a, int* alIndex, int* t)
    {
        return SafeArrayGetElement((tagSAFEARRAY*)*((long*)a), alIndex, (void*)t);
    }

    /// <summary>
    /// Returns the fixed type code that goes with the int accessors.
    /// </summary>
    private static unsafe ushort flf(ATL.kt* a)
    {
        return 3;
    }

    /// <summary>
    /// Detach: unlock, hand out, zero the field.
    /// </summary>
    private static unsafe tagSAFEARRAY* flh(ATL.kt* a)
    {
        SafeArrayUnlock((tagSAFEARRAY*)*((long*)a));
        var arr = *((long*)a);
        *((long*)a) = 0;
        return (tagSAFEARRAY*)arr;
    }

    /// <summary>
    /// Final cleanup through fno.
    /// </summary>
    private static unsafe void flj(ATL.kt* a)
    {
        fno(a);
    }

    /// <summary>
    /// Zero-initializes the field.
    /// </summary>
    private static unsafe ATL.kt* flk(ATL.kt* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Writes one short at alIndex.
    /// </summary>
    private static unsafe int fll(ATL.ku* a, int* alIndex, short* t)
    {
        return SafeArrayPutElement((tagSAFEARRAY*)*((long*)a), alIndex, (void*)t);
    }

    /// <summary>
    /// Reads one short at alIndex into *t.
    /// </summary>
    private static unsafe int flm(ATL.ku* a, int* alIndex, short* t)
    {
        return SafeArrayGetElement((tagSAFEARRAY*)*((long*)a), alIndex, (void*)t);
    }

    /// <summary>
    /// Returns the fixed type code that goes with the short accessors.
    /// </summary>
    private static unsafe ushort fln(ATL.ku* a)
    {
        return 2;
    }

    /// <summary>
    /// Detach: unlock, hand out, zero the field.
    /// </summary>
    private static unsafe tagSAFEARRAY* flp(ATL.ku* a)
    {
        SafeArrayUnlock((tagSAFEARRAY*)*((long*)a));
        var arr = *((long*)a);
        *((long*)a) = 0;
        return (tagSAFEARRAY*)arr;
    }

    /// <summary>
    /// Final cleanup through fns.
    /// </summary>
    private static unsafe void flr(ATL.ku* a)
    {
        fns(a);
    }

    /// <summary>
    /// Zero-initializes the field.
    /// </summary>
    private static unsafe ATL.ku* fls(ATL.ku* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Writes one sbyte at alIndex.
    /// </summary>
    private static unsafe int flt(ATL.kv* a, int* alIndex, sbyte* t)
    {
        return SafeArrayPutElement((tagSAFEARRAY*)*((long*)a), alIndex, (void*)t);
    }

    /// <summary>
    /// Reads one sbyte at alIndex into *t.
    /// </summary>
    private static unsafe int flu(ATL.kv* a, int* alIndex, sbyte* t)
    {
        return SafeArrayGetElement((tagSAFEARRAY*)*((long*)a), alIndex, (void*)t);
    }

    /// <summary>
    /// Returns the fixed type code that goes with the sbyte accessors.
    /// </summary>
    private static unsafe ushort flv(ATL.kv* a)
    {
        return 16;
    }

    /// <summary>
    /// Detach: unlock, hand out, zero the field.
    /// </summary>
    private static unsafe tagSAFEARRAY* flx(ATL.kv* a)
    {
        SafeArrayUnlock((tagSAFEARRAY*)*((long*)a));
        var arr = *((long*)a);
        *((long*)a) = 0;
        return (tagSAFEARRAY*)arr;
    }

    /// <summary>
    /// Final cleanup through fnw.
    /// </summary>
    private static unsafe void flz(ATL.kv* a)
    {
        fnw(a);
    }

    /// <summary>
    /// Zero-initializes the field.
    /// </summary>
    private static unsafe ATL.kv* fma(ATL.kv* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Undoes one lock on the held array; lock and unlock calls must balance before the array can
    /// be destroyed.
    /// </summary>
    private static unsafe int fmo(ATL.kn* a)
    {
        return SafeArrayUnlock((tagSAFEARRAY*)*((long*)a));
    }

    /// <summary>
    /// Adds one lock to the held array and returns the SafeArrayLock result.
    /// </summary>
    private static unsafe int fmp(ATL.kn* a)
    {
        return SafeArrayLock((tagSAFEARRAY*)*((long*)a));
    }

    /// <summary>
    /// Releases the held array. An empty field returns 0 without doing anything. Otherwise the
    /// array is unlocked first, because SafeArrayDestroy refuses an array that is still locked, and
    /// the field is zeroed only when both calls succeed. On failure the pointer stays so the caller
    /// still sees the array.
    /// </summary>
    private static unsafe int fmq(ATL.kn* a)
    {
        int hr = 0;
        var arr = (ulong)*((long*)a);
        if (arr != 0UL)
        {
            hr = SafeArrayUnlock((tagSAFEARRAY*)arr);
            if (hr >= 0)
            {
                hr = SafeArrayDestroy((tagSAFEARRAY*)*((long*)a));
                if (hr >= 0)
                {
                    *((long*)a) = 0;
                }
            }
        }
        return hr;
    }

    /// <summary>
    /// Unlock for the double array.
    /// </summary>
    private static unsafe int fms(ATL.ko* a)
    {
        return SafeArrayUnlock((tagSAFEARRAY*)*((long*)a));
    }

    /// <summary>
    /// Lock for the double array.
    /// </summary>
    private static unsafe int fmt(ATL.ko* a)
    {
        return SafeArrayLock((tagSAFEARRAY*)*((long*)a));
    }

    /// <summary>
    /// Same unlock-then-destroy release as fmq, for the double array; a failing step leaves the
    /// field set.
    /// </summary>
    private static unsafe int fmu(ATL.ko* a)
    {
        int hr = 0;
        var arr = (ulong)*((long*)a);
        if (arr != 0UL)
        {
            hr = SafeArrayUnlock((tagSAFEARRAY*)arr);
            if (hr >= 0)
            {
                hr = SafeArrayDestroy((tagSAFEARRAY*)*((long*)a));
                if (hr >= 0)
                {
                    *((long*)a) = 0;
                }
            }
        }
        return hr;
    }

    /// <summary>
    /// Unlock for the float array.
    /// </summary>
    private static unsafe int fmw(ATL.kp* a)
    {
        return SafeArrayUnlock((tagSAFEARRAY*)*((long*)a));
    }

    /// <summary>
    /// Lock for the float array.
    /// </summary>
    private static unsafe int fmx(ATL.kp* a)
    {
        return SafeArrayLock((tagSAFEARRAY*)*((long*)a));
    }

    /// <summary>
    /// Unlock-then-destroy release for the float array; the field is cleared only after both steps
    /// succeed.
    /// </summary>
    private static unsafe int fmy(ATL.kp* a)
    {
        int hr = 0;
        var arr = (ulong)*((long*)a);
        if (arr != 0UL)
        {
            hr = SafeArrayUnlock((tagSAFEARRAY*)arr);
            if (hr >= 0)
            {
                hr = SafeArrayDestroy((tagSAFEARRAY*)*((long*)a));
                if (hr >= 0)
                {
                    *((long*)a) = 0;
                }
            }
        }
        return hr;
    }

    /// <summary>
    /// Unlock for the second uint array.
    /// </summary>
    private static unsafe int fna(ATL.kq* a)
    {
        return SafeArrayUnlock((tagSAFEARRAY*)*((long*)a));
    }

    /// <summary>
    /// Lock for the second uint array.
    /// </summary>
    private static unsafe int fnb(ATL.kq* a)
    {
        return SafeArrayLock((tagSAFEARRAY*)*((long*)a));
    }

    /// <summary>
    /// Unlock-then-destroy release; an empty field returns 0.
    /// </summary>
    private static unsafe int fnc(ATL.kq* a)
    {
        int hr = 0;
        var arr = (ulong)*((long*)a);
        if (arr != 0UL)
        {
            hr = SafeArrayUnlock((tagSAFEARRAY*)arr);
            if (hr >= 0)
            {
                hr = SafeArrayDestroy((tagSAFEARRAY*)*((long*)a));
                if (hr >= 0)
                {
                    *((long*)a) = 0;
                }
            }
        }
        return hr;
    }

    /// <summary>
    /// Unlock for the ushort array.
    /// </summary>
    private static unsafe int fne(ATL.kr* a)
    {
        return SafeArrayUnlock((tagSAFEARRAY*)*((long*)a));
    }

    /// <summary>
    /// Lock for the ushort array.
    /// </summary>
    private static unsafe int fnf(ATL.kr* a)
    {
        return SafeArrayLock((tagSAFEARRAY*)*((long*)a));
    }

    /// <summary>
    /// Unlock-then-destroy release for the ushort array.
    /// </summary>
    private static unsafe int fng(ATL.kr* a)
    {
        int hr = 0;
        var arr = (ulong)*((long*)a);
        if (arr != 0UL)
        {
            hr = SafeArrayUnlock((tagSAFEARRAY*)arr);
            if (hr >= 0)
            {
                hr = SafeArrayDestroy((tagSAFEARRAY*)*((long*)a));
                if (hr >= 0)
                {
                    *((long*)a) = 0;
                }
            }
        }
        return hr;
    }

    /// <summary>
    /// Unlock for the byte array.
    /// </summary>
    private static unsafe int fni(ATL.ks* a)
    {
        return SafeArrayUnlock((tagSAFEARRAY*)*((long*)a));
    }

    /// <summary>
    /// Lock for the byte array.
    /// </summary>
    private static unsafe int fnj(ATL.ks* a)
    {
        return SafeArrayLock((tagSAFEARRAY*)*((long*)a));
    }

    /// <summary>
    /// Unlock-then-destroy release for the byte array.
    /// </summary>
    private static unsafe int fnk(ATL.ks* a)
    {
        int hr = 0;
        var arr = (ulong)*((long*)a);
        if (arr != 0UL)
        {
            hr = SafeArrayUnlock((tagSAFEARRAY*)arr);
            if (hr >= 0)
            {
                hr = SafeArrayDestroy((tagSAFEARRAY*)*((long*)a));
                if (hr >= 0)
                {
                    *((long*)a) = 0;
                }
            }
        }
        return hr;
    }

    /// <summary>
    /// Unlock for the int array.
    /// </summary>
    private static unsafe int fnm(ATL.kt* a)
    {
        return SafeArrayUnlock((tagSAFEARRAY*)*((long*)a));
    }

    /// <summary>
    /// Lock for the int array.
    /// </summary>
    private static unsafe int fnn(ATL.kt* a)
    {
        return SafeArrayLock((tagSAFEARRAY*)*((long*)a));
    }

    /// <summary>
    /// Unlock-then-destroy release for the int array.
    /// </summary>
    private static unsafe int fno(ATL.kt* a)
    {
        int hr = 0;
        var arr = (ulong)*((long*)a);
        if (arr != 0UL)
        {
            hr = SafeArrayUnlock((tagSAFEARRAY*)arr);
            if (hr >= 0)
            {
                hr = SafeArrayDestroy((tagSAFEARRAY*)*((long*)a));
                if (hr >= 0)
                {
                    *((long*)a) = 0;
                }
            }
        }
        return hr;
    }

    /// <summary>
    /// Unlock for the short array.
    /// </summary>
    private static unsafe int fnq(ATL.ku* a)
    {
        return SafeArrayUnlock((tagSAFEARRAY*)*((long*)a));
    }

    /// <summary>
    /// Lock for the short array.
    /// </summary>
    private static unsafe int fnr(ATL.ku* a)
    {
        return SafeArrayLock((tagSAFEARRAY*)*((long*)a));
    }

    /// <summary>
    /// Unlock-then-destroy release for the short array.
    /// </summary>
    private static unsafe int fns(ATL.ku* a)
    {
        int hr = 0;
        var arr = (ulong)*((long*)a);
        if (arr != 0UL)
        {
            hr = SafeArrayUnlock((tagSAFEARRAY*)arr);
            if (hr >= 0)
            {
                hr = SafeArrayDestroy((tagSAFEARRAY*)*((long*)a));
                if (hr >= 0)
                {
                    *((long*)a) = 0;
                }
            }
        }
        return hr;
    }

    /// <summary>
    /// Unlock for the sbyte array.
    /// </summary>
    private static unsafe int fnu(ATL.kv* a)
    {
        return SafeArrayUnlock((tagSAFEARRAY*)*((long*)a));
    }

    /// <summary>
    /// Lock for the sbyte array.
    /// </summary>
    private static unsafe int fnv(ATL.kv* a)
    {
        return SafeArrayLock((tagSAFEARRAY*)*((long*)a));
    }

    /// <summary>
    /// Unlock-then-destroy release for the sbyte array; the first failing HRESULT is returned and
    /// the field keeps its value.
    /// </summary>
    private static unsafe int fnw(ATL.kv* a)
    {
        int hr = 0;
        var arr = (ulong)*((long*)a);
        if (arr != 0UL)
        {
            hr = SafeArrayUnlock((tagSAFEARRAY*)arr);
            if (hr >= 0)
            {
                hr = SafeArrayDestroy((tagSAFEARRAY*)*((long*)a));
                if (hr >= 0)
                {
                    *((long*)a) = 0;
                }
            }
        }
        return hr;
    }

    /// <summary>
    /// Identity conversions, one per element type, from sbyte down to double, so per-type code can
    /// call them the same way.
    /// </summary>
    private static sbyte fny(sbyte v)
    {
        return v;
    }

    private static short fnz(short v)
    {
        return v;
    }

    private static int foa(int v)
    {
        return v;
    }

    private static byte fob(byte v)
    {
        return v;
    }

    private static ushort foc(ushort v)
    {
        return v;
    }

    private static uint fod(uint v)
    {
        return v;
    }

    private static float foe(float v)
    {
        return v;
    }

    private static double fof(double v)
    {
        return v;
    }

    /// <summary>
    /// Untyped-pointer conversions, one per element type, used where a raw data address is needed.
    /// </summary>
    private static unsafe void* fog(short* t)
    {
        return (void*)t;
    }

    private static unsafe void* foh(int* t)
    {
        return (void*)t;
    }

    private static unsafe void* foi(byte* t)
    {
        return (void*)t;
    }

    private static unsafe void* foj(ushort* t)
    {
        return (void*)t;
    }

    private static unsafe void* fok(uint* t)
    {
        return (void*)t;
    }

    private static unsafe void* fol(float* t)
    {
        return (void*)t;
    }

    private static unsafe void* fom(double* t)
    {
        return (void*)t;
    }

    private static unsafe void* foo(uint* t)
    {
        return (void*)t;
    }

    private static unsafe void fop()
    {
        fes();
    }

    /// <summary>
    /// Throws through Marshal.ThrowExceptionForHR before storing hr, so a failing code is never
    /// recorded in a; only success codes reach the store.
    /// </summary>
    private static unsafe Rendario.clr.CheckedHResult* fos(Rendario.clr.CheckedHResult* a, int hr)
    {
        Marshal.ThrowExceptionForHR(hr);
        *((int*)a) = hr;
        return a;
    }

    /// <summary>
    /// Wraps a native raw image in the managed RawImage type. A null pointer gives null; otherwise
    /// the address goes to RawImage.FromIRawImagePtr.
    /// </summary>
    private static unsafe Rendario.Imaging.RawImage fpe(RawImageLib.IRawImage2* pIImage)
    {
        if (pIImage == null)
        {
            return null;
        }
        var maybeUnknownPtr = new IntPtr((void*)pIImage);
        return Rendario.Imaging.RawImage.FromIRawImagePtr(maybeUnknownPtr);
    }

    /// <summary>
    /// Zero-initializes the field.
    /// </summary>
    private static unsafe ATL.jw* fph(ATL.jw* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Borrowed read of the stored address, retyped.
    /// </summary>
    private static unsafe ATL.li* fpj(ATL.kj* a)
    {
        return (ATL.li*)*((long*)a);
    }

    /// <summary>
    /// Borrowed read of the stored address, retyped.
    /// </summary>
    private static unsafe ATL.lk* fpp(Rendario.clr.ll* a)
    {
        return (ATL.lk*)*((long*)a);
    }

    /// <summary>
    /// Reports a type-information count of one through pctinfo. A null pctinfo returns a failing
    /// code without writing anything.
    /// </summary>
    private static unsafe int fpv(lm* a, uint* pctinfo)
    {
        if (pctinfo == null)
        {
            return unchecked((int)0x80004003U);
        }
        *((int*)pctinfo) = 1;
        return 0;
    }

    /// <summary>
    /// Swaps the two stored addresses.
    /// </summary>
    private static unsafe void fqa(ATL.kj* a, ATL.kj* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    /// <summary>
    /// Zero-initializes the field.
    /// </summary>
    private static unsafe ATL.kj* fqb(ATL.kj* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Getter helper: copies value into *pValue and returns 0, or returns a failing code when
    /// pValue is null.
    /// </summary>
    private static unsafe int fqf(double value, double* pValue)
    {
        if (pValue == null)
        {
            return unchecked((int)0x80004003U);
        }
        *pValue = value;
        return 0;
    }

    /// <summary>
    /// Setter helper: stores newValue. The target pointer is not checked, so it must be valid.
    /// </summary>
    private static unsafe int fqg(double* value, double newValue)
    {
        *value = newValue;
        return 0;
    }

    /// <summary>
    /// Zero-initializes the field.
    /// </summary>
    private static unsafe ATL.fd* eze(ATL.fd* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of for an IComplex field, for out-parameter calls.
    /// </summary>
    private static unsafe RIPLLib.IComplex** fql(ATL.gg* a)
    {
        return (RIPLLib.IComplex**)a;
    }

    private static unsafe IDispatch* fqr(IDispatch* a)
    {
        return a;
    }

    private static unsafe IUnknown* fqu(IUnknown* a)
    {
        return a;
    }

    /// <summary>
    /// Sets the first four bytes, the object's count field, to zero.
    /// </summary>
    private static unsafe CComObjectRootBase* fqy(CComObjectRootBase* a)
    {
        *((int*)a) = 0;
        return a;
    }

    /// <summary>
    /// Initializes the critical section through hyn. A zero return is treated as failure, and
    /// GetLastError is turned into an HRESULT with the same bit layout as HRESULT_FROM_WIN32, so
    /// error 2 becomes 0x80070002. Success returns 0.
    /// </summary>
    private static unsafe int fqz(CComCriticalSection* a)
    {
        int hr = 0;
        if (hyn((_RTL_CRITICAL_SECTION*)a, 0, 0) == 0)
        {
            var hrtemp = GetLastError();
            hr = (int)((int)hrtemp <= 0 ? hrtemp : (hrtemp & 0x0000FFFF) | (7 << 16) | 0x80000000);
        }
        return hr;
    }

    /// <summary>
    /// Both this and frc report success (0) without doing any work.
    /// </summary>
    private static unsafe int frb(CComObjectRootBase* a)
    {
        return 0;
    }

    private static unsafe int frc(CComObjectRootBase* a)
    {
        return 0;
    }

    private static unsafe void frd(CComObjectRootBase* a, void* A_0)
    {
    }

    private static unsafe void fre(CComObjectRootBase* a)
    {
    }

    private static unsafe void frf(CComCriticalSection* a)
    {
    }

    /// <summary>
    /// Deletes the critical section and reports success; the section must not be entered
    /// afterwards.
    /// </summary>
    private static unsafe int frg(CComCriticalSection* a)
    {
        DeleteCriticalSection(((_RTL_CRITICAL_SECTION*)a));
        return 0;
    }

    /// <summary>
    /// Only type-information index 0 exists. Any other itinfo returns a failing code, and index 0
    /// is served by frk for the given locale.
    /// </summary>
    private static unsafe int frl(CComTypeInfoHolder* a, uint itinfo, uint lcid, ITypeInfo** pptinfo)
    {
        if (itinfo != 0)
        {
            return unchecked((int)0x80020003U);
        }
        return frk(a, lcid, pptinfo);
    }

    private static unsafe ATL._ATL_SAFE_ALLOCA_IMPL.mb* fro(ATL._ATL_SAFE_ALLOCA_IMPL.mb* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Releases memory through free; it pairs with malloc-style allocations.
    /// </summary>
    private static unsafe void frp(void* p)
    {
        free(p);
    }

    /// <summary>
    /// Returns the wide string unchanged; no conversion is needed when the input is already wide,
    /// so the size hint is unused.
    /// </summary>
    private static unsafe char* T2OLE_EX(char* lp, uint __unnamed001)
    {
        return lp;
    }

    /// <summary>
    /// Zero-initializes the field.
    /// </summary>
    private static unsafe mc* frr(mc* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe ATL.md* frs(ATL.md* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of for an ITypeInfo field.
    /// </summary>
    private static unsafe ITypeInfo** frt(mc* a)
    {
        return (ITypeInfo**)a;
    }

    private static unsafe ATL.me* frw(ATL.me* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe mf* frx(mf* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Borrowed read of the stored address, retyped.
    /// </summary>
    private static unsafe mg* fsb(mc* a)
    {
        return (mg*)*((long*)a);
    }

    /// <summary>
    /// Address-of for an ITypeInfo2 field.
    /// </summary>
    private static unsafe ITypeInfo2** fsc(ATL.me* a)
    {
        return (ITypeInfo2**)a;
    }

    private static unsafe ATL.mh* fsd(ATL.mh* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe ATL.mi* fse(ATL.mi* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of for an IUnknown field.
    /// </summary>
    private static unsafe IUnknown** fsh(ATL.mh* a)
    {
        return (IUnknown**)a;
    }

    /// <summary>
    /// Borrowed read of the stored IUnknown.
    /// </summary>
    private static unsafe IUnknown* fsj(ATL.mh* a)
    {
        return (IUnknown*)*((long*)a);
    }

    private static unsafe ITypeInfo2* fsm(ATL.me* a)
    {
        return (ITypeInfo2*)*((long*)a);
    }

    private static unsafe ITypeInfo* fsn(mc* a)
    {
        return (ITypeInfo*)*((long*)a);
    }

    /// <summary>
    /// Hands out the ITypeInfo and zeroes the field, so ownership passes to the caller and the
    /// field's cleanup releases nothing.
    /// </summary>
    private static unsafe ITypeInfo* fsp(mc* a)
    {
        var ptinfo = *((long*)a);
        *((long*)a) = 0;
        return (ITypeInfo*)ptinfo;
    }

    /// <summary>
    /// Frees the BSTR stored in the first field through SysFreeString.
    /// </summary>
    private static unsafe void fsy(CComTypeInfoHolder.stringdispid* a)
    {
        SysFreeString((char*)*((long*)a));
    }

    private static unsafe CComBSTR* fta(CComBSTR* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of the BSTR field, so a callee can allocate straight into it.
    /// </summary>
    private static unsafe char** ftb(CComBSTR* a)
    {
        return (char**)a;
    }

    /// <summary>
    /// Hands out the BSTR and zeroes the field; the caller must free it with SysFreeString.
    /// </summary>
    private static unsafe char* ftd(CComBSTR* a)
    {
        var pszCopy = *((long*)a);
        *((long*)a) = 0;
        return (char*)pszCopy;
    }

    /// <summary>
    /// Borrowed read of the BSTR; the field keeps ownership.
    /// </summary>
    private static unsafe char* fte(CComBSTR* a)
    {
        return (char*)*((long*)a);
    }

    private static unsafe void fti(CComObjectRootBase* a)
    {
    }

    /// <summary>
    /// Delegates interface lookup to fto with the same table and IID.
    /// </summary>
    private static unsafe int ftp(void* pThis, _ATL_INTMAP_ENTRY* pEntries, _GUID* iid, void** ppvObject)
    {
        return fto(pThis, pEntries, iid, ppvObject);
    }

    /// <summary>
    /// Leaves the critical section; each call must follow an ftr on the same thread.
    /// </summary>
    private static unsafe int ftq(CComCriticalSection* a)
    {
        LeaveCriticalSection(((_RTL_CRITICAL_SECTION*)a));
        return 0;
    }

    /// <summary>
    /// Enters the critical section, blocking until it is free, and reports 0.
    /// </summary>
    private static unsafe int ftr(CComCriticalSection* a)
    {
        EnterCriticalSection(((_RTL_CRITICAL_SECTION*)a));
        return 0;
    }

    /// <summary>
    /// Frees the held BSTR. The field is not zeroed, so this is the final step for a.
    /// </summary>
    private static unsafe void fts(CComBSTR* a)
    {
        SysFreeString((char*)*((long*)a));
    }

    /// <summary>
    /// Returns the constant 3.
    /// </summary>
    private static uint ftt()
    {
        return 3;
    }

    /// <summary>
    /// Borrowed read of the stored address as IFilters2.
    /// </summary>
    private static unsafe RIPLLib.IFilters2* fui(ATL.nm* a)
    {
        return (RIPLLib.IFilters2*)*((long*)a);
    }

    /// <summary>
    /// Zeroes the first four bytes, then lets fuo attach p; a negative HRESULT goes to fdt.
    /// </summary>
    private static unsafe ATL.et* ful(ATL.et* a, RIPLLib.IFilters2* p)
    {
        *((int*)a) = 0;
        int hr = fuo(a, p);
        if (hr < 0)
        {
            fdt(hr);
        }
        return a;
    }

    private static unsafe ATL.mn* fum(ATL.mn* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of for an IFilters2 field.
    /// </summary>
    private static unsafe RIPLLib.IFilters2** fun(ATL.nm* a)
    {
        return (RIPLLib.IFilters2**)a;
    }

    /// <summary>
    /// Swaps the two stored addresses.
    /// </summary>
    private static unsafe void fup(ATL.nm* a, ATL.nm* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe ATL.nm* fuq(ATL.nm* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Borrowed read as IFlatFielding.
    /// </summary>
    private static unsafe RIPLLib.IFlatFielding* fvw(ATL.oa* a)
    {
        return (RIPLLib.IFlatFielding*)*((long*)a);
    }

    /// <summary>
    /// Zeroes the first four bytes, then lets fwc attach p; a failing HRESULT goes to fdt.
    /// </summary>
    private static unsafe ATL.ey* fvz(ATL.ey* a, RIPLLib.IFlatFielding* p)
    {
        *((int*)a) = 0;
        int hr = fwc(a, p);
        if (hr < 0)
        {
            fdt(hr);
        }
        return a;
    }

    private static unsafe ATL.nn* fwa(ATL.nn* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of for an IFlatFielding field.
    /// </summary>
    private static unsafe RIPLLib.IFlatFielding** fwb(ATL.oa* a)
    {
        return (RIPLLib.IFlatFielding**)a;
    }

    /// <summary>
    /// Swaps the two stored addresses.
    /// </summary>
    private static unsafe void fwd(ATL.oa* a, ATL.oa* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe ATL.oa* fwe(ATL.oa* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Borrowed read as ISizeInt.
    /// </summary>
    private static unsafe CommonImagingLib.ISizeInt* fwv(ATL.ol* a)
    {
        return (CommonImagingLib.ISizeInt*)*((long*)a);
    }

    /// <summary>
    /// Borrowed read as IFloatVector2D.
    /// </summary>
    private static unsafe CommonImagingLib.IFloatVector2D* fxb(ATL.os* a)
    {
        return (CommonImagingLib.IFloatVector2D*)*((long*)a);
    }

    /// <summary>
    /// Borrowed read as IFourier.
    /// </summary>
    private static unsafe RIPLLib.IFourier* fxe(ATL.ou* a)
    {
        return (RIPLLib.IFourier*)*((long*)a);
    }

    /// <summary>
    /// Zeroes the first four bytes, then lets fxk attach p; a failing HRESULT goes to fdt.
    /// </summary>
    private static unsafe ATL.es* fxh(ATL.es* a, RIPLLib.IFourier* p)
    {
        *((int*)a) = 0;
        int hr = fxk(a, p);
        if (hr < 0)
        {
            fdt(hr);
        }
        return a;
    }

    private static unsafe ATL.ob* fxi(ATL.ob* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of for an IFourier field.
    /// </summary>
    private static unsafe RIPLLib.IFourier** fxj(ATL.ou* a)
    {
        return (RIPLLib.IFourier**)a;
    }

    /// <summary>
    /// Swaps the two stored addresses.
    /// </summary>
    private static unsafe void fxl(ATL.ou* a, ATL.ou* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe ATL.ou* fxm(ATL.ou* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe void fxz()
    {
        fes();
    }

    /// <summary>
    /// Packs a colour with red in the low byte: alpha in bits 24-31, blue in 16-23, green in 8-15.
    /// A = 0x80, R = 0x11, G = 0x22, B = 0x33 gives 0x80332211, unlike fgv, which would give
    /// 0x80112233.
    /// </summary>
    private static unsafe uint fyb(Color* from)
    {
        var color = *from;
        return (uint)(color.A << 24 | color.B << 16 | color.G << 8 | color.R);
    }

    /// <summary>
    /// Reverses fyb. The top byte becomes alpha, the low byte red, bits 8-15 green (the ushort cast
    /// then a shift by 8), and bits 16-23 blue, so 0x80332211 gives back A = 0x80, R = 0x11, G =
    /// 0x22, B = 0x33.
    /// </summary>
    private static unsafe Color fyp(uint* from)
    {
        var ratColor = (uint)(*((int*)from));
        return Color.FromArgb(unchecked((int)(byte)(ratColor >> 24)), unchecked((int)(byte)ratColor), unchecked((int)(byte)((ushort)ratColor >> 8)), unchecked((int)(byte)(ratColor >> 16)));
    }

    /// <summary>
    /// Borrowed read of the stored address, retyped.
    /// </summary>
    private static unsafe ATL.ox* fyd(ATL.ow* a)
    {
        return (ATL.ox*)*((long*)a);
    }

    /// <summary>
    /// Zeroes the first four bytes, then lets fyh attach p; a failing HRESULT goes to fdt.
    /// </summary>
    private static unsafe ATL.eu* fyf(ATL.eu* a, RIPLLib.IGeometric2* p)
    {
        *((int*)a) = 0;
        int hr = fyh(a, p);
        if (hr < 0)
        {
            fdt(hr);
        }
        return a;
    }

    private static unsafe ATL.ov* fyi(ATL.ov* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of for an IGeometric2 field.
    /// </summary>
    private static unsafe RIPLLib.IGeometric2** fyj(ATL.ow* a)
    {
        return (RIPLLib.IGeometric2**)a;
    }

    /// <summary>
    /// Swaps the two stored addresses.
    /// </summary>
    private static unsafe void fyk(ATL.ow* a, ATL.ow* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe ATL.ow* fyl(ATL.ow* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe void fyn()
    {
        fes();
    }

    /// <summary>
    /// Borrowed read as ILUTEntries.
    /// </summary>
    private static unsafe CommonImagingLib.ILUTEntries* fyu(ATL.pq* a)
    {
        return (CommonImagingLib.ILUTEntries*)*((long*)a);
    }

    private static unsafe ATL.ek* fyx(ATL.ek* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe ATL.ei* fzd(ATL.ei* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Borrowed read as ILUTEntry.
    /// </summary>
    private static unsafe CommonImagingLib.ILUTEntry* fzf(ATL.px* a)
    {
        return (CommonImagingLib.ILUTEntry*)*((long*)a);
    }

    /// <summary>
    /// Cleans up with fzx, then frees the storage when bit 0 of A_0 is set.
    /// </summary>
    private static unsafe void* fzh(ATL.pk* a, uint A_0)
    {
        fzx(a);
        if ((A_0 & 1) != 0)
        {
            delete((void*)a, 4);
        }
        return (void*)a;
    }

    /// <summary>
    /// Zeroes the first four bytes, then lets fzu attach the LUT entry; a failing HRESULT goes to
    /// fdt.
    /// </summary>
    private static unsafe ATL.eh* fzj(ATL.eh* a, CommonImagingLib.ILUTEntry* p)
    {
        *((int*)a) = 0;
        int hr = fzu(a, p);
        if (hr < 0)
        {
            fdt(hr);
        }
        return a;
    }

    /// <summary>
    /// Overload without a pointer: only clears the first four bytes.
    /// </summary>
    private static unsafe ATL.eh* fzj(ATL.eh* a)
    {
        *((int*)a) = 0;
        return a;
    }

    /// <summary>
    /// Zeroes the first four bytes, then lets fzv attach the LUT; a failing HRESULT goes to fdt.
    /// </summary>
    private static unsafe ATL.ej* fzl(ATL.ej* a, CommonImagingLib.ILUT2* p)
    {
        *((int*)a) = 0;
        int hr = fzv(a, p);
        if (hr < 0)
        {
            fdt(hr);
        }
        return a;
    }

    /// <summary>
    /// Overload that only clears the first four bytes.
    /// </summary>
    private static unsafe ATL.ej* fzl(ATL.ej* a)
    {
        *((int*)a) = 0;
        return a;
    }

    /// <summary>
    /// Cleanup only, through fzx.
    /// </summary>
    private static unsafe void fzm(ATL.pk* a)
    {
        fzx(a);
    }

    private static unsafe ATL.pl* fzn(ATL.pl* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of for an ILUTEntries field.
    /// </summary>
    private static unsafe CommonImagingLib.ILUTEntries** fzo(ATL.pq* a)
    {
        return (CommonImagingLib.ILUTEntries**)a;
    }

    /// <summary>
    /// Address-of for an ILUT2 field.
    /// </summary>
    private static unsafe CommonImagingLib.ILUT2** fzp(ATL.kc* a)
    {
        return (CommonImagingLib.ILUT2**)a;
    }

    private static unsafe ATL.kc* fzq(ATL.kc* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of for an ILUTEntry field.
    /// </summary>
    private static unsafe CommonImagingLib.ILUTEntry** fzr(ATL.px* a)
    {
        return (CommonImagingLib.ILUTEntry**)a;
    }

    private static unsafe ATL.px* fzs(ATL.px* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Zeroes the first four bytes, then lets gad attach the entries; a failing HRESULT goes to
    /// fdt.
    /// </summary>
    private static unsafe ATL.pk* fzy(ATL.pk* a, CommonImagingLib.ILUTEntries* p)
    {
        *((int*)a) = 0;
        int hr = gad(a, p);
        if (hr < 0)
        {
            fdt(hr);
        }
        return a;
    }

    /// <summary>
    /// Swaps the two stored addresses; gab and gac below do the same for their own field types.
    /// </summary>
    private static unsafe void fzz(ATL.pq* a, ATL.pq* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe ATL.pq* gaa(ATL.pq* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe void gab(ATL.kc* a, ATL.kc* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe void gac(ATL.px* a, ATL.px* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    /// <summary>
    /// Borrowed read of the stored address, retyped.
    /// </summary>
    private static unsafe ATL.pz* gae(ATL.pq* a)
    {
        return (ATL.pz*)*((long*)a);
    }

    /// <summary>
    /// Borrowed read as IMath.
    /// </summary>
    private static unsafe RIPLLib.IMath* gaz(ATL.qf* a)
    {
        return (RIPLLib.IMath*)*((long*)a);
    }

    /// <summary>
    /// Zeroes the first four bytes, then lets gbf attach p; a failing HRESULT goes to fdt.
    /// </summary>
    private static unsafe ATL.eq* gbc(ATL.eq* a, RIPLLib.IMath* p)
    {
        *((int*)a) = 0;
        int hr = gbf(a, p);
        if (hr < 0)
        {
            fdt(hr);
        }
        return a;
    }

    private static unsafe ATL.qa* gbd(ATL.qa* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of for an IMath field.
    /// </summary>
    private static unsafe RIPLLib.IMath** gbe(ATL.qf* a)
    {
        return (RIPLLib.IMath**)a;
    }

    private static unsafe void gbg(ATL.qf* a, ATL.qf* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe ATL.qf* gbh(ATL.qf* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Borrowed read as IErfParameters.
    /// </summary>
    private static unsafe RIPLLib.IErfParameters* gbs(ATL.qt* a)
    {
        return (RIPLLib.IErfParameters*)*((long*)a);
    }

    /// <summary>
    /// Borrowed read as IProfile.
    /// </summary>
    private static unsafe CommonImagingLib.IProfile* gbw(ATL.qw* a)
    {
        return (CommonImagingLib.IProfile*)*((long*)a);
    }

    /// <summary>
    /// Borrowed read as IMiscellaneous.
    /// </summary>
    private static unsafe RIPLLib.IMiscellaneous* gca(ATL.qz* a)
    {
        return (RIPLLib.IMiscellaneous*)*((long*)a);
    }

    /// <summary>
    /// Zeroes the first four bytes, then lets gci attach p; a failing HRESULT goes to fdt.
    /// </summary>
    private static unsafe ATL.ew* gcd(ATL.ew* a, RIPLLib.IMiscellaneous* p)
    {
        *((int*)a) = 0;
        int hr = gci(a, p);
        if (hr < 0)
        {
            fdt(hr);
        }
        return a;
    }

    private static unsafe ATL.qp* gce(ATL.qp* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of for an IErfParameters field.
    /// </summary>
    private static unsafe RIPLLib.IErfParameters** gcf(ATL.qt* a)
    {
        return (RIPLLib.IErfParameters**)a;
    }

    private static unsafe ATL.qg* gcg(ATL.qg* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of for an IMiscellaneous field.
    /// </summary>
    private static unsafe RIPLLib.IMiscellaneous** gch(ATL.qz* a)
    {
        return (RIPLLib.IMiscellaneous**)a;
    }

    private static unsafe void gcj(ATL.qt* a, ATL.qt* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe ATL.qt* gck(ATL.qt* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe void gcl(ATL.qz* a, ATL.qz* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe ATL.qz* gcm(ATL.qz* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Turns a bool into a 16-bit flag: true gives -1 (all bits set), and false gives ~(-1) = 0.
    /// eyr turns either value back into the same bool.
    /// </summary>
    private static short gcp([MarshalAs(UnmanagedType.U1)] bool s)
    {
        var tmp = unchecked((short)-1);
        if (s == false)
        {
            tmp = unchecked((short)~tmp);
        }
        return tmp;
    }

    /// <summary>
    /// Returns v normalized through an int, so the bool it returns is plain true or false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    private static bool gcw([MarshalAs(UnmanagedType.U1)] bool v)
    {
        int v0;
        if (v == false)
        {
            v0 = 0;
        }
        else
        {
            v0 = 1;
        }
        return v0 != 0;
    }

    private static unsafe ATL.qo* gdc(ATL.qo* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe void gdg(ATL.qw* a, ATL.qw* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe ATL.qw* gdh(ATL.qw* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Borrowed read as IMorphology.
    /// </summary>
    private static unsafe RIPLLib.IMorphology* gdt(ATL.rx* a)
    {
        return (RIPLLib.IMorphology*)*((long*)a);
    }

    /// <summary>
    /// Zeroes the first four bytes, then lets gdz attach p; a failing HRESULT goes to fdt.
    /// </summary>
    private static unsafe ATL.ex* gdw(ATL.ex* a, RIPLLib.IMorphology* p)
    {
        *((int*)a) = 0;
        int hr = gdz(a, p);
        if (hr < 0)
        {
            fdt(hr);
        }
        return a;
    }

    private static unsafe ATL.rb* gdx(ATL.rb* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of for an IMorphology field.
    /// </summary>
    private static unsafe RIPLLib.IMorphology** gdy(ATL.rx* a)
    {
        return (RIPLLib.IMorphology**)a;
    }

    private static unsafe void gea(ATL.rx* a, ATL.rx* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe ATL.rx* geb(ATL.rx* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Borrowed read as INoise2.
    /// </summary>
    private static unsafe RIPLLib.INoise2* gez(ATL.sc* a)
    {
        return (RIPLLib.INoise2*)*((long*)a);
    }

    /// <summary>
    /// Zeroes the first four bytes, then lets gff attach p; a failing HRESULT goes to fdt.
    /// </summary>
    private static unsafe ATL.ev* gfc(ATL.ev* a, RIPLLib.INoise2* p)
    {
        *((int*)a) = 0;
        int hr = gff(a, p);
        if (hr < 0)
        {
            fdt(hr);
        }
        return a;
    }

    private static unsafe ATL.ry* gfd(ATL.ry* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of for an INoise2 field.
    /// </summary>
    private static unsafe RIPLLib.INoise2** gfe(ATL.sc* a)
    {
        return (RIPLLib.INoise2**)a;
    }

    private static unsafe void gfg(ATL.sc* a, ATL.sc* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe ATL.sc* gfh(ATL.sc* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Borrowed read as IGeometric2, the counterpart of the address-of helper fyj.
    /// </summary>
    private static unsafe RIPLLib.IGeometric2* gft(ATL.ow* a)
    {
        return (RIPLLib.IGeometric2*)*((long*)a);
    }

    private static unsafe sh* gfu(sh* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of for an IStatistics field.
    /// </summary>
    private static unsafe RIPLLib.IStatistics** gfv(si* a)
    {
        return (RIPLLib.IStatistics**)a;
    }

    private static unsafe RIPLLib.IStatistics* gfw(si* a)
    {
        return (RIPLLib.IStatistics*)*((long*)a);
    }

    private static unsafe sg* gfy(sg* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of for an ITransforms2 field.
    /// </summary>
    private static unsafe RIPLLib.ITransforms2** gfz(ATL.sj* a)
    {
        return (RIPLLib.ITransforms2**)a;
    }

    private static unsafe RIPLLib.ITransforms2* gga(ATL.sj* a)
    {
        return (RIPLLib.ITransforms2*)*((long*)a);
    }

    private static unsafe ATL.sd* ggc(ATL.sd* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe ATL.sl* gge(ATL.sk* a)
    {
        return (ATL.sl*)*((long*)a);
    }

    /// <summary>
    /// Address-of for an IRIPL2 field.
    /// </summary>
    private static unsafe RIPLLib.IRIPL2** ggf(ATL.sk* a)
    {
        return (RIPLLib.IRIPL2**)a;
    }

    private static unsafe RIPLLib.IRIPL2* ggg(ATL.sk* a)
    {
        return (RIPLLib.IRIPL2*)*((long*)a);
    }

    /// <summary>
    /// Zeroes the first four bytes, then lets ggw attach p; a failing HRESULT goes to fdt.
    /// </summary>
    private static unsafe ez* ggn(ez* a, RIPLLib.IRIPL2* p)
    {
        *((int*)a) = 0;
        int hr = ggw(a, p);
        if (hr < 0)
        {
            fdt(hr);
        }
        return a;
    }

    /// <summary>
    /// Overload that only clears the first four bytes.
    /// </summary>
    private static unsafe ez* ggn(ez* a)
    {
        *((int*)a) = 0;
        return a;
    }

    private static unsafe si* ggo(si* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe sj* ggp(sj* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe sk* ggq(sk* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Returns 0 only when dwReason is 1 and the static flag cht is set; every other combination
    /// returns 1.
    /// </summary>
    private static unsafe int ggr(sm* a, uint dwReason, void* __unnamed001)
    {
        if (dwReason == 1 && cht)
        {
            return 0;
        }
        return 1;
    }

    /// <summary>
    /// Runs ghm on the object viewed as its CAtlModule base before returning it.
    /// </summary>
    private static unsafe sn* ggt(sn* a)
    {
        ghm((ATL.CAtlModule*)a);
        return a;
    }

    private static void ggx()
    {
    }

    /// <summary>
    /// Swaps the two stored addresses.
    /// </summary>
    private static unsafe void ggy(sk* a, sk* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    /// <summary>
    /// Copies _Count wide characters with memmove, so the ranges may overlap. The byte count is
    /// twice the character count: 5 characters move 10 bytes.
    /// </summary>
    private static unsafe char* ghd(char* _First1, char* _First2, ulong _Count)
    {
        memmove((void*)_First1, (void*)_First2, _Count * 2UL);
        return _First1;
    }

    private static unsafe fc* ghe(fc* _Arg)
    {
        return _Arg;
    }

    private static unsafe void ghn(_ATL_MODULE70* a)
    {
    }

    /// <summary>
    /// Raises a native exception with the given code and flags and no arguments.
    /// </summary>
    private static unsafe void gho(uint dwExceptionCode, uint dwExceptionFlags)
    {
        RaiseException(dwExceptionCode, dwExceptionFlags, 0, (ulong*)0);
    }

    private static ulong ghs(ulong _Len)
    {
        return _Len;
    }

    private static unsafe tb* ghv(tb* _Arg)
    {
        return _Arg;
    }

    private static unsafe tb* ghx(tb* _Arg)
    {
        return _Arg;
    }

    private static unsafe sw* ghy(sw* _Val)
    {
        return _Val;
    }

    private static unsafe sw* ghz(sw* _Val)
    {
        return _Val;
    }

    private static unsafe char** gib(char** _Arg)
    {
        return _Arg;
    }

    private static unsafe void gic(char** _Obj, char** a)
    {
        *((long*)_Obj) = *((long*)a);
    }

    private static unsafe void gid(fc* a, fc* _Right)
    {
    }

    private static unsafe void gig(char** _Obj)
    {
    }

    private static unsafe void gih(sw* a)
    {
    }

    private static unsafe tb* gil(tb* a)
    {
        return a;
    }

    private static unsafe void gip(sw._Bxty* a)
    {
    }

    private static unsafe void giq(sw* a)
    {
    }

    private static unsafe void gir(tc* a)
    {
    }

    private static unsafe tb* git(tc* a)
    {
        return (tb*)a;
    }

    private static unsafe tb* giu(fc* a)
    {
        return (tb*)a;
    }

    private static unsafe _Fake_proxy_ptr_impl* giv(_Fake_proxy_ptr_impl* a, _Fake_allocator* A_0, _Container_base0* A_1)
    {
        return a;
    }

    /// <summary>
    /// Reports long.MaxValue as the largest allowed size.
    /// </summary>
    private static unsafe ulong gix(tb* A_0)
    {
        return long.MaxValue;
    }

    private static unsafe tb* jnu(tc* a)
    {
        return (tb*)a;
    }

    private static unsafe tb* jnv(fc* a)
    {
        return (tb*)a;
    }

    /// <summary>
    /// Returns whichever pointer addresses the larger value, comparing as unsigned. On a tie _Left
    /// wins, so for 7 and 7 the result is _Left.
    /// </summary>
    private static unsafe ulong* giy(ulong* _Left, ulong* _Right)
    {
        ulong* v;
        if ((ulong)(*((long*)_Left)) >= (ulong)(*((long*)_Right)))
        {
            v = _Left;
        }
        else
        {
            v = _Right;
        }
        return v;
    }

    /// <summary>
    /// Returns whichever pointer addresses the smaller value. The test is _Right &gt;= _Left, so
    /// ties also give _Left: 3 and 9 give _Left, 9 and 3 give _Right.
    /// </summary>
    private static unsafe ulong* giz(ulong* _Left, ulong* _Right)
    {
        ulong* v;
        if ((ulong)(*((long*)_Right)) >= (ulong)(*((long*)_Left)))
        {
            v = _Left;
        }
        else
        {
            v = _Right;
        }
        return v;
    }

    private static long gja()
    {
        return long.MaxValue;
    }

    /// <summary>
    /// Reports one less than long.MaxValue as the largest allowed size.
    /// </summary>
    private static unsafe ulong gjb(fc* a)
    {
        return long.MaxValue - 1;
    }

    private static unsafe void* gjd(ulong _Bytes)
    {
        return @new(_Bytes);
    }

    /// <summary>
    /// Chooses the allocation route by size: 4,096 bytes or more go through gjc, from 1 to 4,095
    /// bytes through new, and 0 gives null without allocating.
    /// </summary>
    private static unsafe void* gje(ulong _Bytes)
    {
        void* v;
        if (_Bytes >= 4096)
        {
            v = gjc(_Bytes);
        }
        else if (_Bytes != 0)
        {
            v = @new(_Bytes);
        }
        else
        {
            v = null;
        }
        return v;
    }

    /// <summary>
    /// Converts a count of two-byte characters to bytes. Counts above long.MaxValue call gjl first;
    /// any accepted count doubled still fits in a ulong, since long.MaxValue × 2 =
    /// 18,446,744,073,709,551,614.
    /// </summary>
    private static ulong gjm(ulong _Count)
    {
        if (_Count > long.MaxValue)
        {
            gjl();
        }
        return _Count * 2UL;
    }

    /// <summary>
    /// Allocates room for _Count wide characters with the same limit check as gjm and the same size
    /// routes as gje. For example, 3,000 characters need 6,000 bytes and go through gjc, and 0
    /// characters return null.
    /// </summary>
    private static unsafe char* gjn(tb* a, ulong _Count)
    {
        if (_Count > long.MaxValue)
        {
            gjl();
        }
        var _Bytes = _Count * 2UL;
        void* v;
        if (_Bytes >= 4096)
        {
            v = gjc(_Bytes);
        }
        else if (_Bytes != 0)
        {
            v = @new(_Bytes);
        }
        else
        {
            v = null;
        }
        return (char*)v;
    }

    private static unsafe void* gjo(char** _It)
    {
        return (void*)_It;
    }

    private static unsafe char** gjp(char** _Val)
    {
        return _Val;
    }

    private static unsafe char** gjq(char** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the pointer stored at a into _Obj.
    /// </summary>
    private static unsafe void gjr(char** _Obj, char** a)
    {
        *((long*)_Obj) = *((long*)a);
    }

    private static unsafe void gjs(char* _Ptr, ulong _Size)
    {
    }

    /// <summary>
    /// Copies one two-byte character from _Right to _Left.
    /// </summary>
    private static unsafe void gju(char* _Left, char* _Right)
    {
        *((ushort*)_Left) = *((ushort*)_Right);
    }

    private static unsafe void gjv(_Fake_proxy_ptr_impl* a)
    {
    }

    private static unsafe char* gjy(char* _Ptr)
    {
        return _Ptr;
    }

    private static unsafe void gka(_Container_base0* a, _Fake_allocator* A_0)
    {
    }

    /// <summary>
    /// Placement new without a tag: returns _Where and allocates nothing.
    /// </summary>
    private static unsafe void* @new(ulong _Size, void* _Where)
    {
        return _Where;
    }

    private static unsafe void gkb(_Container_base0* a, _Container_base0* A_0)
    {
    }

    private static unsafe void gkc(_Container_base0* a)
    {
    }

    /// <summary>
    /// Overload that starts the array field empty.
    /// </summary>
    private static unsafe Rendario.clr.Internal.SafeArrayRef* eyq(Rendario.clr.Internal.SafeArrayRef* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Destroys a non-null array without unlocking it first, and leaves the field unchanged, so
    /// nothing may use a afterwards.
    /// </summary>
    private static unsafe void gkf(Rendario.clr.Internal.SafeArrayRef* a)
    {
        var arr = (ulong)*((long*)a);
        if (arr != 0UL)
        {
            SafeArrayDestroy((tagSAFEARRAY*)arr);
        }
    }

    /// <summary>
    /// Address-of the array field, for out-parameter calls that create an array into it.
    /// </summary>
    private static unsafe tagSAFEARRAY** gkg(Rendario.clr.Internal.SafeArrayRef* a)
    {
        return (tagSAFEARRAY**)a;
    }

    /// <summary>
    /// Borrowed read as IRangeFloat.
    /// </summary>
    private static unsafe CommonImagingLib.IRangeFloat* gko(ATL.vf* a)
    {
        return (CommonImagingLib.IRangeFloat*)*((long*)a);
    }

    /// <summary>
    /// Borrowed read as IPyramidSharpnessResult.
    /// </summary>
    private static unsafe RIPLLib.IPyramidSharpnessResult* gkw(vm* a)
    {
        return (RIPLLib.IPyramidSharpnessResult*)*((long*)a);
    }

    /// <summary>
    /// Final cleanup through gmn.
    /// </summary>
    private static unsafe void glr(ATL.wg* a)
    {
        gmn(a);
    }

    /// <summary>
    /// Borrowed read as IPeak.
    /// </summary>
    private static unsafe RIPLLib.IPeak* glv(ATL.wk* a)
    {
        return (RIPLLib.IPeak*)*((long*)a);
    }

    /// <summary>
    /// Borrowed read as IPeaks.
    /// </summary>
    private static unsafe RIPLLib.IPeaks* glz(ATL.wn* a)
    {
        return (RIPLLib.IPeaks*)*((long*)a);
    }

    /// <summary>
    /// Returns the address of element nIndex through gmu; the array must be locked while this
    /// address is in use.
    /// </summary>
    private static unsafe double* gmd(ATL.ko* a, int nIndex)
    {
        return gmu(a, nIndex);
    }

    /// <summary>
    /// Address-of the double array's field.
    /// </summary>
    private static unsafe tagSAFEARRAY** gme(ATL.ko* a)
    {
        return (tagSAFEARRAY**)a;
    }

    /// <summary>
    /// Borrowed read of the array pointer; the field keeps ownership.
    /// </summary>
    private static unsafe tagSAFEARRAY* gmf(ATL.ko* a)
    {
        return (tagSAFEARRAY*)*((long*)a);
    }

    /// <summary>
    /// Zeroes the first four bytes, then lets gmz attach the statistics object; a failing HRESULT
    /// goes to fdt.
    /// </summary>
    private static unsafe ATL.ep* gmk(ATL.ep* a, RIPLLib.IStatistics* p)
    {
        *((int*)a) = 0;
        int hr = gmz(a, p);
        if (hr < 0)
        {
            fdt(hr);
        }
        return a;
    }

    private static unsafe ATL.va* gml(ATL.va* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of for an IPyramidSharpnessResult field.
    /// </summary>
    private static unsafe RIPLLib.IPyramidSharpnessResult** gmm(vm* a)
    {
        return (RIPLLib.IPyramidSharpnessResult**)a;
    }

    /// <summary>
    /// Unlock-then-destroy release for this array type: an empty field returns 0, and the field is
    /// zeroed only when both calls succeed.
    /// </summary>
    private static unsafe int gmn(ATL.wg* a)
    {
        int hr = 0;
        var arr = (ulong)*((long*)a);
        if (arr != 0UL)
        {
            hr = SafeArrayUnlock((tagSAFEARRAY*)arr);
            if (hr >= 0)
            {
                hr = SafeArrayDestroy((tagSAFEARRAY*)*((long*)a));
                if (hr >= 0)
                {
                    *((long*)a) = 0;
                }
            }
        }
        return hr;
    }

    private static unsafe ATL.uz* gmo(ATL.uz* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of for an IPeak field.
    /// </summary>
    private static unsafe RIPLLib.IPeak** gmp(wk* a)
    {
        return (RIPLLib.IPeak**)a;
    }

    private static unsafe ATL.uy* gmq(ATL.uy* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of for an IPeaks field.
    /// </summary>
    private static unsafe RIPLLib.IPeaks** gmr(wn* a)
    {
        return (RIPLLib.IPeaks**)a;
    }

    private static unsafe ATL.fy* gms(ATL.fy* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of for an ICoordinateInt field.
    /// </summary>
    private static unsafe CommonImagingLib.ICoordinateInt** gmt(gi* a)
    {
        return (CommonImagingLib.ICoordinateInt**)a;
    }

    private static unsafe ATL.gs* gmv(ATL.gs* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of for an IRectangle field.
    /// </summary>
    private static unsafe CommonImagingLib.IRectangle** gmw(gu* a)
    {
        return (CommonImagingLib.IRectangle**)a;
    }

    private static unsafe ATL.fx* gmx(ATL.fx* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of for an ICoordinateFloat field.
    /// </summary>
    private static unsafe CommonImagingLib.ICoordinateFloat** gmy(gk* a)
    {
        return (CommonImagingLib.ICoordinateFloat**)a;
    }

    /// <summary>
    /// Swaps the two stored addresses.
    /// </summary>
    private static unsafe void gna(vm* a, vm* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe vm* gnb(vm* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Undoes one lock on the held array.
    /// </summary>
    private static unsafe int gnc(wg* a)
    {
        return SafeArrayUnlock((tagSAFEARRAY*)*((long*)a));
    }

    /// <summary>
    /// Swaps the two stored addresses.
    /// </summary>
    private static unsafe void gnd(wk* a, wk* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe wk* gne(wk* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Swaps the two stored addresses.
    /// </summary>
    private static unsafe void gnf(wn* a, wn* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe wn* gng(wn* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Swaps the two stored addresses.
    /// </summary>
    private static unsafe void gnh(gi* a, gi* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe gi* gni(gi* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Swaps the two stored addresses.
    /// </summary>
    private static unsafe void gnl(gu* a, gu* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe gu* gnm(gu* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Swaps the two stored addresses.
    /// </summary>
    private static unsafe void gnn(gk* a, gk* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe gk* gno(gk* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Swaps the two stored addresses.
    /// </summary>
    private static unsafe void gnp(si* a, si* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    /// <summary>
    /// Copies the array's doubles into a new managed array. The length comes from fjs for dimension
    /// 0, and the data starts at the address gmu gives for index 0, so the elements must be
    /// contiguous. A length of 0 skips the copy and returns an empty array.
    /// </summary>
    internal static unsafe double[] fjf(ATL.ko* sa)
    {
        msclr.tk _SA_values = null;
        int size = unchecked((int)fjs(sa, 0));
        double[] wrapper; IntPtr saData; double[] dataCopy;
        msclr.tk _SA_tmp = new msclr.tk(new double[size]);
        bool _SA_tmp_0 = false;
        try
        {
            _SA_values = _SA_tmp;
            // Marshal.Copy needs a valid source address, which an empty array may lack, so the
            // copy runs only for a positive size.
            if (size > 0)
            {
                dataCopy = _SA_values.get();
                saData = new IntPtr((void*)gmu(sa, 0));
                System.Runtime.InteropServices.Marshal.Copy(saData, dataCopy, 0, size);
            }
            // Takes the filled array out of the holder and marks success, so the finally block
            // leaves it alone.
            wrapper = _SA_values.release();
            _SA_tmp_0 = true;
        }
        finally
        {
            // The holder is disposed here only when the try block did not reach release.
            if (!_SA_tmp_0)
            {
                ((IDisposable)_SA_values).Dispose();
            }
        }
        ((IDisposable)_SA_values).Dispose();
        return wrapper;
    }

    /// <summary>
    /// Int version of fjf: the length comes from gqf, the data starts at gqv's index 0, and
    /// Marshal.Copy fills a new int array. An empty array skips the copy.
    /// </summary>
    internal static unsafe int[] god(wg* sa)
    {
        msclr.tl _SA_values = null;
        int size = unchecked((int)gqf(sa, 0));
        int[] wrapper; IntPtr saData; int[] dataCopy;
        msclr.tl _SA_tmp = new msclr.tl(new int[size]);
        bool _SA_tmp_0 = false;
        try
        {
            _SA_values = _SA_tmp;
            if (size > 0)
            {
                dataCopy = _SA_values.get();
                saData = new IntPtr((void*)gqv(sa, 0));
                System.Runtime.InteropServices.Marshal.Copy(saData, dataCopy, 0, size);
            }
            wrapper = _SA_values.release();
            _SA_tmp_0 = true;
        }
        finally
        {
            if (!_SA_tmp_0)
            {
                ((IDisposable)_SA_values).Dispose();
            }
        }
        ((IDisposable)_SA_values).Dispose();
        return wrapper;
    }

    /// <summary>
    /// Returns the address of the int element at nIndex through gqv.
    /// </summary>
    private static unsafe int* gqg(wg* a, int nIndex)
    {
        return gqv(a, nIndex);
    }

    /// <summary>
    /// Copy constructor: starts empty, then gqu fills a from the source's array pointer; a failing
    /// HRESULT goes to fdt, and a stays zeroed when the copy does not happen.
    /// </summary>
    [SpecialName]
    private static unsafe wg* gqi(wg* a, wg* saSrc)
    {
        *((long*)a) = 0;
        int hr = gqu(a, (tagSAFEARRAY*)*((long*)saSrc));
        if (hr < 0)
        {
            fdt(hr);
        }
        return a;
    }

    /// <summary>
    /// Overload that only starts the field empty.
    /// </summary>
    private static unsafe wg* gqi(wg* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Copy constructor for the double array: starts empty, lets gqx copy the source, and hands a
    /// failing HRESULT to fdt.
    /// </summary>
    [SpecialName]
    private static unsafe ATL.ko* fjw(ko* a, ko* saSrc)
    {
        *((long*)a) = 0;
        int hr = gqx(a, (tagSAFEARRAY*)*((long*)saSrc));
        if (hr < 0)
        {
            fdt(hr);
        }
        return a;
    }

    /// <summary>
    /// Adds one lock to the int array.
    /// </summary>
    private static unsafe int gqt(wg* a)
    {
        return SafeArrayLock((tagSAFEARRAY*)*((long*)a));
    }

    /// <summary>
    /// Returns the VT_I4 code, which goes with the int element accessors used for this array.
    /// </summary>
    private static unsafe ushort gqw(ATL.wg* a)
    {
        return (ushort)VarEnum.VT_I4;
    }

    /// <summary>
    /// Placement new for a second tag type; it returns _Where without allocating.
    /// </summary>
    private static unsafe void* @new(ulong __unnamed000, void* _Where, o.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    /// <summary>
    /// Destroys the exception holder in place.
    /// </summary>
    private static unsafe void grb(exception_ptr* a)
    {
        __ExceptionPtrDestroy((void*)a);
    }

    /// <summary>
    /// Copies the held exception from _Rhs into a, sharing it rather than creating a new one.
    /// </summary>
    [SpecialName]
    private static unsafe std.exception_ptr* grc(std.exception_ptr* a, std.exception_ptr* _Rhs)
    {
        __ExceptionPtrCopy((void*)a, (void*)_Rhs);
        return a;
    }

    /// <summary>
    /// Copies the first eight-byte field from _Right into a.
    /// </summary>
    private static unsafe _Iterator_base12* gri(_Iterator_base12* a, _Iterator_base12* _Right)
    {
        *((long*)a) = *((long*)_Right);
        return a;
    }

    [SpecialName]
    private static unsafe xk* grj(xk* a, xk* A_0)
    {
        return a;
    }

    /// <summary>
    /// Makes an independent copy of a BSTR. An empty field returns null; otherwise the byte length
    /// from SysStringByteLen sizes the new string, so embedded zeros and odd byte lengths survive.
    /// The caller owns the result.
    /// </summary>
    private static unsafe char* grm(CComBSTR* a)
    {
        var _ptr = (ulong)*((long*)a);
        if (_ptr == 0)
        {
            return null;
        }
        var value = SysStringByteLen((char*)_ptr);
        return SysAllocStringByteLen((sbyte*)*((long*)a), value);
    }

    /// <summary>
    /// True when the BSTR field holds no string.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    private static unsafe bool grn(ATL.CComBSTR* a)
    {
        return *((long*)a) == 0;
    }

    /// <summary>
    /// Copies pSrc into the VARIANT at a with VariantCopy and returns its HRESULT.
    /// </summary>
    private static unsafe int gsu(ATL.CComVariant* a, tagVARIANT* pSrc)
    {
        return VariantCopy((tagVARIANT*)a, pSrc);
    }

    /// <summary>
    /// Move-assigns a handle. The old handle is closed first unless a and h are the same object;
    /// then h's handle is moved into a and h is zeroed. When a == h, the same value is read and
    /// written back, so self-assignment keeps the handle open.
    /// </summary>
    [SpecialName]
    private static unsafe CHandle* gsw(CHandle* a, CHandle* h)
    {
        var hOld = *((long*)a);
        if (a != h && hOld != 0)
        {
            CHandleClose((void*)hOld);
        }
        var hSrc = *((long*)h);
        *((long*)h) = 0;
        *((long*)a) = hSrc;
        return a;
    }

    [DllImport("KERNEL32.dll", EntryPoint = "CloseHandle")]
    [SuppressUnmanagedCodeSecurity]
    [SecurityCritical]
    private static extern unsafe int CHandleClose(void* hObject);

    /// <summary>
    /// Attaches a raw handle by storing it; any handle already in a is overwritten, not closed.
    /// </summary>
    private static unsafe void gsx(CHandle* a, void* h)
    {
        *((long*)a) = (long)h;
    }

    /// <summary>
    /// Detaches the handle: returns it and zeroes the field, so the caller must close it.
    /// </summary>
    private static unsafe void* gsy(CHandle* a)
    {
        var h = *((long*)a);
        *((long*)a) = 0;
        return (void*)h;
    }

    private static unsafe CAtlReleaseManagedClassFactories* gti(CAtlReleaseManagedClassFactories* a)
    {
        return a;
    }

    /// <summary>
    /// Registers gtl with _atexit_m so it runs at module exit.
    /// </summary>
    private static unsafe void gtk()
    {
        _atexit_m(&gtl);
    }

    /// <summary>
    /// Each of these category constructors ignores the name and returns the object as it is.
    /// </summary>
    private static unsafe ATL.zy* gtx(ATL.zy* a, char* pszCategoryName)
    {
        return a;
    }

    private static unsafe ATL.aaa* gty(ATL.aaa* a, char* pszCategoryName)
    {
        return a;
    }

    private static unsafe ATL.aac* gtz(ATL.aac* a, char* pszCategoryName)
    {
        return a;
    }

    private static unsafe ATL.aae* gua(ATL.aae* a, char* pszCategoryName)
    {
        return a;
    }

    private static unsafe ATL.aag* gub(ATL.aag* a, char* pszCategoryName)
    {
        return a;
    }

    private static unsafe ATL.aai* guc(ATL.aai* a, char* pszCategoryName)
    {
        return a;
    }

    private static unsafe ATL.aak* gud(ATL.aak* a, char* pszCategoryName)
    {
        return a;
    }

    private static unsafe ATL.aam* gue(ATL.aam* a, char* pszCategoryName)
    {
        return a;
    }

    private static unsafe ATL.aao* guf(ATL.aao* a, char* pszCategoryName)
    {
        return a;
    }

    private static unsafe ATL.aaq* gug(ATL.aaq* a, char* pszCategoryName)
    {
        return a;
    }

    private static unsafe ATL.aas* guh(ATL.aas* a, char* pszCategoryName)
    {
        return a;
    }

    private static unsafe ATL.aau* gui(ATL.aau* a, char* pszCategoryName)
    {
        return a;
    }

    private static unsafe ATL.aaw* guj(ATL.aaw* a, char* pszCategoryName)
    {
        return a;
    }

    private static unsafe ATL.aay* guk(ATL.aay* a, char* pszCategoryName)
    {
        return a;
    }

    private static unsafe ATL.aba* gul(ATL.aba* a, char* pszCategoryName)
    {
        return a;
    }

    private static unsafe ATL.abc* gum(ATL.abc* a, char* pszCategoryName)
    {
        return a;
    }

    private static unsafe ATL.abe* gun(ATL.abe* a, char* pszCategoryName)
    {
        return a;
    }

    private static unsafe ATL.abg* guo(ATL.abg* a, char* pszCategoryName)
    {
        return a;
    }

    private static unsafe ATL.abi* gup(ATL.abi* a, char* pszCategoryName)
    {
        return a;
    }

    private static unsafe ATL.abk* guq(ATL.abk* a, char* pszCategoryName)
    {
        return a;
    }

    private static unsafe ATL.abm* gur(ATL.abm* a, char* pszCategoryName)
    {
        return a;
    }

    private static unsafe ATL.abo* gus(ATL.abo* a, char* pszCategoryName)
    {
        return a;
    }

    private static unsafe ATL.abq* gut(ATL.abq* a, char* pszCategoryName)
    {
        return a;
    }

    /// <summary>
    /// Forwards to gts.
    /// </summary>
    private static unsafe void guu(ATL.zc* a)
    {
        gts(a);
    }

    [SpecialName]
    private static unsafe tb* gil(tb* a, tb* A_0)
    {
        return a;
    }

    [SpecialName]
    private static unsafe sx* guv(sx* a, sx* A_0)
    {
        return a;
    }

    /// <summary>
    /// Returns element nIndex's address through gvo.
    /// </summary>
    private static unsafe xn* gvg(ATL.yb* a, int nIndex)
    {
        return gvo(a, nIndex);
    }

    /// <summary>
    /// Borrowed read of the array pointer.
    /// </summary>
    private static unsafe tagSAFEARRAY* gvh(yb* a)
    {
        return (tagSAFEARRAY*)*((long*)a);
    }

    /// <summary>
    /// Final cleanup through gvm.
    /// </summary>
    private static unsafe void gvi(ATL.yb* a)
    {
        gvm(a);
    }

    /// <summary>
    /// Zeroes the first four bytes, then lets gvp attach the transforms object; a failing HRESULT
    /// goes to fdt.
    /// </summary>
    private static unsafe ATL.eo* gvl(ATL.eo* a, RIPLLib.ITransforms2* p)
    {
        *((int*)a) = 0;
        int hr = gvp(a, p);
        if (hr < 0)
        {
            fdt(hr);
        }
        return a;
    }

    /// <summary>
    /// Unlock-then-destroy release for the dispatch array; an empty field returns 0, and a failed
    /// step keeps the pointer.
    /// </summary>
    private static unsafe int gvm(yb* a)
    {
        int hr = 0;
        var arr = (ulong)*((long*)a);
        if (arr != 0UL)
        {
            hr = SafeArrayUnlock((tagSAFEARRAY*)arr);
            if (hr >= 0)
            {
                hr = SafeArrayDestroy((tagSAFEARRAY*)*((long*)a));
                if (hr >= 0)
                {
                    *((long*)a) = 0;
                }
            }
        }
        return hr;
    }

    /// <summary>
    /// Swaps the two stored addresses.
    /// </summary>
    private static unsafe void gvq(ATL.sj* a, ATL.sj* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    /// <summary>
    /// Undoes one lock on the dispatch array.
    /// </summary>
    private static unsafe int gvr(yb* a)
    {
        return SafeArrayUnlock((tagSAFEARRAY*)*((long*)a));
    }

    /// <summary>
    /// Adds one lock to the dispatch array.
    /// </summary>
    private static unsafe int gvs(yb* a)
    {
        return SafeArrayLock((tagSAFEARRAY*)*((long*)a));
    }

    /// <summary>
    /// Copy constructor: starts empty, lets gwj copy the source array, and hands a failing HRESULT
    /// to fdt.
    /// </summary>
    [SpecialName]
    private static unsafe yb* gvj(yb* a, yb* saSrc)
    {
        *((long*)a) = 0;
        int hr = gwj(a, (tagSAFEARRAY*)*((long*)saSrc));
        if (hr < 0)
        {
            fdt(hr);
        }
        return a;
    }

    private static unsafe yb* gvj(yb* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Returns VT_DISPATCH, the type code for this array's elements.
    /// </summary>
    private static unsafe ushort gwk(yb* a)
    {
        return (ushort)VarEnum.VT_DISPATCH;
    }

    /// <summary>
    /// Swaps the two stored addresses.
    /// </summary>
    private static unsafe void gwn(zg* a, zg* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    /// <summary>
    /// Borrowed read of the stored IDispatch.
    /// </summary>
    private static unsafe IDispatch* gwq(zg* a)
    {
        return (IDispatch*)*((long*)a);
    }

    private static unsafe agt* gwu(agt* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Borrowed read of the stored address, retyped.
    /// </summary>
    private static unsafe ATL.agv* gwv(agu* a)
    {
        return (ATL.agv*)*((long*)a);
    }

    /// <summary>
    /// Address-of for an IClassFactory field.
    /// </summary>
    private static unsafe IClassFactory** gww(agu* a)
    {
        return (IClassFactory**)a;
    }

    private static unsafe agu* gwy(agu* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Throws an exception that carries both the load failure and the failure that followed during
    /// cleanup.
    /// </summary>
    private static void gwz(Exception innerException, Exception nestedException)
    {
        throw new d.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    /// <summary>
    /// Throws a load exception carrying just the message.
    /// </summary>
    private static void gxa(string errorMessage)
    {
        throw new d.ModuleLoadException(errorMessage);
    }

    /// <summary>
    /// Throws a load exception that carries the message and the original cause.
    /// </summary>
    private static void gxa(string errorMessage, Exception innerException)
    {
        throw new d.ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// Registers handler to run when the module uninitializes.
    /// </summary>
    private static void gxb(EventHandler handler)
    {
        d.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Returns false while the native entry reason recorded in __scrt_native_dllmain_reason is 0 or
    /// 1, and true for every other value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        var __scrt_native_dllmain_reason_0 = __scrt_native_dllmain_reason;
        switch (__scrt_native_dllmain_reason_0)
        {
          case 0:
          case 1:
            return false;

        }
        return true;
    }

    /// <summary>
    /// Keeps a boxed value alive and reports 0; the cookie is not read.
    /// </summary>
    [SecuritySafeCritical]
    private static unsafe int gxf(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// Since &amp;&amp; binds tighter than ||, this is true when (gxg() and not dir) or (gxh() and
    /// not dix and the native startup state is 0).
    /// </summary>
    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    private static bool gxi()
    {
        int v;
        if (gxg() && !dir || gxh() && !dix && __scrt_current_native_startup_state == 0)
        {
            v = 1;
        }
        else
        {
            v = 0;
        }
        return (byte)v != 0;
    }

    /// <summary>
    /// Returns the dip flag as it stands.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    private static bool gxj()
    {
        return dip;
    }

    /// <summary>
    /// Checked by gyc: shutdown work runs only while this is nonzero.
    /// </summary>
    [FixedAddressValueType]
    internal static int dit;

    /// <summary>
    /// Resets dit to 0.
    /// </summary>
    private static void gxl()
    {
        dit = 0;
    }

    /// <summary>
    /// Guard for gyc: the first caller swaps it from 0 to 1, so shutdown runs once even if gyc is
    /// called several times.
    /// </summary>
    [FixedAddressValueType]
    internal static int dik;

    /// <summary>
    /// Resets dik to 0, which lets gyc run again.
    /// </summary>
    private static void gxm()
    {
        dik = 0;
    }

    [FixedAddressValueType]
    internal static bool div;

    /// <summary>
    /// Resets div to false.
    /// </summary>
    private static void gxn()
    {
        div = false;
    }

    [FixedAddressValueType]
    internal static d.Progress diw;

    /// <summary>
    /// Resets diw to 0.
    /// </summary>
    private static void gxo()
    {
        diw = 0;
    }

    [FixedAddressValueType]
    internal static d.Progress dim;

    /// <summary>
    /// Resets dim to 0.
    /// </summary>
    private static void gxp()
    {
        dim = 0;
    }

    [FixedAddressValueType]
    internal static d.Progress diy;

    /// <summary>
    /// Resets diy to 0.
    /// </summary>
    private static void gxq()
    {
        diy = 0;
    }

    [FixedAddressValueType]
    internal static d.Progress dio;

    /// <summary>
    /// Resets dio to 0.
    /// </summary>
    private static void gxr()
    {
        dio = 0;
    }

    /// <summary>
    /// Records a failure message for this stage before gxk runs, so an exception here is reported
    /// with the message for this step.
    /// </summary>
    [SecuritySafeCritical]
    private static unsafe void gxt(d.LanguageSupport* a)
    {
        gyi((ModuleDataKit*)a, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        gxk();
    }

    /// <summary>
    /// Sets the registration-stage message, then hooks gyc to the uninitialize event so module exit
    /// triggers the shutdown path.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    private static unsafe void gxx(d.LanguageSupport* a)
    {
        gyi((ModuleDataKit*)a, "The C++ module failed to load during registration for the unload events.\n");
        gxb(gyc);
    }

    /// <summary>
    /// Runs the application-level exit callbacks.
    /// </summary>
    [SecurityCritical]
    private static void gxz()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs the exit callbacks, then clears the startup flags. The native runtime is torn down
    /// through _cexit only when diu is set, and its state and flag are reset at the same time so a
    /// second call skips that step. Returns 0.
    /// </summary>
    [SecurityCritical]
    private static unsafe int gya(void* cookie)
    {
        _exit_callback();
        dir = false;
        if (diu)
        {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            diu = false;
        }
        dix = false;
        return 0;
    }

    /// <summary>
    /// Runs shutdown at most once: it needs dit to be nonzero and the dik exchange to return 0. The
    /// shared count dis is decremented before gxz runs its callbacks, and gyb runs only when this
    /// call removed the last reference.
    /// </summary>
    [SecurityCritical, PrePrepareMethod]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    private static void gyc(object A_0, EventArgs A_1)
    {
        if (dit != 0 && Interlocked.Exchange(ref dik, 1) == 0)
        {
            bool lastRefcount = Interlocked.Decrement(ref dis) == 0;
            gxz();
            if (lastRefcount)
            {
                gyb();
            }
        }
    }

    /// <summary>
    /// Undoes a partially completed load: drops the dis reference, runs the exit callbacks, and
    /// runs gyb when the count reaches zero. Any exception during this cleanup is rethrown through
    /// gwz together with the original failure.
    /// </summary>
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    private static unsafe void gyd(d.LanguageSupport* a, Exception innerException)
    {
        try
        {
            bool lastRefcount = Interlocked.Decrement(ref dis) == 0;
            gxz();
            if (lastRefcount)
            {
                gyb();
            }
        }
        catch (Exception nestedException)
        {
            gwz(innerException, nestedException);
        }
        catch
        {
            gwz(innerException, null);
        }
    }

    /// <summary>
    /// Allocates the handle that will hold the current stage message.
    /// </summary>
    [SecurityCritical]
    private static unsafe d.LanguageSupport* gye(d.LanguageSupport* a)
    {
        gyk((ModuleDataKit*)a);
        return a;
    }

    /// <summary>
    /// Frees the message handle through gyj.
    /// </summary>
    [SecurityCritical]
    private static unsafe void gyf(d.LanguageSupport* a)
    {
        gyj((ModuleDataKit*)a);
    }

    /// <summary>
    /// Loads the module and turns any failure into a ModuleLoadException. The dis increment sits in
    /// the finally of an empty try inside a constrained region, so the increment and its flag are
    /// set together and are not split by an asynchronous exception. On failure the reference is
    /// undone only if it was taken, then the message for the failing stage becomes the exception
    /// text.
    /// </summary>
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    private static unsafe void gyg(d.LanguageSupport* a)
    {
        bool isCurrentlyRefCountingModule = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            gyi((ModuleDataKit*)a, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref dis);
                isCurrentlyRefCountingModule = true;
            }
            gxy(a);
        }
        catch (Exception exception)
        {
            if (isCurrentlyRefCountingModule)
            {
                gyd(a, exception);
            }
            gxa(gyh((ModuleDataKit*)a), exception);
        }
        catch
        {
            if (isCurrentlyRefCountingModule)
            {
                gyd(a, null);
            }
            gxa(gyh((ModuleDataKit*)a), null);
        }
    }

    /// <summary>
    /// Reads the message string held by the handle stored in the first eight bytes of a.
    /// </summary>
    [SecuritySafeCritical]
    private static unsafe string gyh(ModuleDataKit* a)
    {
        GCHandle handle = (GCHandle)new System.IntPtr(*((long*)a));
        return (string)handle.Target;
    }

    /// <summary>
    /// Replaces the handle's target with errorMessage. The later stages call this before risky
    /// work, so the stored text names the stage that failed.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    private static unsafe ModuleDataKit* gyi(ModuleDataKit* a, string errorMessage)
    {
        GCHandle handle = (GCHandle)new System.IntPtr(*((long*)a));
        handle.Target = errorMessage;
        return a;
    }

    /// <summary>
    /// Frees the handle and zeroes the field, so the handle cannot be freed twice.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    private static unsafe void gyj(ModuleDataKit* a)
    {
        GCHandle handle = (GCHandle)new System.IntPtr(*((long*)a));
        handle.Free();
        *((long*)a) = 0;
    }

    /// <summary>
    /// Allocates an empty GCHandle and stores its address; gyi later fills in the message.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    private static unsafe ModuleDataKit* gyk(ModuleDataKit* a)
    {
        var hCurrentHandle = (IntPtr)GCHandle.Alloc(null);
        *((long*)a) = (long)hCurrentHandle.ToPointer();
        return a;
    }

    /// <summary>
    /// Holds the lock object's GCHandle address; null means no lock object exists.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* dkz;

    /// <summary>
    /// Returns the GCHandle boxed as a ValueType when dkz is set, or null when no lock object
    /// exists.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    private static unsafe ValueType gyl()
    {
        if (dkz != null)
        {
            var handle = new IntPtr(dkz);
            return (ValueType)GCHandle.FromIntPtr(handle);
        }
        return null;
    }

    /// <summary>
    /// Clears dkz before passing value to gyn.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    private static unsafe void gym(object value)
    {
        dkz = null;
        gyn(value);
    }

    /// <summary>
    /// True when gyo returns a lock object.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    private static bool gyq()
    {
        int v;
        if (gyo() == null)
        {
            v = 0;
        }
        else
        {
            v = 1;
        }
        return (byte)v != 0;
    }

    /// <summary>
    /// Counts the current users of the lock object; gys removes the object when the count returns
    /// to zero.
    /// </summary>
    [FixedAddressValueType]
    internal static int dla;

    /// <summary>
    /// The first user creates the lock object and restarts the count at 0, so after this call the
    /// count is at least 1. For example, from no object the count ends at 1, and a second call
    /// makes it 2.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    private static void gyr()
    {
        if (gyq() == false)
        {
            gym(new object());
            dla = 0;
        }
        dla = dla + 1;
    }

    /// <summary>
    /// Drops one user; when the count reaches 0, gyp removes the lock object.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    private static void gys()
    {
        dla = dla + -1;
        if (dla == 0)
        {
            gyp();
        }
    }

    /// <summary>
    /// Enters the monitor on gyo's object; it must be paired with gyu on the same thread.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    private  static void gyt()
    {
        Monitor.Enter(gyo());
    }

    /// <summary>
    /// Exits the monitor entered by gyt.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    private static void gyu()
    {
        Monitor.Exit(gyo());
    }

    /// <summary>
    /// Enters the lock only when the lock object exists, and reports whether it was entered, so the
    /// caller knows whether to release it.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    private static bool gyv()
    {
        bool semaphoreHeld = false;
        if (gyq())
        {
            gyt();
            semaphoreHeld = true;
        }
        return semaphoreHeld;
    }

    /// <summary>
    /// Releases the lock only when the object exists, and reports whether it did.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    private static bool gyw()
    {
        bool semaphoreHeld = false;
        if (gyq())
        {
            gyu();
            semaphoreHeld = true;
        }
        return semaphoreHeld;
    }

    /// <summary>
    /// Registers one more user through gyr, then reports whether the lock object now exists.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    private static bool gyx()
    {
        gyr();
        return gyq();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    private static void gyy()
    {
        gys();
    }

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

    /// <summary>
    /// Sets up the module exit list when gyx reports a lock object. 256 bytes hold 32 eight-byte
    /// entries, so the capacity is 32. Start and end pointers are equal, which means the list is
    /// empty, and the start is stored encoded through EncodePointer. Returns 1 on setup and 0
    /// otherwise.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        bool pure = true;
        int ret = 0;
        if (gyx() == pure)
        {
            var ptr = Marshal.AllocHGlobal(256).ToPointer();
            dkx = (delegate*<void>*)EncodePointer(ptr);
            dlb = dkx;
            dky = 32;
            ret = 1;
        }
        return ret;
    }

    /// <summary>
    /// Encoded start of the app-domain exit list.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// End of the used part of the app-domain exit list; it equals the start while the list is
    /// empty.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Capacity of the app-domain exit list, in entries.
    /// </summary>
    [FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;

    /// <summary>
    /// Same setup as _initatexit_m for the app-domain list: 256 bytes, 32 entries, start equal to
    /// end. It returns 1 whether or not the setup ran.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        bool pure = true;
        if (gyx() == pure)
        {
            var ptr = Marshal.AllocHGlobal(256).ToPointer();
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(ptr);
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32;
        }
        return 1;
    }

    /// <summary>
    /// Widens count to ulong and calls the overload that takes a ulong. count must not be negative,
    /// since the unchecked cast turns -1 into 18,446,744,073,709,551,615.
    /// </summary>
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void __ehvec_dtor(void* ptr, ulong size, int count, delegate*<void*, void> destructor)
    {
        __ehvec_dtor(ptr, size, unchecked((ulong)count), destructor);
    }

    /// <summary>
    /// Same widening as __ehvec_dtor before calling the ulong overload.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void __ehvec_ctor(void* ptr, ulong size, int count, delegate*<void*, void> constructor, delegate*<void*, void> destructor)
    {
        __ehvec_ctor(ptr, size, unchecked((ulong)count), constructor, destructor);
    }

    /// <summary>
    /// Returns the handle of the module that defines the marker type.
    /// </summary>
    [DebuggerStepThrough]
    private static System.ModuleHandle gza()
    {
        return typeof(d.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// Treats the value as a metadata method token, resolves it in this module, and returns the
    /// method's native entry address as a function pointer.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    private static unsafe delegate*<void*> gzb(delegate*<void*> methodToken)
    {
        var handle = gza();
        var methodHandle = handle.ResolveMethodHandle((int)(IntPtr)methodToken);
        var funcPtr = methodHandle.GetFunctionPointer();
        return (delegate*<void*>)funcPtr.ToPointer();
    }

    /// <summary>
    /// Placement new for a third tag type; it returns _Where without allocating.
    /// </summary>
    private static unsafe void* @new(ulong __unnamed000, void* _Where, f.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    /// <summary>
    /// Registers han with _atexit_m so it runs at module exit.
    /// </summary>
    private static unsafe void ham()
    {
        _atexit_m(&han);
    }

    /// <summary>
    /// Borrowed read as ISize2DInt; the following readers do the same for the other geometry
    /// interfaces.
    /// </summary>
    private static unsafe RendarioComTypesLib.ISize2DInt* hht(ATL.akt* a)
    {
        return (RendarioComTypesLib.ISize2DInt*)*((long*)a);
    }

    private static unsafe RendarioComTypesLib.ISize2DFloat* hhx(ATL.akv* a)
    {
        return (RendarioComTypesLib.ISize2DFloat*)*((long*)a);
    }

    private static unsafe RendarioComTypesLib.IRectangleFloat* hib(ATL.akx* a)
    {
        return (RendarioComTypesLib.IRectangleFloat*)*((long*)a);
    }

    private static unsafe RendarioComTypesLib.IRectangleInt* hif(ATL.akz* a)
    {
        return (RendarioComTypesLib.IRectangleInt*)*((long*)a);
    }

    private static unsafe RendarioComTypesLib.IRangeFloat* hij(ATL.alb* a)
    {
        return (RendarioComTypesLib.IRangeFloat*)*((long*)a);
    }

    private static unsafe RendarioComTypesLib.IRangeInt* hin(ATL.ald* a)
    {
        return (RendarioComTypesLib.IRangeInt*)*((long*)a);
    }

    private static unsafe RendarioComTypesLib.ITransformationMatrix2D* hir(ATL.alf* a)
    {
        return (RendarioComTypesLib.ITransformationMatrix2D*)*((long*)a);
    }

    private static unsafe RendarioComTypesLib.ICoordinateFloat* hiv(ATL.alh* a)
    {
        return (RendarioComTypesLib.ICoordinateFloat*)*((long*)a);
    }

    private static unsafe RendarioComTypesLib.ICoordinateInt* hiz(ATL.alj* a)
    {
        return (RendarioComTypesLib.ICoordinateInt*)*((long*)a);
    }

    /// <summary>
    /// Borrowed read of the stored address, retyped.
    /// </summary>
    private static unsafe ATL.amc* hjx(Rendario.clr.amd* a)
    {
        return (ATL.amc*)*((long*)a);
    }

    /// <summary>
    /// Reports a count of one through pctinfo; a null pointer returns a failing code.
    /// </summary>
    private static unsafe int hke(akh* a, uint* pctinfo)
    {
        if (pctinfo == null)
        {
            return unchecked((int)0x80004003U);
        }
        *((int*)pctinfo) = 1;
        return 0;
    }

    /// <summary>
    /// Borrowed read of the stored address, retyped.
    /// </summary>
    private static unsafe ATL.amf* hkj(Rendario.clr.amg* a)
    {
        return (ATL.amf*)*((long*)a);
    }

    /// <summary>
    /// Count-of-one report with the same null check as hke.
    /// </summary>
    private static unsafe int hkp(akf* a, uint* pctinfo)
    {
        if (pctinfo == null)
        {
            return unchecked((int)0x80004003U);
        }
        *((int*)pctinfo) = 1;
        return 0;
    }

    private static unsafe ATL.amh* hku(Rendario.clr.ami* a)
    {
        return (ATL.amh*)*((long*)a);
    }

    /// <summary>
    /// Count-of-one report; null pctinfo returns a failing code.
    /// </summary>
    private static unsafe int hlb(ake* a, uint* pctinfo)
    {
        if (pctinfo == null)
        {
            return unchecked((int)0x80004003U);
        }
        *((int*)pctinfo) = 1;
        return 0;
    }

    private static unsafe ATL.amk* hlg(Rendario.clr.aml* a)
    {
        return (ATL.amk*)*((long*)a);
    }

    private static unsafe CommonImagingLib.IRectangleInt* hlj(ATL.amm* a)
    {
        return (CommonImagingLib.IRectangleInt*)*((long*)a);
    }

    /// <summary>
    /// Count-of-one report with the same null check.
    /// </summary>
    private static unsafe int hlo(akc* a, uint* pctinfo)
    {
        if (pctinfo == null)
        {
            return unchecked((int)0x80004003U);
        }
        *((int*)pctinfo) = 1;
        return 0;
    }

    /// <summary>
    /// Count-of-one report with the same null check.
    /// </summary>
    private static unsafe int hls(akb* a, uint* pctinfo)
    {
        if (pctinfo == null)
        {
            return unchecked((int)0x80004003U);
        }
        *((int*)pctinfo) = 1;
        return 0;
    }

    private static unsafe ATL.amn* hlx(Rendario.clr.amo* a)
    {
        return (ATL.amn*)*((long*)a);
    }

    /// <summary>
    /// Count-of-one report with the same null check.
    /// </summary>
    private static unsafe int hmd(ajz* a, uint* pctinfo)
    {
        if (pctinfo == null)
        {
            return unchecked((int)0x80004003U);
        }
        *((int*)pctinfo) = 1;
        return 0;
    }

    private static unsafe ATL.amp* hmi(Rendario.clr.amq* a)
    {
        return (ATL.amp*)*((long*)a);
    }

    /// <summary>
    /// Count-of-one report with the same null check.
    /// </summary>
    private static unsafe int hmp(ajy* a, uint* pctinfo)
    {
        if (pctinfo == null)
        {
            return unchecked((int)0x80004003U);
        }
        *((int*)pctinfo) = 1;
        return 0;
    }

    private static unsafe ATL.amy* hmu(Rendario.clr.amz* a)
    {
        return (ATL.amy*)*((long*)a);
    }

    /// <summary>
    /// Count-of-one report with the same null check.
    /// </summary>
    private static unsafe int hna(ajs* a, uint* pctinfo)
    {
        if (pctinfo == null)
        {
            return unchecked((int)0x80004003U);
        }
        *((int*)pctinfo) = 1;
        return 0;
    }

    private static unsafe ATL.ana* hnf(Rendario.clr.anb* a)
    {
        return (ATL.ana*)*((long*)a);
    }

    /// <summary>
    /// Count-of-one report with the same null check.
    /// </summary>
    private static unsafe int hnm(ajr* a, uint* pctinfo)
    {
        if (pctinfo == null)
        {
            return unchecked((int)0x80004003U);
        }
        *((int*)pctinfo) = 1;
        return 0;
    }

    private static unsafe ATL.ane* hnr(Rendario.clr.anf* a)
    {
        return (ATL.ane*)*((long*)a);
    }

    /// <summary>
    /// Count-of-one report with the same null check.
    /// </summary>
    private static unsafe int hnx(ajp* a, uint* pctinfo)
    {
        if (pctinfo == null)
        {
            return unchecked((int)0x80004003U);
        }
        *((int*)pctinfo) = 1;
        return 0;
    }

    private static unsafe ATL.ang* hoc(Rendario.clr.anh* a)
    {
        return (ATL.ang*)*((long*)a);
    }

    /// <summary>
    /// Count-of-one report with the same null check.
    /// </summary>
    private static unsafe int hoi(ajo* a, uint* pctinfo)
    {
        if (pctinfo == null)
        {
            return unchecked((int)0x80004003U);
        }
        *((int*)pctinfo) = 1;
        return 0;
    }

    /// <summary>
    /// Count-of-one report with the same null check.
    /// </summary>
    private static unsafe int hom(ajn* a, uint* pctinfo)
    {
        if (pctinfo == null)
        {
            return unchecked((int)0x80004003U);
        }
        *((int*)pctinfo) = 1;
        return 0;
    }

    private static unsafe void hpi(sz* a)
    {
    }

    private static unsafe void hpj(th* a)
    {
    }

    /// <summary>
    /// Swaps the two stored addresses; the paired helpers that follow do the same for their own
    /// types, each next to its zero-initializer.
    /// </summary>
    private static unsafe void hpk(akt* a, akt* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe akt* hpl(akt* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe void hpm(akv* a, akv* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe akv* hpn(akv* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe void hpo(akx* a, akx* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe akx* hpp(akx* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe void hpq(akz* a, akz* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe akz* hpr(akz* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe void hps(alb* a, alb* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe alb* hpt(alb* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe void hpu(ald* a, ald* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe ald* hpv(ald* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe void hpw(alf* a, alf* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe alf* hpx(alf* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe void hpy(alh* a, alh* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe alh* hpz(alh* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe void hqa(alj* a, alj* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe alj* hqb(alj* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Reinterprets the object as its sx view; the address stays the same.
    /// </summary>
    private static unsafe sx* hqm(so* a)
    {
        return (sx*)a;
    }

    private static unsafe void hqp(th._Bxty* a)
    {
    }

    private static unsafe sx* hqr(sz* a)
    {
        return (sx*)a;
    }

    private static unsafe void hqs(so* a, so* _Right)
    {
    }

    private static unsafe void hqv(th* a)
    {
    }

    /// <summary>
    /// Copies one byte from _Right to _Left.
    /// </summary>
    private static unsafe void hqy(sbyte* _Left, sbyte* _Right)
    {
        *_Left = *_Right;
    }

    /// <summary>
    /// Getter helper for int: writes value to *pValue, or returns a failing code when pValue is
    /// null.
    /// </summary>
    private static unsafe int hrc(int value, int* pValue)
    {
        if (pValue == null)
        {
            return unchecked((int)0x80004003U);
        }
        *pValue = value;
        return 0;
    }

    /// <summary>
    /// Setter helper for int; the target is not null-checked.
    /// </summary>
    private static unsafe int hrd(int* value, int newValue)
    {
        *value = newValue;
        return 0;
    }

    private static unsafe sx* hth(sx* _Arg)
    {
        return _Arg;
    }

    private static unsafe void htl(sbyte** _Obj)
    {
    }

    /// <summary>
    /// Copies the pointer stored at a into _Obj.
    /// </summary>
    private static unsafe void htm(sbyte** _Obj, sbyte** a)
    {
        *((long*)_Obj) = *((long*)a);
    }

    private static unsafe sbyte* htn(sbyte* _Ptr)
    {
        return _Ptr;
    }

    private static unsafe th* hto(th* _Val)
    {
        return _Val;
    }

    private static unsafe th* htp(th* _Val)
    {
        return _Val;
    }

    private static unsafe ATL.akr* hhs(ATL.akr* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe ATL.akq* hhw(ATL.akq* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe ATL.akp* hia(ATL.akp* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe ATL.ako* hie(ATL.ako* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe ATL.akn* hii(ATL.akn* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe ATL.akm* him(ATL.akm* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe ATL.akl* hiq(ATL.akl* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe ATL.akk* hiu(ATL.akk* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe ATL.akj* hiy(ATL.akj* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe ATL.aki* hui(ATL.aki* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of for an ICoordinate field.
    /// </summary>
    private static unsafe CommonImagingLib.ICoordinate** huj(alk* a)
    {
        return (CommonImagingLib.ICoordinate**)a;
    }

    private static unsafe ATL.akg* hvc(ATL.akg* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of for an ISizeFloat field.
    /// </summary>
    private static unsafe CommonImagingLib.ISizeFloat** hvd(ame* a)
    {
        return (CommonImagingLib.ISizeFloat**)a;
    }

    private static unsafe ATL.oj* hvf(ATL.oj* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of for an ISizeInt field.
    /// </summary>
    private static unsafe CommonImagingLib.ISizeInt** hvg(ATL.ol* a)
    {
        return (CommonImagingLib.ISizeInt**)a;
    }

    private static unsafe ATL.akd* hvi(ATL.akd* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of for an IRectangleFloat field.
    /// </summary>
    private static unsafe CommonImagingLib.IRectangleFloat** hvj(amj* a)
    {
        return (CommonImagingLib.IRectangleFloat**)a;
    }

    private static unsafe ATL.aka* hvl(ATL.aka* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of for an IRectangleInt field.
    /// </summary>
    private static unsafe CommonImagingLib.IRectangleInt** hvm(amm* a)
    {
        return (CommonImagingLib.IRectangleInt**)a;
    }

    private static unsafe ATL.vb* hvo(ATL.vb* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of for an IRangeFloat field.
    /// </summary>
    private static unsafe CommonImagingLib.IRangeFloat** hvp(vf* a)
    {
        return (CommonImagingLib.IRangeFloat**)a;
    }

    private static unsafe ATL.ajx* hvr(ATL.ajx* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of for an IRangeInt field.
    /// </summary>
    private static unsafe CommonImagingLib.IRangeInt** hvs(amr* a)
    {
        return (CommonImagingLib.IRangeInt**)a;
    }

    private static unsafe ATL.oi* hvu(ATL.oi* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of for an IFloatVector2D field.
    /// </summary>
    private static unsafe CommonImagingLib.IFloatVector2D** hvv(os* a)
    {
        return (CommonImagingLib.IFloatVector2D**)a;
    }

    private static unsafe ATL.ajq* hvx(ajq* a)
    {
        *((long*)a) = 0;
        return a;
    }

    /// <summary>
    /// Address-of for an ITransformationMatrix2D field.
    /// </summary>
    private static unsafe CommonImagingLib.ITransformationMatrix2D** hvy(anc* a)
    {
        return (CommonImagingLib.ITransformationMatrix2D**)a;
    }

    /// <summary>
    /// Reports long.MaxValue as the largest allowed size.
    /// </summary>
    private static unsafe ulong hwc(so* a)
    {
        return 9223372036854775807UL;
    }

    private static unsafe void hwd(sbyte* _Ptr, ulong _Size)
    {
    }

    /// <summary>
    /// Byte-sized version of gjn: _Count is used as bytes directly, with no doubling. 4,096 or more
    /// go through gjc, 1 to 4,095 through new, and 0 gives null.
    /// </summary>
    private static unsafe sbyte* hwf(sx* a, ulong _Count)
    {
        void* v;
        if (_Count >= 4096)
        {
            v = gjc(_Count);
        }
        else if (_Count != 0)
        {
            v = @new(_Count);
        }
        else
        {
            v = null;
        }
        return (sbyte*)v;
    }

    private static unsafe sx* guv(sx* a)
    {
        return a;
    }

    /// <summary>
    /// Swaps the two stored addresses.
    /// </summary>
    private static unsafe void hwg(ATL.alk* a, ATL.alk* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe ATL.alk* hwh(ATL.alk* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe void hwi(ATL.ame* a, ATL.ame* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe ATL.ame* hwj(ATL.ame* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe void hwk(ATL.ol* a, ATL.ol* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe ATL.ol* hwl(ATL.ol* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe void hwm(ATL.amj* a, ATL.amj* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe ATL.amj* hwn(ATL.amj* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe void hwo(ATL.amm* a, ATL.amm* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe ATL.amm* hwp(ATL.amm* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe void hwq(ATL.vf* a, ATL.vf* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe ATL.vf* hwr(ATL.vf* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe void hws(ATL.amr* a, ATL.amr* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe ATL.amr* hwt(ATL.amr* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe void hwu(ATL.os* a, ATL.os* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe ATL.os* hwv(ATL.os* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe void hww(ATL.anc* a, ATL.anc* other)
    {
        var pTemp = *((long*)a);
        *((long*)a) = *((long*)other);
        *((long*)other) = pTemp;
    }

    private static unsafe ATL.anc* hwx(ATL.anc* a)
    {
        *((long*)a) = 0;
        return a;
    }

    private static unsafe std.sx* jnw(std.so* a)
    {
        return (std.sx*)a;
    }

    /// <summary>
    /// Reports ulong.MaxValue as the largest allowed size for this type.
    /// </summary>
    private static unsafe ulong hwz(sx* A_0)
    {
        return 18446744073709551615;
    }

    private static unsafe std.sx* jnx(sz* a)
    {
        return (std.sx*)a;
    }

    private static unsafe sx* hxm(sx* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the pointer stored at a into _Obj.
    /// </summary>
    private static unsafe void hxn(sbyte** _Obj, sbyte** a)
    {
        *((long*)_Obj) = *((long*)a);
    }

    private static unsafe sbyte** hxo(sbyte** _Val)
    {
        return _Val;
    }

    private static unsafe void* hxp(sbyte** _It)
    {
        return (void*)_It;
    }

    private static unsafe sbyte** hxq(sbyte** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns the count unchanged, since byte elements need no scaling.
    /// </summary>
    private static ulong hxr(ulong _Count)
    {
        return _Count;
    }

    private static unsafe sbyte** hxs(sbyte** _Arg)
    {
        return _Arg;
    }
}
