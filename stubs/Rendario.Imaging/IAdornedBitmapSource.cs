// Stand-in for IAdornedBitmapSource of the outside Rendario imaging library: a displayable bitmap together with the metadata it was taken with.
using System.Windows.Media.Imaging;
using Rendario.Common.Metadata.Interfaces.Quantified;

namespace Rendario.Imaging
{
    public interface IAdornedBitmapSource
    {
        BitmapSource Image { get; }

        IMetadataQuantified Metadata { get; set; }

        void Save(string fileName);
    }
}
