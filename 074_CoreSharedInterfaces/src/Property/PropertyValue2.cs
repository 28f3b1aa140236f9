/*
 * Adds a display label to a property value. Its factories mirror the base ones but take the label
 * as the second argument, and one more factory converts any IPropertyValue. Because the class
 * derives from PropertyValue, it can be used wherever either interface is expected.
 */
using System;

namespace Core.Shared.Interfaces.Property
{
    public sealed class PropertyValue2 : PropertyValue, IPropertyValue2
    {
        public string Label { get; set; }

        public static PropertyValue2 Create(string name, string label, int value)
        {
            return new PropertyValue2 { Name = name, Label = label, Value = value, Type = PropertyType.Integer };
        }

        public static PropertyValue2 Create(string name, string label, double value)
        {
            return new PropertyValue2 { Name = name, Label = label, Value = value, Type = PropertyType.Float };
        }

        public static PropertyValue2 Create(string name, string label, string value)
        {
            return new PropertyValue2 { Name = name, Label = label, Value = value, Type = PropertyType.String };
        }

        public static PropertyValue2 Create(string name, string label, bool value)
        {
            return new PropertyValue2 { Name = name, Label = label, Value = value, Type = PropertyType.Boolean };
        }

        /// <summary>
        /// As in the base class, the enum is stored as its member name, and a null value throws.
        /// </summary>
        public static PropertyValue2 Create(string name, string label, Enum value)
        {
            return new PropertyValue2 { Name = name, Label = label, Value = value.ToString(), Type = PropertyType.Enum };
        }

        public static PropertyValue2 Create(string name, string label, DateTime value)
        {
            return new PropertyValue2 { Name = name, Label = label, Value = value, Type = PropertyType.DateTime };
        }

        public static PropertyValue2 CreateJson(string name, string label, string json)
        {
            return new PropertyValue2 { Name = name, Label = label, Value = json, Type = PropertyType.Json };
        }

        /// <summary>
        /// Copies name, description, group, type and value but never Label, so converting an
        /// IPropertyValue2 leaves Label null. A reference-type Value is shared rather than cloned,
        /// and a null argument throws.
        /// </summary>
        public static PropertyValue2 Create(IPropertyValue propertyValue)
        {
            return new PropertyValue2 { Name = propertyValue.Name, Description = propertyValue.Description, Group = propertyValue.Group, Type = propertyValue.Type, Value = propertyValue.Value };
        }
    }
}
