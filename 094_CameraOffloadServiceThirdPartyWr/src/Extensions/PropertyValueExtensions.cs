/*
 * Converts one property value into the PropertyModel shape that the DMP properties proxy sends. It
 * fills both the raw Value and exactly one typed field chosen by the property's type, plus a
 * matching data type name.
 */
using System;
using Core.Shared.DMPProxies.DMPv1.Models;
using Core.Shared.Interfaces.Property;
using PropertyType = Core.Shared.DMPProxies.DMPv1.Models.PropertyType;
using PropertyValueType = Core.Shared.Interfaces.Property.PropertyType;

namespace CameraOffloadService.ThirdPartyWrappers.Extensions
{
    public static class PropertyValueExtensions
    {
        public static PropertyModel Map(this IPropertyValue property, int id)
        {
            // A null Name becomes "Unknown". FileId takes whatever id the caller passes, which in
            // SaveMetadataAsync is the entity id.
            var result = new PropertyModel
            {
                FileId = id,
                Value = property.Value,
                Group = property.Group,
                PropertyType = new PropertyType {Name = property.Name ?? "Unknown"}
            };

            switch (property.Type)
            {
                case PropertyValueType.Integer:
                    // The 'as' casts need an exact boxed type match. A boxed int with Type Integer
                    // leaves ValueInt null while Value still holds 5, and the same holds for each
                    // case below.
                    result.ValueInt = property.Value as long?;
                    result.PropertyType.DataType = "integer";
                    break;
                case PropertyValueType.Float:
                    result.ValueFloat = property.Value as double?;
                    result.PropertyType.DataType = "double";
                    break;
                case PropertyValueType.String:
                // Enum values are sent as plain strings.
                case PropertyValueType.Enum:
                    result.ValueString = property.Value as string;
                    result.PropertyType.DataType = "string";
                    break;
                case PropertyValueType.DateTime:
                    result.ValueDtm = property.Value as DateTime?;
                    result.PropertyType.DataType = "dateTime";
                    break;
                case PropertyValueType.Boolean:
                    result.ValueBool = property.Value as bool?;
                    result.PropertyType.DataType = "boolean";
                    break;
                case PropertyValueType.Json:
                    result.ValueJson = property.Value as string;
                    result.PropertyType.DataType = "json";
                    break; 
                default:
                    // Any other type value throws, and GetPropertiesModel turns that into a failed
                    // Result.
                    throw new ArgumentOutOfRangeException(nameof(property.Type));
            }

            return result;
        }
    }
}
