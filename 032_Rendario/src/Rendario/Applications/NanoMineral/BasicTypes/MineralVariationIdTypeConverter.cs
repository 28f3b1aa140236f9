/*
 * Lets TypeDescriptor-based code turn a MineralVariationId into its Guid text and back. Any other
 * source or destination type falls through to the base TypeConverter, which throws
 * NotSupportedException for conversions it cannot make.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Rendario.Applications.NanoMineral.BasicTypes
{
    /// <summary>
    /// Converts a MineralVariationId to its Guid text and back, e.g. for dictionary keys in
    /// serialised settings.
    /// </summary>
    public class MineralVariationIdTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            => sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Guid.Parse throws FormatException on malformed text. The result is a
            // MineralVariationIdStandard built with null as its first argument, whichever
            // MineralVariationId subclass was written.
            if (value is string text)
                return new MineralVariationIdStandard(null, Guid.Parse(text));

            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Only the Guid is written, so a round trip gives back a MineralVariationIdStandard
            // with the same Guid.
            if (destinationType == typeof(string) && value is MineralVariationId id)
                return id.AsGuid.ToString();

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
