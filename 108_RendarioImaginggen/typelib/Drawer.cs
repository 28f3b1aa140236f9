// Stands in for Drawer of the Rendario.Imaging.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen
{
    [ComImport]
    [Guid("3EDBDA83-CA59-4C76-BCBC-57E67F224B51")]
    [CoClass(typeof(DrawerClass))]
    public interface Drawer : IDrawer
    {
    }
}
