// Stands in for IRendarioObjectmodelObject2 of the microscope server's Rendario.XT.Common.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Common.gen
{
    public interface IRendarioObjectmodelObject2
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetObject([MarshalAs(UnmanagedType.BStr), In] string strObjectName);

        string Name
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        bool TryGetObject([MarshalAs(UnmanagedType.BStr), In] string strObjectName, [MarshalAs(UnmanagedType.IUnknown)] out object objectModelObject);
    }
}
