// Stand-in for MementoItemSection of the outside Rendario common library: named memento entries, looked up by name, that can nest sections and be written to and read from XML.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Rendario
{
    public class MementoItemSection : IXmlSerializable
    {
        private const string ItemElement = "Item";

        private readonly Dictionary<string, MementoItem> items = new Dictionary<string, MementoItem>();

        public MementoItem this[string name] => items[name];

        public bool ContainsKey(string name)
        {
            return items.ContainsKey(name);
        }

        public bool TryGetValue(string name, out MementoItem item)
        {
            return items.TryGetValue(name, out item);
        }

        /// <summary>
        /// Adds the entry, or replaces the one of that name.
        /// </summary>
        public void AddItem(string name, MementoItemUnit unit, object value)
        {
            items[name] = new MementoItem(name, unit, value);
        }

        public void AddSection(string name, MementoItemSection section)
        {
            AddItem(name, MementoItemUnit.kMementoUnitSection, section);
        }

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads Item elements with Name and Unit attributes; a section holds its entries as child
        /// Item elements, any other entry its value as text.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            bool empty = reader.IsEmptyElement;
            reader.ReadStartElement();
            if (empty)
            {
                return;
            }

            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                string name = reader.GetAttribute("Name");
                var unit = (MementoItemUnit)Enum.Parse(typeof(MementoItemUnit), reader.GetAttribute("Unit"));
                if (unit == MementoItemUnit.kMementoUnitSection)
                {
                    var section = new MementoItemSection();
                    section.ReadXml(reader);
                    AddSection(name, section);
                }
                else
                {
                    AddItem(name, unit, ParseValue(unit, reader.ReadElementContentAsString()));
                }
            }

            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            foreach (MementoItem item in items.Values)
            {
                writer.WriteStartElement(ItemElement);
                writer.WriteAttributeString("Name", item.Name);
                writer.WriteAttributeString("Unit", item.Unit.ToString());
                if (item.Value is MementoItemSection section)
                {
                    section.WriteXml(writer);
                }
                else
                {
                    writer.WriteString(Convert.ToString(item.Value, CultureInfo.InvariantCulture));
                }

                writer.WriteEndElement();
            }
        }

        private static object ParseValue(MementoItemUnit unit, string text)
        {
            switch (unit)
            {
                case MementoItemUnit.kMementoUnitString:
                case MementoItemUnit.kMementoUnitUnknown:
                    return text;
                case MementoItemUnit.kMementoUnitBoolean:
                    return bool.Parse(text);
                case MementoItemUnit.kMementoUnitInteger:
                case MementoItemUnit.kMementoUnitSpanInteger:
                    return int.Parse(text, CultureInfo.InvariantCulture);
                case MementoItemUnit.kMementoUnitLongInteger:
                    return long.Parse(text, CultureInfo.InvariantCulture);
                case MementoItemUnit.kMementoUnitDateTime:
                    return DateTime.Parse(text, CultureInfo.InvariantCulture);
                default:
                    // Collections are kept as their text; the single physical units are doubles.
                    return unit.ToString().EndsWith("Collection", StringComparison.Ordinal)
                        ? (object)text
                        : double.Parse(text, CultureInfo.InvariantCulture);
            }
        }
    }
}
