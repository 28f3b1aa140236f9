// Stands in for ICompositeImage of the microscope server's Rendario.XT.Imaging.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Imaging.gen
{
    public interface ICompositeImage
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetImage(enGetImageValidation validation, int index, double timeout);
        void GetDescriptor(out Rendario.Imaging.gen.RawImageDescriptor descriptor);
        void RegisterClient(object client, int mode);
        void UnregisterClient(object client);
        object GetRawImage(int index);
        object GetPartialImage(ref Rendario.Imaging.gen.tagRECT rect, enGetImageValidation validation, int frameCount, double timeout);
    }
}
