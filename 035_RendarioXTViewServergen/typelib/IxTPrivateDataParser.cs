// Stands in for IxTPrivateDataParser of the xT type libraries, which no part holds: declaration only, written from its callers in the parts.
using Rendario.XT.Gui.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.XT.ViewServer.gen
{
    public interface IxTPrivateDataParser
    {
        string ExportPrivateData(Memento memento, UserMemento userMemento);

        string ExportPrivateDataEx(Memento memento, UserMemento userMemento, Configurator databarConfigurator);
    }
}
