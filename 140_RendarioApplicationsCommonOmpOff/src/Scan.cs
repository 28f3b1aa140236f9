/*
 * Offline scan that keeps a range-checked beam idle position and the resolutions passed to its
 * constructor, and computes frame time as dwell time times pixel count.
 */
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Types;
using Rendario.Common.gen;
using Rendario.Imaging.gen.Scanning;
using System;
using System.Drawing;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class Scan : OmpBaseOffline, IScan
    {
        private readonly IResolution[] _scanningResolutions;
        private SizeF _beamIdlePosition;
        /// <summary>
        /// Both idle coordinates must fall in this 0 to 1 range, as checked by ContainsValue.
        /// </summary>
        private readonly RangeData<float> _beamIdlePositionRange = new RangeData<float>(0.0f, 1.0f);

        public Scan(IResolution[] scanningResolutions)
        {
            _scanningResolutions = scanningResolutions;
        }
        public IScanTask CreateTask()
        {
            throw new NotImplementedException();
        }

        public bool IsAlternatingScanSupported => throw new NotImplementedException();

        public IScanParameters CreateScanParameters()
        {
            throw new NotImplementedException();
        }

        public double GetFrameTime(IPattern pattern)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The product is evaluated left to right in double, so Width times Height is never
        /// computed as an int. Example: a dwell of 1e-6 at 1024x1024 gives 1.048576.
        /// </summary>
        public double GetFrameTime(double dwellTime, Size size)
        {
            return dwellTime * size.Width * size.Height;
        }

        /// <summary>
        /// Both coordinates are checked before storing, so a rejected call leaves the previous
        /// position in place. Until the first successful set, the position is the default SizeF of
        /// (0, 0).
        /// </summary>
        public void SetBeamIdlePosition(float x, float y)
        {
            if (!_beamIdlePositionRange.ContainsValue(x) || !_beamIdlePositionRange.ContainsValue(y))
            {
                throw new ArgumentException("Value does not fall within the expected range.");
            }

            _beamIdlePosition = new SizeF(x, y);
        }

        public SizeF GetBeamIdlePosition()
        {
            return _beamIdlePosition;
        }

        public ITransformationMatrix2D GetScanRange()
        {
            throw new NotImplementedException();
        }

        public RangeData<double> GetDwellTimeRange()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns the constructor's array itself, so a change made by one caller is seen by later
        /// callers.
        /// </summary>
        public IResolution[] GetSupportedScanningResolutions()
        {
            return _scanningResolutions;
        }

        public bool IsAvailable => true;


    }
}
