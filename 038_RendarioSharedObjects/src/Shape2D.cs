// Added: a shape drawn on an image, kept in a microscope image's custom data; written from its caller (the metadata serializer of the tomography batch positions), which names it as a known type only.
using System.Runtime.Serialization;

namespace Rendario.SharedObjects
{
    [DataContract]
    public class Shape2D
    {
    }
}
