namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The amount of the sensor that is read out.
    /// </summary>
    public enum CameraReadoutArea
    { 
        /// <summary>
        /// Readout the full area of the sensor
        /// </summary>
        Full = 0,
        /// <summary>
        /// Readout half of the sensor.
        /// </summary>
        Half = 1,
        /// <summary>
        /// Readout a quarter of the sensor.
        /// </summary>
        Quarter = 2,    
        FullSize = Full,
        HalfSize = Half,
        QuarterSize = Quarter,
    }
}
