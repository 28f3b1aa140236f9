// Stands in for Transformation of the Rendario.Imaging.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen
{
    [ComImport]
    [Guid("9DF00204-25B9-4F79-9F8B-E95796836F1D")]
    [CoClass(typeof(TransformationClass))]
    public interface Transformation : ITransformation
    {
    }
}
