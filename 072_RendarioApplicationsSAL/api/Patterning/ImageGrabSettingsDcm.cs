// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>How drift-corrected milling grabs its rescan images, and how often.</summary>
    public class ImageGrabSettingsDcm : ImageGrabSettings, ICloneable
    {
        public ImageGrabSettingsDcm(ScanResolution scanResolution, Time dwellTime, Time rescanInterval)
            : base(scanResolution, dwellTime)
        {
            this.RescanInterval = rescanInterval;
        }

        public Time RescanInterval { get; set; }

        /// <summary>The rescan area in image pixels (the grab settings' own region is relative to the image).</summary>
        public new System.Drawing.Rectangle ReducedAreaRegion { get; set; }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
