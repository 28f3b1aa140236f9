/*
 * Turns an object into a typed description for structured logging. LoggingStructMapper walks a
 * type's public properties by reflection and classifies each one with DetermineStructItemType. It
 * then appends one LoggingStructItem per property to a LoggingStruct. Properties of class type are
 * mapped recursively into nested LoggingStruct values, and enum values are reduced to their
 * underlying integer. The resulting ILoggingStruct is the kind of value StructParam accepts.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Raldano.Logging
{
    /// <summary>
    /// Represents a type of a struct item.
    /// </summary>
    public enum LoggingStructItemType
    {
        Unknown = 0,
        Bool = 1,
        Int = 2,
        UInt = 3,
        Double = 4,
        String = 5,
        List = 6,
        Dictionary = 7,
        Struct = 8,
        /// <summary>
        /// These aliases share the numeric values of Int, UInt and Struct, so they compare equal to
        /// them.
        /// </summary>
        SignedInteger = Int,
        UnsignedInteger = UInt,
        Structure = Struct,
    }

    /// <summary>
    /// Represents an item of a structure, used in structured logging.
    /// </summary>
    public interface ILoggingStructItem
    {
        /// <summary>
        /// Specifies name of a structure item.
        /// </summary>
        string Name { get; }
        /// <summary>
        /// Specifies value of a structure item.
        /// </summary>
        object Value { get; }
        /// <summary>
        /// Specifies type of a structure item.
        /// </summary>
        LoggingStructItemType Type { get; }
    }

    /// <summary>
    /// Represents a structure, used for structured logging.
    /// </summary>
    public interface ILoggingStruct
    {
        /// <summary>
        /// Specifies list of items of a structure.
        /// </summary>
        IReadOnlyList<ILoggingStructItem> Items { get; }
    }

    internal class LoggingStruct : ILoggingStruct
    {
        private readonly List<ILoggingStructItem> items = new List<ILoggingStructItem>();

        /// <summary>
        /// Items is implemented explicitly, so it is reachable only through ILoggingStruct. It
        /// returns the backing list itself, so items added afterwards are visible to anyone already
        /// holding it.
        /// </summary>
        IReadOnlyList<ILoggingStructItem> ILoggingStruct.Items => items;

        public void AddItem(ILoggingStructItem item) => items.Add(item);
    }

    internal class LoggingStructItem : ILoggingStructItem
    {
        /// <summary>
        /// The parameterless constructor is what the object initializer in Map uses.
        /// </summary>
        public LoggingStructItem()
        {
        }

        public LoggingStructItem(string name, LoggingStructItemType type, object value)
        {
            Name = name;
            Type = type;
            Value = value;
        }

        public string Name { get; set; }
        public object Value { get; set; }
        public LoggingStructItemType Type { get; set; }
    }

    /// <summary>
    /// Maps an object into a structure, used for structured logging.
    /// </summary>
    public class LoggingStructMapper
    {
        /// <summary>
        /// Properties are read from typeof(T), the compile-time type, not from the runtime type of
        /// value. For example, Map&lt;object&gt;(x) yields an empty struct because object has no
        /// public properties. A null value returns null.
        /// </summary>
        public ILoggingStruct Map<T>(T value) => Map(value, typeof(T));

        private LoggingStruct Map(object @object, Type type)
        {
            if (@object == null)
            {
                return null;
            }
            var result = new LoggingStruct();
            foreach (var property in type.GetProperties())
            {
                var propertyType = property.PropertyType;
                var value = property.GetValue(@object);
                // Classification uses the declared property type, so an int-backed enum is
                // classified as Int before its value is converted below.
                var itemType = DetermineStructItemType(propertyType);
                if (propertyType.IsEnum)
                {
                    // An enum value is replaced by its underlying number, for example a byte for a
                    // byte-backed enum, which matches the UInt type chosen for it.
                    value = Convert.ChangeType(value, propertyType.GetEnumUnderlyingType());
                }
                if (itemType == LoggingStructItemType.Struct)
                {
                    value = Map(value, propertyType);
                    // A null nested object maps to null and the property is dropped entirely. Null
                    // strings, lists or nullable numbers are still added as items with a null
                    // Value.
                    if (value == null)
                    {
                        continue;
                    }
                }
                var item = new LoggingStructItem { Name = property.Name, Value = value, Type = itemType };
                result.AddItem(item);
            }
            return result;
        }

        /// <summary>
        /// The order of tests matters: string, List&lt;&gt; and Dictionary&lt;,&gt; are classes
        /// too, so they must be matched before the IsClass fallback that sends a type to recursive
        /// mapping. Any other value type, such as DateTime, decimal or char, throws
        /// NotSupportedException.
        /// </summary>
        private LoggingStructItemType DetermineStructItemType(Type type)
        {
            // Only these exact generic definitions count. A List<int> matches, but a subclass of
            // List<int> is not generic itself and falls through to Struct. An IList<int> is not a
            // class, so it throws.
            bool isList = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
            bool isDictionary = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>);
            if (type.IsEnum)
            {
                var underlying = type.GetEnumUnderlyingType();
                if (IsInt(underlying))
                {
                    return LoggingStructItemType.Int;
                }
                else if (IsUInt(underlying))
                {
                    return LoggingStructItemType.UInt;
                }
                else
                {
                    throw new NotSupportedException($"Structure item type '{type}' is not supported for logging.");
                }
            }
            else if (type == typeof(bool) || type == typeof(bool?))
            {
                return LoggingStructItemType.Bool;
            }
            else if (IsInt(type))
            {
                return LoggingStructItemType.Int;
            }
            else if (IsUInt(type))
            {
                return LoggingStructItemType.UInt;
            }
            else if (type == typeof(float) || type == typeof(double) || type == typeof(float?) || type == typeof(double?))
            {
                return LoggingStructItemType.Double;
            }
            else if (type == typeof(string))
            {
                return LoggingStructItemType.String;
            }
            else if (isList)
            {
                return LoggingStructItemType.List;
            }
            else if (isDictionary)
            {
                return LoggingStructItemType.Dictionary;
            }
            else if (type.IsClass)
            {
                return LoggingStructItemType.Struct;
            }
            else
            {
                throw new NotSupportedException($"Structure item type '{type}' is not supported for logging.");
            }
        }

        /// <summary>
        /// Both plain and nullable forms are listed because PropertyType reports int? as its own
        /// type, distinct from int.
        /// </summary>
        private bool IsInt(Type type) =>
            type == typeof(sbyte) ||
            type == typeof(short) ||
            type == typeof(int) ||
            type == typeof(long) ||
            type == typeof(sbyte?) ||
            type == typeof(short?) ||
            type == typeof(int?) ||
            type == typeof(long?);

        private bool IsUInt(Type type) =>
            type == typeof(byte) ||
            type == typeof(ushort) ||
            type == typeof(uint) ||
            type == typeof(ulong) ||
            type == typeof(byte?) ||
            type == typeof(ushort?) ||
            type == typeof(uint?) ||
            type == typeof(ulong?);
    }
}
