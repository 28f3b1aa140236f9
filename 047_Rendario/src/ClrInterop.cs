/*
 * Provides small helpers for crossing the native boundary. CheckedHResult turns a failing HRESULT
 * into a managed exception as soon as it is constructed. StatisticsFilterHandle keeps a weak GC
 * handle to a StatisticsFilter that can be resolved or released later. InteropConversions maps
 * VARIANT_BOOL values, copies native int buffers and wraps native pointers through the pipeline
 * types' FromI...Ptr factories.
 */
using System;
using System.Runtime.InteropServices;

namespace Rendario
{
    namespace clr
    {
        /// <summary>
        /// Holds an HRESULT and throws the matching exception when it signals a failure.
        /// </summary>
        internal struct CheckedHResult
        {
            private readonly int hresult;

            public CheckedHResult(int hr)
            {
                hresult = hr;
                // Marshal.ThrowExceptionForHR throws for any negative (failure) HRESULT and
                // returns for zero or positive ones, so a constructed instance always holds a
                // success code.
                Marshal.ThrowExceptionForHR(hr);
            }
        }

        /// <summary>
        /// Weak reference to a statistics filter, kept as a GC handle.
        /// </summary>
        internal struct StatisticsFilterHandle
        {
            private IntPtr handle;

            public StatisticsFilterHandle(Rendario.Imaging.Pipeline.StatisticsFilter target)
            {
                // A weak handle does not keep the filter alive, so Target returns null once the
                // filter has been collected.
                handle = (IntPtr)GCHandle.Alloc(target, GCHandleType.Weak);
            }

            public Rendario.Imaging.Pipeline.StatisticsFilter Target
            {
                get
                {
                    GCHandle typeHandle = (GCHandle)handle;
                    return (Rendario.Imaging.Pipeline.StatisticsFilter)typeHandle.Target;
                }
            }

            /// <summary>
            /// Free must run once to release the handle. Because this is a struct, copies share the
            /// same handle value, but only the copy Free is called on is reset to zero.
            /// </summary>
            public void Free()
            {
                GCHandle typeHandle = (GCHandle)handle;
                typeHandle.Free();
                handle = IntPtr.Zero;
            }
        }

        internal static class InteropConversions
        {
            internal static bool FromVariantBool(short value)
            {
                return value != 0;
            }

            internal static short ToVariantBool(bool value)
            {
                // Uses the VARIANT_BOOL convention: true becomes -1 (all bits set) and false
                // becomes 0, while FromVariantBool treats any nonzero value as true.
                return value ? (short)-1 : (short)0;
            }

            internal static int[] ToIntArray(IntPtr data, int count)
            {
                int[] result = new int[count];
                // With count 0 an empty array is returned and data is never read, so a null
                // pointer is accepted then. A negative count throws when the array is allocated.
                if (count > 0)
                {
                    Marshal.Copy(data, result, 0, count);
                }
                return result;
            }

            internal static Rendario.Imaging.Pipeline.SnapshotImageCollection ToSnapshotImageCollection(IntPtr pointer)
            {
                return Rendario.Imaging.Pipeline.SnapshotImageCollection.FromISnapshotImageCollectionPtr(pointer);
            }

            internal static Rendario.Imaging.Pipeline.SnapshotSpectrumCollection ToSnapshotSpectrumCollection(IntPtr pointer)
            {
                return Rendario.Imaging.Pipeline.SnapshotSpectrumCollection.FromISnapshotSpectrumCollectionPtr(pointer);
            }

            internal static Rendario.Imaging.RawImage ToRawImage(IntPtr pointer)
            {
                return Rendario.Imaging.RawImage.FromIRawImagePtr(pointer);
            }

            internal static Rendario.Imaging.Spectrum.Spectrum ToSpectrum(IntPtr pointer)
            {
                return Rendario.Imaging.Spectrum.Spectrum.FromISpectrumPtr(pointer);
            }
        }
    }
}
