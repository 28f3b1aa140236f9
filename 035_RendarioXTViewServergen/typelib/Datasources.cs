// Stands in for Datasources of the Rendario.XT.ViewServer.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.ViewServer.gen
{
    [ComImport]
    [Guid("7A19B02A-9183-41EC-A1ED-672D71F7441A")]
    [CoClass(typeof(DatasourcesClass))]
    public interface Datasources : IDataSources, IEnumerable
    {
    }
}
