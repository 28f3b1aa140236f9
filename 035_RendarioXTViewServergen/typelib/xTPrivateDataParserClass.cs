// Stand-in for xTPrivateDataParserClass of the xT type libraries (a COM class of the microscope server, not to be had here):
// writes a memento as the microscope's private image data, an INI text with one [section] per memento section
// and one name=value line per item. The user memento and the databar layout only shape the server's databar, which is not drawn here.
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using Rendario.XT.Gui.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.XT.ViewServer.gen
{
    public class xTPrivateDataParserClass : IxTPrivateDataParser
    {
        public string ExportPrivateData(Memento memento, UserMemento userMemento)
        {
            var text = new StringBuilder();
            var loose = new StringBuilder();
            foreach (IMementoItem item in memento.Items)
            {
                if (item.Value is IMementoSection section)
                {
                    text.Append('[').Append(item.Name).Append(']').Append("\r\n");
                    WriteItems(text, section.Items, string.Empty);
                    text.Append("\r\n");
                }
                else
                {
                    WriteItem(loose, item.Name, item.Value);
                }
            }

            return loose.Length > 0 ? "[User]\r\n" + loose + "\r\n" + text : text.ToString();
        }

        public string ExportPrivateDataEx(Memento memento, UserMemento userMemento, Configurator databarConfigurator)
        {
            return ExportPrivateData(memento, userMemento);
        }

        private static void WriteItems(StringBuilder text, IEnumerable items, string prefix)
        {
            foreach (IMementoItem item in items)
            {
                if (item.Value is IMementoSection section)
                {
                    WriteItems(text, section.Items, prefix + item.Name + ".");
                }
                else
                {
                    WriteItem(text, prefix + item.Name, item.Value);
                }
            }
        }

        private static void WriteItem(StringBuilder text, string name, object value)
        {
            text.Append(name).Append('=').Append(Convert.ToString(value, CultureInfo.InvariantCulture)).Append("\r\n");
        }
    }
}
