// Stands in for Configurator of the Rendario.XT.Gui.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Gui.gen
{
    [ComImport]
    [Guid("6D68EE6B-ED90-4153-A0E4-8D2F413C80C7")]
    [CoClass(typeof(ConfiguratorClass))]
    public interface Configurator : IConfigurator, IConfiguratorEvents_Event
    {
    }
}
