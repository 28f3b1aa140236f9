/*
 * Holds an EDS system calibration (Mn FWHM, count-rate calibration and spectral engine
 * configuration) in read-only fields that a subclass constructor sets once, and exposes them only
 * through explicit IEdsSystemCalibration members. Equality works across the interface, so any
 * IEdsSystemCalibration that reports the same three values counts as equal, and the hash combines
 * the same three fields.
 */
using System;

namespace Rendario.Applications.NanoMineral.BasicTypes
{
    public abstract class MeasurementEdsCalibration : IEdsSystemCalibration
    {
        private readonly double? _currentMnFwhmKv;
        private readonly double _countRateCalibration;
        private readonly ISystemLegacyConfiguration _spectralEngineCalibration;

        protected MeasurementEdsCalibration(double? currentMnFwhmKv, double countRateCalibration, ISystemLegacyConfiguration spectralEngineCalibration)
        {
            _currentMnFwhmKv = currentMnFwhmKv;
            _countRateCalibration = countRateCalibration;
            _spectralEngineCalibration = spectralEngineCalibration;
        }

        double? IEdsSystemCalibration.CurrentMnFwhmKv => _currentMnFwhmKv;

        double IEdsSystemCalibration.CountRateCalibration => _countRateCalibration;

        ISystemLegacyConfiguration IEdsSystemCalibration.SpectralEngineCalibration => _spectralEngineCalibration;

        /// <summary>
        /// Nullable double Equals treats two nulls as equal, and object.Equals accepts a null
        /// configuration on either side.
        /// </summary>
        protected  bool Equals(IEdsSystemCalibration other)
        {
            return _currentMnFwhmKv.Equals(other.CurrentMnFwhmKv) && 
                   _countRateCalibration.Equals(other.CountRateCalibration) && 
                   object.Equals(_spectralEngineCalibration, other.SpectralEngineCalibration);
        }

        public override bool Equals(object obj)
        {
            if(ReferenceEquals(null,obj)) return false;
            if(ReferenceEquals(this,obj)) return true;

            var otherCalib = obj as IEdsSystemCalibration;

            if(otherCalib == null) return false;

            return Equals(otherCalib);
        }

        public override int GetHashCode()
        {
            var hashCode = _currentMnFwhmKv.GetHashCode();
            hashCode ^= _countRateCalibration.GetHashCode();
            // A null configuration contributes 0, which leaves the hash of the two numbers
            // unchanged.
            hashCode ^= (_spectralEngineCalibration != null ? _spectralEngineCalibration.GetHashCode() : 0);
            return hashCode;
        }
    }
}
