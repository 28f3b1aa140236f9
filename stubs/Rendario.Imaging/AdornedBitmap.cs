// Stand-in for AdornedBitmap of the outside Rendario imaging library: a GDI+ bitmap together with the metadata it was taken with.
using System.Drawing;
using Rendario.Common.Metadata.Interfaces.Quantified;

namespace Rendario.Imaging
{
    public class AdornedBitmap
    {
        public AdornedBitmap(Bitmap image, IMetadataQuantified metadata)
        {
            Image = image;
            Metadata = metadata;
        }

        public Bitmap Image { get; }

        public IMetadataQuantified Metadata { get; set; }
    }
}
