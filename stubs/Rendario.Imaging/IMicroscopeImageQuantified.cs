// Stand-in for IMicroscopeImageQuantified of the outside Rendario imaging library: an image of the microscope with its quantified metadata.
using Rendario.Common.Metadata.Interfaces.Quantified;

namespace Rendario.Imaging
{
    public interface IMicroscopeImageQuantified
    {
        IMetadataQuantified Metadata { get; }
    }
}
