// Stands in for DatabarLayer of the image display library Rendario.Imaging.DisplayClient (a mixed-mode module that no part holds in full): the data bar under a displayed image, with the formats its items are shown in.
namespace Rendario.Imaging.DisplayClient
{
    public class DatabarLayer
    {
        private readonly System.Collections.Generic.List<object[]> panes = new System.Collections.Generic.List<object[]>();

        public string PhysicalWidth { get; set; }

        public string FontFace { get; set; }

        public string Label { get; set; }

        /// <summary>The panes in the order they were added: icon, bitmap or item, each with its settings.</summary>
        public System.Collections.Generic.IReadOnlyList<object[]> Panes => panes;

        public void AddIcon(string fileName, int align)
        {
            panes.Add(new object[] { "Icon", fileName, align });
        }

        public void AddBitmap(string fileName)
        {
            panes.Add(new object[] { "Bitmap", fileName });
        }

        public void AddItem(string name, string field, string value, double scale, double offset, ItemFormat format, int width, bool withNext)
        {
            panes.Add(new object[] { "Item", name, field, value, scale, offset, format, width, withNext });
        }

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
