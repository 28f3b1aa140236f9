/*
 * Reads pattern acquisition data from the real-time monitor pipeline of one image data source.
 * Each access looks up the PatternAcquisitionData component of the source's image pipeline and
 * takes the first element of its composite. It then obtains a read index, reads the buffer at that
 * index and releases the index in a finally block. GetData copies bytes into the caller's array
 * and Size reports the buffer's item count, both serialized by one lock. IsAvailable only checks
 * that the component holds an element.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using PatternDataLib;
using PipelinePatternAcquisitionDataLib;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Represents and provides access to pattern engine RTM data.
    /// </summary>
    class RtmPatternAcquisition: IRtmPatternAcquisition, IIsAvailable
    {
        #region Fields
        private OMObjectIImageDataSource objectModelImageDataSource;
        /// <summary>
        /// Guards each read-access cycle in GetData and Size, so only one of them holds a read
        /// index from this instance at a time. IsAvailable does not take this lock.
        /// </summary>
        private object bufferAccessLock = new object();
        #endregion // Fields

        #region Construction
        public RtmPatternAcquisition(OMObjectIImageDataSource objectModelImageDataSource)
        {
            this.objectModelImageDataSource = objectModelImageDataSource;
        }   
        #endregion // Construction

        #region Methods
        /// <summary>
        /// Get access to the PatternAcquisitionData pipeline component of the RTM.
        /// </summary>
        private IPipelinePatternAcquisitionData GetPatternAcquisitionData()
        {
            // The pipeline component is looked up afresh on every call instead of being stored, so
            // each access sees the pipeline as it currently is.
            LibCompositeImage.ICompositeImage2 composite = (LibCompositeImage.ICompositeImage2)
                objectModelImageDataSource.DataSource.ImageSource.GetFilter(LibImagePipeline.ImagePipelineComponent_Type.enImagePipelineComponentType_PatternAcquisitionData).GetCompositeImage();
            // An empty composite means no pattern acquisition component can be reached. This is
            // logged and thrown as a SALImagingException, and IsAvailable reports the same
            // condition as false.
            if (composite.Count <= 0)
            {
                SALImagingException exception = new SALImagingException("Cannot access data pipeline for RTM");
                SalLogger.LogException(exception);
                throw exception;
            }
            return (IPipelinePatternAcquisitionData)composite[0];
        }

        /// <summary>
        /// Copies the currently available pattern acquisition data into the given buffer.
        /// </summary>
        /// <param name="points">Buffer, which should be filled with the data.</param>
        public unsafe void GetData(Array points)
        {
            if (points == null)
            {
                throw new ArgumentNullException("'points' parameter must not be null");
            }
            // Items are written with a single index, so only one-dimensional arrays are accepted.
            // The element type must also accept a byte value, or SetValue throws.
            if (points.Rank != 1)
            {
                throw new InvalidOperationException("Parameter 'points' must be a one dimensional array.");
            }
            lock (this.bufferAccessLock)
            {
                IPipelinePatternAcquisitionData patternAcquisitionData = this.GetPatternAcquisitionData();
                // currently one byte per point is read
                int index = patternAcquisitionData.GetReadAccess();

                // The read index is released in finally even when the copy fails.
                try
                {
                    IRawPatternAcquisitionBuffer rawBuffer = patternAcquisitionData[index];
                    // The copy is capped at the smaller of the buffer length and the array length.
                    // For example, 5000 buffered points copied into a 4096-element array yield
                    // 4096 values, and the rest are not copied.
                    int itemCount = Math.Min(rawBuffer.Count, points.GetLength(0));
                    IntPtr startAddress;
                    IntPtr endAddress;

                    IRawPatternAcquisitionBufferAccess access = rawBuffer.GetAccess();
                    // Requests the address range of the first itemCount pixels; only the start
                    // address is used afterwards.
                    access.GetPixelRange(0, itemCount - 1, out startAddress, out endAddress);
                    // fast copy
                    SalLogger.Log(string.Format("PatterningEngineRtm.GetData - About to copy {0} points.", itemCount));
                    unsafe
                    {
                        byte* rgbBuffer = (byte*)startAddress.ToPointer();

                        // Each point is one byte read through the pointer and stored with
                        // Array.SetValue, so an int[] receives values from 0 to 255.
                        for (int i = 0; i < itemCount; rgbBuffer++, i++)
                        {
                            points.SetValue(*rgbBuffer, i);
                        }
                    }
                    // Keeps the buffer and its access object reachable until the copy has
                    // finished, so finalization cannot release the memory behind the raw pointer
                    // during the loop.
                    GC.KeepAlive(rawBuffer);
                    GC.KeepAlive(access);
                }
                finally
                {
                    patternAcquisitionData.ReleaseReadAccess(index);
                }
            }
        }

        /// <summary>
        /// Gets the current size of the RTM buffer.
        /// </summary>
        public int Size
        {
            get
            {
                lock (this.bufferAccessLock)
                {
                    IPipelinePatternAcquisitionData patternAcquisitionData = this.GetPatternAcquisitionData();
                    int index = 0;
                    try
                    {
                        // Size runs the same read-access cycle and returns the item count of the
                        // buffer at the acquired index.
                        index = patternAcquisitionData.GetReadAccess();
                        return patternAcquisitionData[index].Count;
                    }
                    finally
                    {
                        patternAcquisitionData.ReleaseReadAccess(index);
                    }
                }
            }
        }
        #endregion // Methods

        /// <summary>
        /// Gets a value indicating whether this service is available.
        /// </summary>
        public bool IsAvailable
        {
            get
            {
                // Performs the same lookup as GetPatternAcquisitionData, but reports an empty
                // composite as false instead of throwing, with no logging and no lock.
                LibCompositeImage.ICompositeImage2 composite = (LibCompositeImage.ICompositeImage2)
                    objectModelImageDataSource.DataSource.ImageSource.GetFilter(LibImagePipeline.ImagePipelineComponent_Type.enImagePipelineComponentType_PatternAcquisitionData).GetCompositeImage();
                if (composite.Count <= 0)
                {
                    return false;
                }
                return true;
            }
        }
    }
}
