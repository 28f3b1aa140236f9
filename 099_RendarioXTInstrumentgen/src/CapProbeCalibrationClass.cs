/*
 * Coclass that keeps calibration entries, each a tilt angle paired with a sensitivity, addressed
 * by an int valueID. It also keeps trained values per tilt angle, each with an optional working
 * distance. Every result returns through out parameters rather than a return value. The count, get
 * and delete calls let a caller walk and prune the entries, and IsCalibrated checks one tilt angle
 * directly. Dispatch IDs 1 to 9 fix the native binding.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen {
    [ComImportAttribute()]
    [GuidAttribute("A92D4C4A-7D21-40B0-A6A1-BB83A00A5811")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public partial class CapProbeCalibrationClass : ICapProbeCalibration, CapProbeCalibration {
        
        /// <summary>
        /// Both values are in-only. GetCalibration later returns them in the same tiltAngle,
        /// sensitivity order.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        public virtual extern void AddCalibration([InAttribute()] double tiltAngle, [InAttribute()] double sensitivity);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        public virtual extern void GetCalibrationCount(out int Value);
        
        /// <summary>
        /// Addressed by valueID rather than by tilt angle. GetCalibrationCount supplies the number
        /// of entries available for this lookup.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        public virtual extern void GetCalibration([InAttribute()] int valueID, out double tiltAngle, out double sensitivity);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        public virtual extern void DeleteCalibration([InAttribute()] int valueID);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        public virtual extern void DeleteAllCalibrations();
        
        /// <summary>
        /// Looks up by tilt angle instead of valueID. The bool says whether an entry exists, and
        /// the sensitivity out value goes with it.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(6)]
        public virtual extern void IsCalibrated([InAttribute()] double tiltAngle, out bool IsCalibrated, out double sensitivity);
        
        /// <summary>
        /// nSamples sets how many readings feed the four statistics returned: mean, sigma, max and
        /// min.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(7)]
        public virtual extern void GetValueWithStatistics([InAttribute()] int nSamples, out double meanVal, out double sigmaVal, out double maxVal, out double minVal);
        
        /// <summary>
        /// Returns five values. The isWDAvailable flag tells whether the wd out value goes with the
        /// trained value.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(8)]
        public virtual extern void IsTrained([InAttribute()] double tiltAngle, out bool IsTrained, out double trainedValue, out bool isWDAvailable, out double wd);
        
        /// <summary>
        /// Takes the same five values, in the same order, that IsTrained returns, so a result read
        /// out can be written back after changes.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(9)]
        public virtual extern void UpdateTrainedValue([InAttribute()] double tiltAngle, [InAttribute()] bool IsTrained, [InAttribute()] double trainedValue, [InAttribute()] bool isWDAvailable, [InAttribute()] double wd);
    }
}
