/*
 * Implements a property value whose static factories pair a name with a value and set Type from
 * the overload chosen by the value's C# type. They leave Description and Group null.
 */
using System;

namespace Core.Shared.Interfaces.Property
{
    public class PropertyValue : IPropertyValue
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Group { get; set; }
        public PropertyType Type { get; set; }
        public object Value { get; set; }

        public static PropertyValue Create(string name, int value)
        {
            return new PropertyValue { Name = name, Value = value, Type = PropertyType.Integer };
        }

        public static PropertyValue Create(string name, double value)
        {
            return new PropertyValue { Name = name, Value = value, Type = PropertyType.Float };
        }

        public static PropertyValue Create(string name, string value)
        {
            return new PropertyValue { Name = name, Value = value, Type = PropertyType.String };
        }

        public static PropertyValue Create(string name, bool value)
        {
            return new PropertyValue { Name = name, Value = value, Type = PropertyType.Boolean };
        }

        /// <summary>
        /// Stores the enum member's name rather than the enum itself, so Create("Day",
        /// DayOfWeek.Monday) gives the string "Monday"; a null value throws when ToString is
        /// called.
        /// </summary>
        public static PropertyValue Create(string name, Enum value)
        {
            return new PropertyValue { Name = name, Value = value.ToString(), Type = PropertyType.Enum };
        }

        public static PropertyValue Create(string name, DateTime value)
        {
            return new PropertyValue { Name = name, Value = value, Type = PropertyType.DateTime };
        }

        /// <summary>
        /// Needs its own name because the Create overload that takes a string would already mark
        /// the value as String rather than Json.
        /// </summary>
        public static PropertyValue CreateJson(string name, string json)
        {
            return new PropertyValue { Name = name, Value = json, Type = PropertyType.Json };
        }
    }
}
