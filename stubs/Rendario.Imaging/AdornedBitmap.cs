// Stand-in for AdornedBitmap of the outside Rendario imaging library: a GDI+ bitmap together with the metadata it was taken with.
using System.Drawing;
using Rendario.Common.Metadata.Interfaces.Quantified;

namespace Rendario.Imaging
{
    public class AdornedBitmap : IMicroscopeImageQuantified
    {
        public AdornedBitmap(Bitmap image, IMetadataQuantified metadata)
        {
            Image = image;
            Metadata = metadata;
        }

        public AdornedBitmap(Bitmap image, IMetadataQuantified metadata, Memento context, string metadataAsIni)
            : this(image, metadata)
        {
            Context = context;
            MetadataAsINI = metadataAsIni;
        }

        public Bitmap Image { get; }

        public Memento Context { get; }

        public string MetadataAsINI { get; }

        public IMetadataQuantified Metadata { get; set; }
    }
}
