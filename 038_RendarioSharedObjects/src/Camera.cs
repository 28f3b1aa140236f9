using System;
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

        public Camera(Camera other)
        {
            Name = other.Name;
            Binning = other.Binning;
            ReadoutArea = other.ReadoutArea;
            ExposureTime = other.ExposureTime;
        }

        public string Name { get; set; }

        public Point Binning { get; set; }

        public Rectangle ReadoutArea { get; set; }

        public double ExposureTime { get; set; }
    }
}
