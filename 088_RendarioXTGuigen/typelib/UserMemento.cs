// Stands in for UserMemento of the Rendario.XT.Gui.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Gui.gen
{
    [ComImport]
    [Guid("B3D959BB-ED51-491A-92E8-9DBA4811AE0E")]
    [CoClass(typeof(UserMementoClass))]
    public interface UserMemento : IUserMemento, IUserMementoEvents_Event
    {
    }
}
