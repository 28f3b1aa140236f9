using System;
using System.Runtime.Serialization;

namespace Rendario.SharedObjects
{
    /// <summary>
    /// The physical size of an image's pixels and the physical position of its origin.
    /// </summary>
    [Serializable]
    [DataContract]
    public struct SpatialScale
    {
        public SpatialScale(PhysicalPoint pixelSize, PhysicalPoint offset)
        {
            PixelSize = pixelSize;
            Offset = offset;
        }

        [DataMember]
        public PhysicalPoint PixelSize { get; private set; }

        [DataMember]
        public PhysicalPoint Offset { get; private set; }
    }
}
