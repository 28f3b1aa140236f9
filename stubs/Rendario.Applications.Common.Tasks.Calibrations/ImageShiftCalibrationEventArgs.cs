// Stand-in for ImageShiftCalibrationEventArgs of the outside Rendario.Applications.Common.Tasks library: the image shift
// that a calibration found for a preset, against the reference preset.
using System;
using System.Drawing;

namespace Rendario.Applications.Common.Tasks
{
    public class ImageShiftCalibrationEventArgs : EventArgs
    {
        public ImageShiftCalibrationEventArgs(string presetName, string referencePresetName, SizeF imageShift)
        {
            PresetName = presetName;
            ReferencePresetName = referencePresetName;
            ImageShift = imageShift;
        }

        public string PresetName { get; }

        public string ReferencePresetName { get; }

        /// <summary>
        /// Meters on the specimen.
        /// </summary>
        public SizeF ImageShift { get; }
    }
}
