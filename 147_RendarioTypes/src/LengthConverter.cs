/*
 * Parses text into a Length by splitting off the longest unit abbreviation the text ends with and
 * reading the rest as a number. It writes a Length back as text in metres.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace Rendario.Types
{
  /// <summary>
  /// Reads a Length from text such as "1.5 mm" (a bare number is metres) and writes it back.
  /// </summary>
  public class LengthConverter : TypeConverter
  {
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
      return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
    }

    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
      string text = value as string;
      if (text == null) return base.ConvertFrom(context, culture, value);

      text = text.Trim();
      // Several abbreviations can match one suffix and the longest wins, so "1.5 mm" picks
      // millimetres over metres and becomes 0.0015 m. Text with no matching suffix is read as
      // metres.
      LinearUnit unit = LinearUnit.All
        .Where(u => text.EndsWith(u.Abbreviation, StringComparison.Ordinal))
        .OrderByDescending(u => u.Abbreviation.Length)
        .FirstOrDefault() ?? LinearUnit.Meters;
      string number = text.EndsWith(unit.Abbreviation, StringComparison.Ordinal) ? text.Substring(0, text.Length - unit.Abbreviation.Length) : text;
      // The number is parsed in the given culture, or in the current one when none is given.
      return new Length(double.Parse(number.Trim(), culture ?? CultureInfo.CurrentCulture), unit);
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
      Length length = value as Length;
      if (length != null && destinationType == typeof(string)) return length.ToString();
      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
}
