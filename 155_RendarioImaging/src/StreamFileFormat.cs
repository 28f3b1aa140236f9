/*
 * Lists the image file formats a stream can be written as.
 */
using Rendario.Common;
using Rendario.Common.Quantities;
using Rendario.Common.Metadata;
using Rendario.Common.Metadata.Interfaces.Quantified;

namespace Rendario.Imaging
{
    public enum StreamFileFormat
    {
        Tif,
        Png
    }
}
