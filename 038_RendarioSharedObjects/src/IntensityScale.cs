// Added: the scale of an image's pixel values, written from its callers (the tomography tile set's cut-out image), which carry it from one image to another.
using System;
using System.Runtime.Serialization;

namespace Rendario.SharedObjects
{
    [Serializable]
    [DataContract]
    public struct IntensityScale
    {
    }
}
