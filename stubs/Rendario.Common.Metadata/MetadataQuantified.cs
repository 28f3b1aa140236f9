// Stand-in for MetadataQuantified of the outside Rendario.Common.Metadata library: image metadata in sections that serializes to XML and back.
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Xml.Linq;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Common.Quantities;

namespace Rendario.Common.Metadata
{
    public class MetadataQuantified : IMetadataQuantified
    {
        private const string RootName = "Metadata";
        private const string TypeAttribute = "type";

        public MetadataQuantified()
            : this(new CoreQuantified())
        {
        }

        public MetadataQuantified(CoreQuantified core)
        {
            Core = core;
        }

        public CoreQuantified Core { get; set; }

        public InstrumentQuantified Instrument { get; set; } = new InstrumentQuantified();

        public AcquisitionQuantified Acquisition { get; set; } = new AcquisitionQuantified();

        public OpticsQuantified Optics { get; set; } = new OpticsQuantified();

        public StageSettingsQuantified StageSettings { get; set; } = new StageSettingsQuantified();

        public ScanSettingsQuantified ScanSettings { get; set; } = new ScanSettingsQuantified();

        public VacuumPropertiesQuantified VacuumProperties { get; set; } = new VacuumPropertiesQuantified();

        public BinaryResultQuantified BinaryResult { get; set; } = new BinaryResultQuantified();

        public DetectorsQuantified Detectors { get; set; } = new DetectorsQuantified();

        public CustomPropertiesQuantified CustomProperties { get; set; } = new CustomPropertiesQuantified();

        public GasInjectionSystemsQuantified GasInjectionSystems { get; set; } = new GasInjectionSystemsQuantified();

        /// <summary>
        /// Writes every set value as an element named after its property, sections nested; quantities in SI units.
        /// </summary>
        public string Serialize()
        {
            var root = new XElement(RootName);
            WriteMembers(root, this);
            return root.ToString();
        }

        /// <summary>
        /// Reads metadata that Serialize wrote; elements that name no property are skipped.
        /// </summary>
        public static MetadataQuantified Deserialize(string xml)
        {
            if (xml == null)
            {
                throw new ArgumentNullException(nameof(xml));
            }

            XElement root = XElement.Parse(xml);
            if (root.Name.LocalName != RootName)
            {
                throw new FormatException($"Metadata starts with <{RootName}>, not <{root.Name.LocalName}>.");
            }

            var metadata = new MetadataQuantified();
            ReadMembers(root, metadata);
            return metadata;
        }

        private static void WriteMembers(XElement element, object owner)
        {
            foreach (PropertyInfo property in owner.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanRead || !property.CanWrite || property.GetIndexParameters().Length > 0)
                {
                    continue;
                }

                object value = property.GetValue(owner, null);
                if (value != null)
                {
                    element.Add(WriteValue(property.Name, value));
                }
            }
        }

        private static XElement WriteValue(string name, object value)
        {
            var element = new XElement(name);
            switch (value)
            {
                case string text:
                    element.Value = text;
                    break;
                case byte[] bytes:
                    element.Value = Convert.ToBase64String(bytes);
                    break;
                case DateTime time:
                    element.Value = time.ToString("o", CultureInfo.InvariantCulture);
                    break;
                case Quantity quantity:
                    element.SetAttributeValue(TypeAttribute, quantity.GetType().Name);
                    element.Value = quantity.Value.ToString("R", CultureInfo.InvariantCulture);
                    break;
                case Size size:
                    element.Add(new XElement("Width", size.Width), new XElement("Height", size.Height));
                    break;
                case IList list:
                    foreach (object item in list)
                    {
                        element.Add(WriteValue(item.GetType().Name, item));
                    }

                    break;
                case IFormattable formattable when !IsComposite(value.GetType()):
                    element.Value = formattable.ToString(null, CultureInfo.InvariantCulture);
                    break;
                case Enum _:
                case bool _:
                case Guid _:
                    element.Value = value.ToString();
                    break;
                default:
                    WriteMembers(element, value);
                    break;
            }

            return element;
        }

        private static void ReadMembers(XElement element, object owner)
        {
            foreach (XElement child in element.Elements())
            {
                PropertyInfo property = owner.GetType().GetProperty(child.Name.LocalName, BindingFlags.Public | BindingFlags.Instance);
                if (property == null || !property.CanWrite)
                {
                    continue;
                }

                property.SetValue(owner, ReadValue(child, property.PropertyType), null);
            }
        }

        private static object ReadValue(XElement element, Type type)
        {
            Type underlying = Nullable.GetUnderlyingType(type) ?? type;
            string text = element.Value;
            if (underlying == typeof(string))
            {
                return text;
            }

            if (underlying == typeof(byte[]))
            {
                return Convert.FromBase64String(text);
            }

            if (underlying == typeof(DateTime))
            {
                return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            }

            if (underlying == typeof(Guid))
            {
                return Guid.Parse(text);
            }

            if (underlying.IsEnum)
            {
                return Enum.Parse(underlying, text);
            }

            if (typeof(Quantity).IsAssignableFrom(underlying))
            {
                string typeName = (string)element.Attribute(TypeAttribute);
                Type quantityType = typeName == null ? underlying : typeof(Quantity).Assembly.GetType(typeof(Quantity).Namespace + "." + typeName, true);
                return Activator.CreateInstance(quantityType, double.Parse(text, CultureInfo.InvariantCulture));
            }

            if (underlying == typeof(Size))
            {
                return new Size((int)element.Element("Width"), (int)element.Element("Height"));
            }

            if (typeof(IList).IsAssignableFrom(underlying))
            {
                var list = (IList)Activator.CreateInstance(underlying);
                foreach (XElement child in element.Elements())
                {
                    Type itemType = underlying.Assembly.GetType(underlying.Namespace + "." + child.Name.LocalName, true);
                    list.Add(ReadValue(child, itemType));
                }

                return list;
            }

            if (underlying.IsPrimitive || underlying == typeof(decimal))
            {
                return Convert.ChangeType(text, underlying, CultureInfo.InvariantCulture);
            }

            object value = Activator.CreateInstance(underlying, true);
            ReadMembers(element, value);
            return value;
        }

        private static bool IsComposite(Type type)
        {
            return !type.IsPrimitive && type != typeof(decimal);
        }
    }
}
