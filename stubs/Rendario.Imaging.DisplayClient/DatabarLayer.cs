// Stands in for DatabarLayer of the image display library Rendario.Imaging.DisplayClient (a mixed-mode module that no part holds in full): the data bar under a displayed image, with the formats its items are shown in.
namespace Rendario.Imaging.DisplayClient
{
    public class DatabarLayer
    {
        public enum ItemFormat
        {
            Unknow,
            DateWithoutTimeEu,
            DateWithoutTimeUs,
            LongMessage,
            Magnification,
            PixelSizeWithUnit,
            PressureMax5SignificantDigits,
            SpotSize,
            TiltStageDirection
        }
    }
}
