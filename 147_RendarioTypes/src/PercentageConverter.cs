/*
 * Converts Percentage values for the component model, so that property grids and designers can
 * turn text or a Percent into a value and turn a Percentage back into text, a Percent, a double or
 * an InstanceDescriptor. ConvertFrom and ConvertTo do the work. The two Can methods advertise the
 * same type sets and otherwise defer to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

using Rendario.Common.Quantities;

namespace Rendario.Types
{
  
  public class PercentageConverter: TypeConverter
  {
    //######################################
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
      Boolean canConvert = ((sourceType == typeof(String)) || (sourceType == typeof(Percent)));
      if (!canConvert) canConvert = base.CanConvertFrom(context, sourceType);
      return canConvert;
    }

    //######################################
    public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
    {
      String strValue = value as String;
      Percent pcValue = value as Percent;

      if (strValue != null)
      {
        // A non-empty string is handed to the Percentage string constructor for parsing. An empty
        // string converts to null, not to a zero percentage.
        if (strValue.Length > 0) return new Percentage(strValue);
        else return null;
      }
      else if (pcValue != null)
      {
        // A Percent is returned as it is, not wrapped in a Percentage, so the caller gets back the
        // source type.
        return pcValue;
      }

      return base.ConvertFrom(context, culture, value);
    }

    //######################################
    public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
    {
      Boolean canConvert = ((destinationType == typeof(String)) 
                            || (destinationType == typeof(double))
                            || (destinationType == typeof(InstanceDescriptor))
                            || (destinationType == typeof(Percent))) ;
      if (!canConvert) canConvert = base.CanConvertFrom(context, destinationType);
      return canConvert;
    }

    //######################################
    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
    {
      Percentage p = value as Percentage;
      if (p == null) return Double.NegativeInfinity;

      if (destinationType == typeof(Percent))
      {
        // Each destination type is checked in turn; a Percent is produced by the explicit cast, a
        // string by ToString and a double by RawValue.
        return (Percent)p;
      }
      else if (destinationType == typeof(String))
      {
        return p.ToString();
      }
      else if (destinationType == typeof(Double))
      {
        return p.RawValue;
      }
      else if (destinationType == typeof(InstanceDescriptor))
      {
        InstanceDescriptor descriptor = null;
        // Designer code re-creates the value through the string constructor from ToString's text,
        // so this round trip relies on Percentage parsing its own output. If the constructor is
        // not found, the descriptor returned is null.
        System.Reflection.ConstructorInfo ci = typeof(Percentage).GetConstructor(new Type[] { typeof(String) });
        Percentage percentage = (Percentage)value;
        if (ci != null)
        {
          descriptor = new InstanceDescriptor(ci, new Object[] { percentage.ToString() });
        }
        return descriptor;
      }

      return Double.NegativeInfinity;
    }

    //######################################
    public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
    {
      // No fixed list of values is offered, so a property grid edits the value as plain text.
      return false;
    }

    //######################################
    //######################################

	}
}
