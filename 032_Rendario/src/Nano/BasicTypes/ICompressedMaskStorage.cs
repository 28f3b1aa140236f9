/*
 * Contract for a compressed mask that is exposed as a three-dimensional byte array for OpenCV,
 * along with its width, height and size.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Image = System.Drawing.Image;

namespace Nano.BasicTypes
{
    public interface ICompressedMaskStorage
    {
        byte[,,] AsOpenCvMask { get; set; }
        int Height { get; }
        Size MaskSize { get; }
        int Width { get; }
    }

}
