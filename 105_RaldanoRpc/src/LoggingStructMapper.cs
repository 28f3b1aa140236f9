/*
 * Converts a structure-typed GenericValue into a logging structure with one item per member, in
 * member order. Scalar members become boxed CLR values of the matching width, and nested
 * structures recurse. Lists, arrays and dictionaries are reduced to their element count under the
 * member name plus _size, and object references become their full object ID under the name plus
 * _objectId. Enumerations use a to-string method registered for their type name when one exists
 * and otherwise log their underlying integer. Null members keep their item type but carry a null
 * value.
 */
using System;
using System.Collections.Generic;
using Raldano.Logging;

namespace Raldano.Rpc
{
    internal class LoggingStructMapper
    {
        private const string CollectionValueNameSuffix = "_size";
        private const string ReferenceValueNameSuffix = "_objectId";

        /// <summary>
        /// Keyed by enumeration type name; a missing entry falls back to numeric logging.
        /// </summary>
        private readonly IReadOnlyDictionary<string, EnumerationToStringMethod> enumerationToStringMethods;

        /// <summary>
        /// With an empty table every enumeration is logged as its underlying integer.
        /// </summary>
        public LoggingStructMapper()
        {
            this.enumerationToStringMethods = new Dictionary<string, EnumerationToStringMethod>();
        }

        public LoggingStructMapper(IReadOnlyDictionary<string, EnumerationToStringMethod> enumerationToStringMethods)
        {
            this.enumerationToStringMethods = enumerationToStringMethods;
        }

        /// <summary>
        /// The kind check runs before the null check, so a null value of any other kind still
        /// throws ArgumentException. A null structure yields null, which becomes the value of a
        /// nested Structure item when reached from MapStructureItem.
        /// </summary>
        public ILoggingStruct MapStructure(GenericValue genericStructure)
        {
            if (genericStructure.Type.Kind != TypeKind.Structure)
            {
                throw new ArgumentException(string.Format("Cannot map generic value of '{0}' type to a logging structure.",
                    genericStructure.Type.Kind), nameof(genericStructure));
            }

            if (genericStructure.IsNull)
            {
                return null;
            }

            // The Matter of a structure value must be a GenericStructureMatter; any other object
            // makes this cast throw InvalidCastException.
            GenericStructureMatter genericStructureMatter = (GenericStructureMatter)genericStructure.Matter;
            LoggingStruct loggingStruct = new LoggingStruct();

            foreach (GenericStructureMember genericMember in genericStructureMatter.Members)
            {
                LoggingStructItem loggingItem = MapStructureItem(genericMember);
                loggingStruct.AddItem(loggingItem);
            }

            return loggingStruct;
        }

        /// <summary>
        /// Chooses the item name, type and value from the member's type kind. For example, a list
        /// member named items with three elements becomes an UnsignedInteger item items_size with
        /// value 3. A reference member owner pointing at service svc, object 7 becomes a String
        /// item owner_objectId with value svc:7.
        /// </summary>
        private LoggingStructItem MapStructureItem(GenericStructureMember genericMember)
        {
            string loggingItemName = genericMember.Name;
            LoggingStructItemType loggingItemType;
            object loggingItemValue;

            switch (genericMember.Value.Type.Kind)
            {
                case TypeKind.Bool:
                    loggingItemType = LoggingStructItemType.Bool;
                    loggingItemValue = MapSimpleValue<bool>(genericMember.Value);
                    break;
                // Float shares the Double item type, but the stored value stays a boxed float
                // because the conversion targets float.
                case TypeKind.Float:
                    loggingItemType = LoggingStructItemType.Double;
                    loggingItemValue = MapSimpleValue<float>(genericMember.Value);
                    break;
                case TypeKind.Double:
                    loggingItemType = LoggingStructItemType.Double;
                    loggingItemValue = MapSimpleValue<double>(genericMember.Value);
                    break;
                case TypeKind.String:
                    loggingItemType = LoggingStructItemType.String;
                    loggingItemValue = MapSimpleValue<string>(genericMember.Value);
                    break;
                case TypeKind.Int8:
                    loggingItemType = LoggingStructItemType.SignedInteger;
                    loggingItemValue = MapSimpleValue<sbyte>(genericMember.Value);
                    break;
                case TypeKind.Int16:
                    loggingItemType = LoggingStructItemType.SignedInteger;
                    loggingItemValue = MapSimpleValue<short>(genericMember.Value);
                    break;
                case TypeKind.Int32:
                    loggingItemType = LoggingStructItemType.SignedInteger;
                    loggingItemValue = MapSimpleValue<int>(genericMember.Value);
                    break;
                case TypeKind.Int64:
                    loggingItemType = LoggingStructItemType.SignedInteger;
                    loggingItemValue = MapSimpleValue<long>(genericMember.Value);
                    break;
                case TypeKind.Uint8:
                    loggingItemType = LoggingStructItemType.UnsignedInteger;
                    loggingItemValue = MapSimpleValue<byte>(genericMember.Value);
                    break;
                case TypeKind.Uint16:
                    loggingItemType = LoggingStructItemType.UnsignedInteger;
                    loggingItemValue = MapSimpleValue<ushort>(genericMember.Value);
                    break;
                case TypeKind.Uint32:
                    loggingItemType = LoggingStructItemType.UnsignedInteger;
                    loggingItemValue = MapSimpleValue<uint>(genericMember.Value);
                    break;
                case TypeKind.Uint64:
                    loggingItemType = LoggingStructItemType.UnsignedInteger;
                    loggingItemValue = MapSimpleValue<ulong>(genericMember.Value);
                    break;
                case TypeKind.Structure:
                    loggingItemType = LoggingStructItemType.Structure;
                    loggingItemValue = MapStructure(genericMember.Value);
                    break;
                case TypeKind.List:
                    loggingItemName = loggingItemName + CollectionValueNameSuffix;
                    loggingItemType = LoggingStructItemType.UnsignedInteger;
                    loggingItemValue = MapListValue(genericMember.Value);
                    break;
                case TypeKind.Enumeration:
                    MapEnumerationValue(genericMember.Value, out loggingItemType, out loggingItemValue);
                    break;
                case TypeKind.Array:
                    loggingItemName = loggingItemName + CollectionValueNameSuffix;
                    loggingItemType = LoggingStructItemType.UnsignedInteger;
                    loggingItemValue = MapArrayValue(genericMember.Value);
                    break;
                case TypeKind.Dictionary:
                    loggingItemName = loggingItemName + CollectionValueNameSuffix;
                    loggingItemType = LoggingStructItemType.UnsignedInteger;
                    loggingItemValue = MapDictionaryValue(genericMember.Value);
                    break;
                case TypeKind.Reference:
                    loggingItemName = loggingItemName + ReferenceValueNameSuffix;
                    loggingItemType = LoggingStructItemType.String;
                    loggingItemValue = MapReferenceValue(genericMember.Value);
                    break;
                // Any kind without a case here is rejected with an ArgumentException naming
                // genericMember.
                default:
                    throw new ArgumentException(string.Format("Cannot map generic value of '{0}' type to a logging structure item.",
                        genericMember.Value.Type.Kind), nameof(genericMember));
            }

            return new LoggingStructItem(loggingItemName, loggingItemType, loggingItemValue);
        }

