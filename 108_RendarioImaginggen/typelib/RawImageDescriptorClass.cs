// The part of RawImageDescriptorClass that no part holds: the image size, bit depth and row stride that its
// callers read through RawImageDescriptor, implemented by the COM object like its other members.
using System.Runtime.CompilerServices;

namespace Rendario.Imaging.gen
{
    public partial class RawImageDescriptorClass
    {
        public virtual extern int Width { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        public virtual extern int Height { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        public virtual extern int Bits { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        public virtual extern int Stride_y { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
