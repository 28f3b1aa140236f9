/*
 * Simulates a Ceta camera's continuous acquisition without hardware by repeatedly writing random
 * pixels into one in-memory image. StartContinuousAcquisition sizes that image from the readout
 * area and binning, starts ContinuousAcquisitionLoop on a thread-pool thread and returns the image
 * at once. The loop then sleeps one exposure time per frame and overwrites pixels in place until
 * StopContinuousAcquisition raises the abort flag. The two volatile flags are shared between the
 * caller's thread and the loop, and AcquisitionState goes to Active on start and back to Idle when
 * the loop ends.
 */
using System;
using System.Drawing;
using System.Threading;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Imaging;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class OfflineCetaCamera : OfflineCameraBase, ICetaCameraDetector
    {
        public OfflineCetaCamera() : base("BM-Ceta", Detector.Ceta, "Ceta 16M")
        {
            
        }

        public override ICameraAcqParams GetDefaultAcqParams()
        {
            return new OfflineCetaAcqParams(this);
        }

        public RawImage StartContinuousAcquisition(ICameraAcqParams acqParams, long integrationCount)
        {
            // A second start is refused while a loop is still running, including the window after
            // Stop while the loop is finishing its last sleep.
            if (_isAcquiring)
            {
                throw new InvalidOperationException("Cannot start acquisition, continuous acquisition is already active.");
            }
            
            AcquisitionState = CameraAcquisitionState.Active;

            CreateLiveImage(acqParams);
            // The abort flag is cleared before the loop is queued, otherwise a flag left true by
            // the previous Stop would end the new loop before its first frame.
            _shouldAbort = false;

            _isAcquiring = true;
            ThreadPool.QueueUserWorkItem((c) =>
            {
                ContinuousAcquisitionLoop(TimeSpan.FromSeconds(acqParams.Exposure.ExposureTime));
            });

            // The returned object is the same one the background loop keeps writing to, so callers
            // see frames change in place rather than receiving new images.
            return _liveImage;
        }

        public void StopContinuousAcquisition()
        {
            // Only requests the stop; the loop notices it after its current sleep and update, so
            // acquisition ends up to one frame time later.
            _shouldAbort = true;
        }

        public void ReviseParametersForContinuousAcquisition(ICetaAcqParams acqParameters)
        {
            
        }

        /// <summary>
        /// Each pass waits frameTime and then updates, so a 0.5 s exposure gives about two updates
        /// per second.
        /// </summary>
        private void ContinuousAcquisitionLoop(TimeSpan frameTime)
        {
            try
            {
                while (!_shouldAbort)
                {
                    Thread.Sleep(frameTime);
                    UpdateLiveImage();
                }
            }
            finally
            {
                // Resetting the flag and state in finally leaves the camera Idle and restartable
                // even if an image update throws.
                _isAcquiring = false;
                AcquisitionState = CameraAcquisitionState.Idle;
            }
        }

        private void CreateLiveImage(ICameraAcqParams acqParams)
        {
            // Integer division: a 4096 by 4096 maximum area with binning 2 gives a 2048 by 2048
            // live image, and sizes that do not divide evenly are truncated.
            var width = acqParams.Readout.MaxArea.Width / (int)acqParams.Readout.Binning.X;
            var height = acqParams.Readout.MaxArea.Height / (int)acqParams.Readout.Binning.Y;
            var acquisitionHelper = new AcquisitionHelper();
            _liveImage = acquisitionHelper.CreateFakeImage(new Size(width, height));
        }
        
        private void UpdateLiveImage()
        {
            // Only monochrome 8-bit and 16-bit images are changed; any other encoding leaves the
            // image untouched on every frame.
            if (Is16BitGray(_liveImage))
            {
                AddRandomPixels16Bit(_liveImage, 10000);
            }

            if (Is8BitGray(_liveImage))
            {
                AddRandomPixels8Bit(_liveImage, 10000);
            }
        }

        private static bool Is16BitGray(RawImage image)
        {
            return image.Descriptor.Encoding == RawImage.Encoding.Monochrome &&
                   image.Descriptor.Bits == 16;
        }

        private static bool Is8BitGray(RawImage image)
        {
            return image.Descriptor.Encoding == RawImage.Encoding.Monochrome &&
                   image.Descriptor.Bits == 8;
        }

        private void AddRandomPixels16Bit(RawImage image, int numberOfPixelsToUpdate)
        {
            var random = new Random();
            using (var writeAccessor = image.GetWriteAccess<ushort>())
            {
                for (var i = 0; i < numberOfPixelsToUpdate; i++)
                {
                    var x = random.Next(_liveImage.Size.Width - 1);
                    var y = random.Next(_liveImage.Size.Height - 1);
                    // Next(0, 2) yields 0 or 1, so each chosen pixel becomes either 0 or 65535.
                    var value = (ushort)(random.Next(0, 2) * 65535);
                    writeAccessor[y, x] = value;
                }

                writeAccessor.Invalidate();
            }
        }

        private void AddRandomPixels8Bit(RawImage image, int numberOfPixelsToUpdate)
        {
            var random = new Random();
            using (var writeAccessor = image.GetWriteAccess<byte>())
            {
                for (var i = 0; i < numberOfPixelsToUpdate; i++)
                {
                    var x = random.Next(_liveImage.Size.Width - 1);
                    var y = random.Next(_liveImage.Size.Height - 1);
                    // Next(255) yields a value from 0 through 254.
                    var value = (byte)(random.Next(255));
                    writeAccessor[y, x] = value;
                }

                writeAccessor.Invalidate();
            }
        }

        private volatile bool _isAcquiring;
        private volatile bool _shouldAbort;
        private RawImage _liveImage;
    }
}
