// Stands in for AVICreator of the Rendario.Imaging.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen
{
    [ComImport]
    [Guid("C12A5D0F-BF38-4A0A-980C-614B54876455")]
    [CoClass(typeof(AVICreatorClass))]
    public interface AVICreator : IAVICreator
    {
    }
}
