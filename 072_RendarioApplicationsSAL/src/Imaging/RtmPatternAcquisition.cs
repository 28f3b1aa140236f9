/*
 * Reads the real-time pattern acquisition buffer from an image data source. Every access looks up
 * the pattern acquisition filter's composite image and uses its first element as the pattern data;
 * an empty image means the data is unavailable. GetData and Size take a lock, get a read access
 * token, read the buffer that token selects, and release the token in finally, so the token is
 * handed back even when reading fails.
 */
namespace Rendario.Applications.SAL.Imaging
{
    using Rendario.Imaging.gen.Pipeline;
    using Rendario.Imaging.gen.Scanning;
    using Rendario.XT.Imaging.gen;
    using System;

    internal class RtmPatternAcquisition : IRtmPatternAcquisition, IIsAvailable
    {
        private OMObjectIImageDataSource objectModelImageDataSource;
        /// <summary>
        /// Serialises GetData and Size on this instance.
        /// </summary>
        private object bufferAccessLock = new object();

        public RtmPatternAcquisition(OMObjectIImageDataSource objectModelImageDataSource)
        {
            this.objectModelImageDataSource = objectModelImageDataSource;
        }

        /// <summary>
        /// Looks the data up again on every call; nothing is cached.
        /// </summary>
        private IPipelinePatternAcquisitionData GetPatternAcquisitionData()
        {
            ICompositeImage2 image = (ICompositeImage2)this.objectModelImageDataSource.DataSource.ImageSource.GetFilter(ImagePipelineComponent_Type.ImagePipelineComponent_Type_PatternAcquisitionFilter).GetCompositeImage();
            // The exception is logged first and then thrown.
            if (image.Count <= 0)
            {
                SALImagingException e = new SALImagingException("Cannot access data pipeline for RTM");
                Rendario.Applications.SAL.SalLogger.LogException(e, "");
                throw e;
            }
            return (IPipelinePatternAcquisitionData)image[0];
        }

        /// <summary>
        /// Copies raw bytes from the buffer into the caller's array, one element at a time.
        /// </summary>
        public unsafe void GetData(Array points)
        {
            if (points == null)
            {
                throw new ArgumentNullException("'points' parameter must not be null");
            }
            // Only the length of dimension 0 is used below, so multi-dimensional arrays are
            // rejected here.
            if (points.Rank != 1)
            {
                throw new InvalidOperationException("Parameter 'points' must be a one dimensional array.");
            }
            lock (this.bufferAccessLock)
            {
                IPipelinePatternAcquisitionData patternAcquisitionData = this.GetPatternAcquisitionData();
                // The token selects the buffer read below and must be passed back to
                // ReleaseReadAccess.
                int readAccess = patternAcquisitionData.GetReadAccess();
                try
                {
                    IRawPatternAcquisitionBuffer buffer = patternAcquisitionData[readAccess];
                    // Copies no more than either side can hold: a 1000-entry buffer and a
                    // 600-element array give 600 values.
                    int pointCount = Math.Min(buffer.Count, points.GetLength(0));
                    IntPtr ptr;
                    nint pixelCount;
                    IRawPatternAcquisitionBufferAccess bufferAccess = buffer.GetAccess();
                    // The range end is inclusive, hence pointCount - 1. A count of zero asks for the
                    // range 0..-1, and the buffer interface decides what that does.
                    bufferAccess.GetPixelRange(0, pointCount - 1, out ptr, out pixelCount);
                    Rendario.Applications.SAL.SalLogger.Log(string.Format("PatterningEngineRtm.GetData - About to copy {0} points.", pointCount));
                    // Each point is one byte read from the pixel range.
                    byte* voidPointer = (byte*) ptr.ToPointer();
                    for (int i = 0; i < pointCount; i++)
                    {
                        // SetValue converts the byte to the array's element type; an element type
                        // that cannot accept a byte makes it throw.
                        points.SetValue(*voidPointer, i);
                        voidPointer++;
                    }
                    // Keeps the buffer and its accessor reachable until the copy is done, since
                    // the loop only uses the raw pointer taken from them.
                    GC.KeepAlive(buffer);
                    GC.KeepAlive(bufferAccess);
                }
                finally
                {
                    patternAcquisitionData.ReleaseReadAccess(readAccess);
                }
            }
        }

        public int Size
        {
            get
            {
                lock (this.bufferAccessLock)
                {
                    IPipelinePatternAcquisitionData patternAcquisitionData = this.GetPatternAcquisitionData();
                    // Initialised so that the finally block has a value; if GetReadAccess throws,
                    // 0 is passed to ReleaseReadAccess.
                    int readAccess = 0;
                    try
                    {
                        readAccess = patternAcquisitionData.GetReadAccess();
                        return patternAcquisitionData[readAccess].Count;
                    }
                    finally
                    {
                        patternAcquisitionData.ReleaseReadAccess(readAccess);
                    }
                }
            }
        }

        public bool IsAvailable
        {
            get
            {
                // Same lookup as GetPatternAcquisitionData, but returns false instead of throwing.
                ICompositeImage2 image = (ICompositeImage2)this.objectModelImageDataSource.DataSource.ImageSource.GetFilter(ImagePipelineComponent_Type.ImagePipelineComponent_Type_PatternAcquisitionFilter).GetCompositeImage();
                if (image.Count <= 0)
                {
                    return false;
                }
                return true;
            }
        }
    }
}