        private object MapListValue(GenericValue genericList)
        {
            if (genericList.IsNull)
            {
                return null;
            }

            // The count is cast to uint to match the UnsignedInteger item type the caller chose.
            return (uint)((GenericListMatter)genericList.Matter).Elements.Count;
        }

        private object MapArrayValue(GenericValue genericArray)
        {
            if (genericArray.IsNull)
            {
                return null;
            }

            // Array values carry a byte array, so the logged size is its length in bytes.
            return (uint)((byte[])genericArray.Matter).Length;
        }

        private object MapDictionaryValue(GenericValue genericDictionary)
        {
            if (genericDictionary.IsNull)
            {
                return null;
            }

            return (uint)((GenericDictionaryMatter)genericDictionary.Matter).Elements.Count;
        }

        private object MapReferenceValue(GenericValue genericReference)
        {
            if (genericReference.IsNull)
            {
                return null;
            }

            // FullObjectId throws InvalidOperationException if the reference has no global extent.
            return ((ObjectReference)genericReference.Matter).FullObjectId;
        }

        /// <summary>
        /// Prefers a registered to-string method, which always yields a String item; for a null
        /// value it gives null without calling the method. Otherwise the underlying kind selects a
        /// signed or unsigned integer item, and any other underlying kind throws ArgumentException.
        /// </summary>
        private void MapEnumerationValue(GenericValue genericValue, out LoggingStructItemType loggingItemType,
            out object loggingItemValue)
        {
            EnumerationToStringMethod toStringMethod;
            if (enumerationToStringMethods.TryGetValue(genericValue.Type.Name, out toStringMethod))
            {
                loggingItemType = LoggingStructItemType.String;
                loggingItemValue = genericValue.IsNull ? null : toStringMethod(genericValue);
                return;
            }

            switch (genericValue.Type.EnumerationUnderlyingTypeKind)
            {
                case TypeKind.Int8:
                    loggingItemType = LoggingStructItemType.SignedInteger;
                    loggingItemValue = MapSimpleValue<sbyte>(genericValue);
                    break;
                case TypeKind.Int16:
                    loggingItemType = LoggingStructItemType.SignedInteger;
                    loggingItemValue = MapSimpleValue<short>(genericValue);
                    break;
                case TypeKind.Int32:
                    loggingItemType = LoggingStructItemType.SignedInteger;
                    loggingItemValue = MapSimpleValue<int>(genericValue);
                    break;
                case TypeKind.Int64:
                    loggingItemType = LoggingStructItemType.SignedInteger;
                    loggingItemValue = MapSimpleValue<long>(genericValue);
                    break;
                case TypeKind.Uint8:
                    loggingItemType = LoggingStructItemType.UnsignedInteger;
                    loggingItemValue = MapSimpleValue<byte>(genericValue);
                    break;
                case TypeKind.Uint16:
                    loggingItemType = LoggingStructItemType.UnsignedInteger;
                    loggingItemValue = MapSimpleValue<ushort>(genericValue);
                    break;
                case TypeKind.Uint32:
                    loggingItemType = LoggingStructItemType.UnsignedInteger;
                    loggingItemValue = MapSimpleValue<uint>(genericValue);
                    break;
                case TypeKind.Uint64:
                    loggingItemType = LoggingStructItemType.UnsignedInteger;
                    loggingItemValue = MapSimpleValue<ulong>(genericValue);
                    break;
                default:
                    throw new ArgumentException(string.Format("Cannot map generic enumeration value of '{0}' underlying type to a logging structure item.",
                        genericValue.Type.EnumerationUnderlyingTypeKind), nameof(genericValue));
            }
        }

        /// <summary>
        /// Convert.ChangeType throws InvalidCastException for a value that is not convertible and
        /// OverflowException when it does not fit T, for example 300 requested as byte. Null values
        /// skip the conversion.
        /// </summary>
        private object MapSimpleValue<T>(GenericValue genericValue)
        {
            if (genericValue.IsNull)
            {
                return null;
            }

            return Convert.ChangeType(genericValue.Value, typeof(T));
        }
    }
}
