// Stands in for IRendarioObjectmodelObject of the microscope server's Rendario.XT.Common.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Common.gen
{
    public interface IRendarioObjectmodelObject
    {
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetObject([MarshalAs(UnmanagedType.BStr), In] string strObjectName);
        string Name { get; }
    }
}
