// Stands in for an auto contrast/brightness action of the xT server's object model: while its image data source
// scans, it sets the attached detector's gain and offset so that the weakest signal of the scan reads as the black
// target and the strongest as the white target (fractions of the grey range); it fails when the source is not
// scanning or has no detector.
using System;
using Rendario.XT.Instrument.gen;

namespace Rendario.XT.ObjectModel
{
    public class AutoContrastBrightnessActionObject : ActionObject
    {
        public AutoContrastBrightnessActionObject(string name, ImageDataSourceObject dataSource, double blackTarget = 0.1, double whiteTarget = 0.9)
            : base(name, () => Adjust(dataSource, blackTarget, whiteTarget))
        {
        }

        private static void Adjust(ImageDataSourceObject dataSource, double blackTarget, double whiteTarget)
        {
            if (dataSource.State != enDataSourceState.enDataSourceState_Running || dataSource.AttachedDetector == null)
            {
                throw new InvalidOperationException("Auto contrast/brightness needs a scanning image data source with a detector");
            }

            dataSource.SignalRange(out double weakest, out double strongest);
            // grey = offset + 2 * gain * (signal - 0.5), solved for the two targets.
            double twiceGain = (whiteTarget - blackTarget) / (strongest - weakest);
            dataSource.AttachedDetector.Gain.Value = twiceGain / 2;
            dataSource.AttachedDetector.Offset.Value = blackTarget - twiceGain * (weakest - 0.5);
        }
    }
}
