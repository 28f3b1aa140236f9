using System;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Services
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
    }

    /// <summary>
    /// Contract for setting up logging once per process; repeated Initialize calls are expected to
    /// be harmless.
    /// </summary>
    public interface IAutoStarLogService
    {
        /// <summary>
        /// Sets the logging level based off configurations
        /// </summary>
        void Initialize();
    }
}
