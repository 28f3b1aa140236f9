/*
 * Holds a camera's settings, with an empty constructor and a copy constructor. The copy gives the
 * camera-specific input its own dictionary and assigns every other member as it stands.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Rendario.SharedObjects
{
    /// <summary>
    /// The camera that took an image, with its binning, readout area and exposure time in seconds.
    /// </summary>
    [Serializable]
    public class Camera
    {
        public Camera()
        {
        }

        /// <summary>
        /// Expects a non-null source; a null one fails at the first member read.
        /// </summary>
        public Camera(Camera other)
        {
            Name = other.Name;
            Binning = other.Binning;
            ReadoutArea = other.ReadoutArea;
            ExposureTime = other.ExposureTime;
            PreExposureTime = other.PreExposureTime;
            PreExposurePauseTime = other.PreExposurePauseTime;
            PreExposureSupported = other.PreExposureSupported;
            // A new dictionary, so adding or removing keys on the copy leaves the source's keys
            // alone, while the values in it stay shared; a null dictionary on the source makes
            // this line throw.
            CameraSpecificInput = new Dictionary<string, object>(other.CameraSpecificInput);
            DarkGainCorrection = other.DarkGainCorrection;
            CameraLocation = other.CameraLocation;
            Shutter = other.Shutter;
        }

        public string Name { get; set; }

        public Point Binning { get; set; }

        public Rectangle ReadoutArea { get; set; }

        public double ExposureTime { get; set; }

        public double PreExposureTime { get; set; }

        public double PreExposurePauseTime { get; set; }

        public bool PreExposureSupported { get; set; }

        public Dictionary<string, object> CameraSpecificInput { get; set; } = new Dictionary<string, object>();

        public DarkGainCorrection DarkGainCorrection { get; set; }

        public CameraLocation CameraLocation { get; set; }

        public Shutter Shutter { get; set; }
    }
}
