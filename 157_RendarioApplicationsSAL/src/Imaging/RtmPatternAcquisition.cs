/*
 * Reads real-time pattern data from the RTM filter of an image data source's pipeline. Each call
 * finds the filter's composite image again, takes its first entry as the pattern acquisition data,
 * and reads it under a read access level that is always released in a finally block. GetData and
 * Size take the same lock, so the two never read the buffers at the same time on one instance.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using System;
using Rendario.Imaging.gen.PipelineAcquisitionData;
using Rendario.Imaging.gen.Scanning;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Class encapsulating the underlying OM object
    /// </summary>
    internal class RtmPatternAcquisition : IRtmPatternAcquisition, IIsAvailable
    {
        /// <summary>
        /// Object-model image source whose pipeline holds the RTM filter; it is looked up again on
        /// every call instead of being cached.
        /// </summary>
        private OMObjectIImageDataSource objectModelImageDataSource;

        /// <summary>
        /// Instance-wide lock that serializes GetData and Size.
        /// </summary>
        private object bufferAccessLock = new object();

        public RtmPatternAcquisition(OMObjectIImageDataSource objectModelImageDataSource)
        {
            this.objectModelImageDataSource = objectModelImageDataSource;
        }

        /// <summary>
        /// Only the first composite-image entry is used; an empty composite image is logged and
        /// raised as SALImagingException.
        /// </summary>
        private IPipelinePatternAcquisitionData GetPatternAcquisitionData()
        {
            ICompositeImage2 compositeImage2 = (ICompositeImage2)objectModelImageDataSource.DataSource.ImageSource.GetFilter(ImagePipelineComponent_Type.ImagePipelineComponent_RTM).GetCompositeImage();
            if (compositeImage2.Count > 0)
            {
                return (IPipelinePatternAcquisitionData)compositeImage2[0];
            }
            else
            {
                SALImagingException salException = new SALImagingException("Cannot access data pipeline for RTM");
                SalLogger.LogException(salException, "");
                throw salException;
            }

        }

        /// <summary>
        /// The array must be one-dimensional; it is filled from index 0 and any entries past the
        /// copied count are left as they were.
        /// </summary>
        public void GetData(Array points)
        {
            if (points == null)
            {
                throw new ArgumentNullException("'points' parameter must not be null");
            }
            if (points.Rank != 1)
            {
                throw new InvalidOperationException("Parameter 'points' must be a one dimensional array.");
            }

            lock (bufferAccessLock) // lock instead ReadOnlyCollection of pattern buffers
            {
                IPipelinePatternAcquisitionData patternAcquisitionData = GetPatternAcquisitionData();
                // The returned level both picks the buffer to read and must be handed back to
                // ReleaseReadAccess, which the finally block does.
                int accessLevel = patternAcquisitionData.GetReadAccess();
                try
                {
                    IRawPatternAcquisitionBuffer buffer = patternAcquisitionData[accessLevel];
                    // via calculation buffer could have less entries than points provided as parameter, therfore use length of buffer for maximum
                    int minSize = Math.Min(buffer.Count, points.GetLength(0));

                    IRawPatternAcquisitionBufferAccess pAccessLevel = buffer.GetAccess(); // get buffer at first pattern process
                    IntPtr pStart;
                    IntPtr pEnd;
                    // Requests the pixel range 0 to minSize - 1; the copy below starts at pStart
                    // and reads 16-bit values one after another.
                    pAccessLevel.GetPixelRange(0, minSize - 1, out pStart, out pEnd); // always copy from beginning of buffer, because of separate buffers at internal domains
                    SalLogger.Log($"PatterningEngineRtm.GetData - About to copy {minSize} points.");
                    unsafe
                    {
                        ushort* pCurrent = (ushort*)pStart.ToPointer();
                        for (int i = 0; i < minSize; i++)
                        {
                            // Each ushort is written via Array.SetValue, so the array's element
                            // type must accept a ushort value.
                            points.SetValue(*pCurrent, i);
                            pCurrent++;
                        }
                    }

                    // Keeps the buffer and its access object reachable until the raw-pointer copy
                    // is done, so they are not collected while pStart is in use.
                    GC.KeepAlive(buffer);
                    GC.KeepAlive(pAccessLevel);
                }
                finally
                {
                    patternAcquisitionData.ReleaseReadAccess(accessLevel);
                }
            }
        }

        /// <summary>
        /// Entry count of the buffer at the current read access level, read under the same lock and
        /// access rules as GetData.
        /// </summary>
        public Int32 Size
        {
            get
            {
                lock (this.bufferAccessLock)
                {
                    IPipelinePatternAcquisitionData patternAcquisitionData = GetPatternAcquisitionData();
                    Int32 numberOfRecipesInBuffer = 0;
                    int accessLevel = 0;
                    try
                    {
                        accessLevel = patternAcquisitionData.GetReadAccess();
                        numberOfRecipesInBuffer = patternAcquisitionData[accessLevel].Count;
                    }
                    finally
                    {
                        patternAcquisitionData.ReleaseReadAccess(accessLevel);
                    }

                    return numberOfRecipesInBuffer;
                }
            }
        }

        /// <summary>
        /// True exactly when the RTM composite image has at least one entry, the same condition
        /// GetPatternAcquisitionData needs to succeed.
        /// </summary>
        public bool IsAvailable
        {
            get
            {
                ICompositeImage2 compositeImage2 = (ICompositeImage2)this.objectModelImageDataSource.DataSource.ImageSource.GetFilter(ImagePipelineComponent_Type.ImagePipelineComponent_RTM).GetCompositeImage();
                if (compositeImage2.Count <= 0)
                    return false;
                return true;
            }
        }
    }
}
