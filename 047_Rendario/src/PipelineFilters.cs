/*
 * Adds type-based counting and lookup over a FilterCollection, and typed access to a
 * StatisticsFilter's results. The extension methods walk the collection by index and test each
 * filter with the is operator, so derived types match as well. The StatisticsFilter properties
 * read named statistics through GetStatistics and GetStatisticsBlob and check the reported size
 * before returning a value. AverageImageBuffer first reads AverageImageBufferSize so that it can
 * validate the blob length. StatisticsFilterMethods turns a GC handle value back into its
 * StatisticsFilter.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Rendario
{
    namespace Imaging
    {
        namespace Pipeline
        {
            static partial class FilterCollectionExtensions
            {
                /// <summary>
                /// Count the specific type of filters included in the collection.
                /// </summary>
                /// <typeparam name="T">The type of the filter.</typeparam>
                /// <returns>The number of filters in the collection that match the
                /// specified type.</returns>
                public static int OfType<T>(this Rendario.Imaging.Pipeline.FilterCollection collection)
                {
                    int result = 0;

                    // Counts every match rather than stopping at the first. For filters [A, B, A]
                    // and T = A the result is 2, and an empty collection gives 0.
                    for (int i = 0; i < collection.Count; i++)
                    {
                        var filter = collection[i];
                        if (filter is T)
                        {
                            result++;
                        }
                    }

                    return result;
                }

                /// <summary>
                /// Find the first occurrence of a filter of the specified type already added in the collection.
                /// </summary>
                /// <typeparam name="T">The type of the filter.</typeparam>
                /// <returns>If no filter of the specified type is found, then the return value is null</returns>
                public static T Find<T>(this Rendario.Imaging.Pipeline.FilterCollection collection) where T : class
                {
                    // Starts as null, so an empty collection or one with no match returns null.
                    // The class constraint is what allows both the null and the as cast.
                    T result = null;

                    for (int i = 0; i < collection.Count; i++)
                    {
                        var filter = collection[i];
                        if (filter is T)
                        {
                            result = filter as T;
                            // Stops at the first match, so a later filter of the same type is
                            // never returned.
                            break;
                        }
                    }

                    return result;
                }
            } // end class
            
            public partial class StatisticsFilter
            {
                public ulong NumberOfImages
                {
                    get
                    {
                        ulong number;
                        uint numberSize;
                        this.GetStatistics(FilterStatisticsNames.NumberOfImages, out number, out numberSize);
                        // The value must come back as exactly 8 bytes, the size of a ulong. Any
                        // other size throws rather than returning a partly filled number.
                        if (numberSize != 8)
                        {
                            throw new InvalidOperationException("Error reading statistics: error getting the number of images collected--the value is expected to be 64 bits.");
                        }
                        return number;
                    }
                }

                public byte[] AverageImageBuffer
                {
                    get
                    {
                        GCHandle handle;
                        uint size;
                        // The blob arrives as a GCHandle that has to be freed on every path, which
                        // is why the mismatch branch and the success path each call handle.Free.
                        this.GetStatisticsBlob(FilterStatisticsNames.AverageImage, out handle, out size);
                        var requestedSize = this.AverageImageBufferSize;
                        // Compares the uint blob size with the ulong size reported separately. For
                        // example, a reported size of 1024 and a blob of 1000 frees the handle and
                        // throws.
                        if (size != requestedSize)
                        {
                            handle.Free();
                            throw new InvalidOperationException("Error retrieving data from the average image statistics: the size of the resulting data did not match what was expected.");
                        }
                        byte[] result = new byte[size];
                        // Copies size bytes from the pinned object's address. The int cast
                        // requires the buffer to fit within int range.
                        System.Runtime.InteropServices.Marshal.Copy(handle.AddrOfPinnedObject(), result, 0, (int)size);
                        handle.Free();
                        return result;
                    }
                }

                public ulong AverageImageBufferSize
                {
                    get
                    {
                        ulong size;
                        uint sizeizeof;
                        this.GetStatistics(FilterStatisticsNames.AverageImageBufferSize, out size, out sizeizeof);
                        if (sizeizeof != 8)
                        {
                            throw new InvalidOperationException("Error reading statistics: the buffer size needed to retrieve the image must be 64-bits.");
                        }
                        return size;
                    }
                }
            }
        }
    }
    namespace clr
    {
        namespace Internal
        {
            internal class StatisticsFilterMethods
            {
                internal static Rendario.Imaging.Pipeline.StatisticsFilter GetStatisticsFilterFromIntPtr(IntPtr ptr)
                {
                    // ptr must be a GCHandle value. The cast throws InvalidCastException if the
                    // target is of another type, and yields null if a weak handle's target has
                    // been collected.
                    System.Runtime.InteropServices.GCHandle typeHandle = (System.Runtime.InteropServices.GCHandle)(ptr);
                    return (Rendario.Imaging.Pipeline.StatisticsFilter)(typeHandle.Target);
                }
            }
        }
    }
};
