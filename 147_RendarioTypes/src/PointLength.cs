/*
 * Represents a two-dimensional point whose X and Y are Length quantities, with addition,
 * subtraction, tolerance comparisons and conversions to Point<Length> and System.Windows.Point.
 * The same value can travel through binary serialization (GetObjectData paired with the
 * SerializationInfo constructor), through XML as X and Y attributes in meters, and through the
 * component model by way of PointLengthConverter. The converter parses and prints the "(x, y)"
 * text that ToString writes. In a property grid it also exposes X and Y as child properties edited
 * with the Length converter. The public setters replace null with Length.Zero, so points built
 * through them hold two Length objects.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Permissions;
using System.Xml;
using System.Xml.Serialization;
using System.Drawing;
using System.Xml.Schema;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Windows; //for Point class
using System.Runtime.Serialization;

using Rendario.Common.Quantities;
using QuantityLength = Rendario.Common.Quantities.Length;

namespace Rendario.Types
{


  //######################################
  //######################################

  [Serializable]
  [TypeConverter(typeof(PointLengthConverter))]
  public class PointLength : IXmlSerializable, ISerializable, IEquatableWithError
  {

    /// <summary>
    /// A shared zero point. It is a distinct instance, not null, and the Point&lt;Length&gt;
    /// conversions map Point&lt;Length&gt;.Empty to null rather than to this field.
    /// </summary>
    public static readonly PointLength Empty = new PointLength();
    
    private Length mX = null;

    [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
    [System.ComponentModel.NotifyParentProperty(true)]
    [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
    public Length X
    {
      get
      {
        return mX;
      }
      set
      {
            // A null assignment stores Length.Zero, so X can be read without a null check once it
            // has been set.
            mX = value??Length.Zero;
      }
    }

    private Length mY = null;

    [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
    [System.ComponentModel.NotifyParentProperty(true)]
    [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
    public Length Y
    {
      get
      {
        return mY;
      }
      set
      {
       mY = value??Length.Zero;
      }
    }

    //######################################
    public PointLength()
    {
      // Going through the setters makes the default point (0, 0).
      X = Length.Zero;
      Y = Length.Zero; 
    }

    //######################################
    internal PointLength(PointLength rhs)
    {
      // Copies the field references directly, so the new point shares the same Length objects as
      // rhs.
      this.mX = rhs.mX;
      this.mY = rhs.mY;
    }

    //######################################
    public PointLength(Length x, Length y)
    {
      X = x;
      Y = y;
    }

    //######################################
    public PointLength(double x, double y, LinearUnit linearUnit)
    {
      // Both coordinates are built in the single unit given.
      X = new Length(x, linearUnit);
      Y = new Length(y, linearUnit);
    }

    //######################################
    public PointLength(SerializationInfo info, StreamingContext context)
    {
      // Reads the entries that GetObjectData writes under the keys X and Y; the key names in both
      // methods have to match.
      X = (Length)info.GetValue("X", typeof(Length));
      Y = (Length)info.GetValue("Y", typeof(Length));

    }

    //######################################
    [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("X", this.X, typeof(Length));
      info.AddValue("Y", this.Y, typeof(Length));
    }

    //###################
    public bool EqualTo(Object other, double percentError)
    {
      PointLength otherPoint = other as PointLength;
      if (otherPoint == null) return false;
      // Both coordinates are compared with the same relative tolerance, and the points match only
      // when each coordinate does.
      Boolean xEqual = X.EqualTo(otherPoint.X, percentError);
      Boolean yEqual = Y.EqualTo(otherPoint.Y, percentError);

      return (xEqual && yEqual);
    }

    //######################################
    public bool EqualToRoundedSiginificantDigits(Object other, uint significantDigits)
    {
      PointLength otherPoint = other as PointLength;
      if (otherPoint == null) return false;
      // Both coordinates are rounded to the same number of significant digits, and the points
      // match only when both agree.
      Boolean xEqual = X.EqualToRoundedSiginificantDigits(otherPoint.X, significantDigits);
      Boolean yEqual = Y.EqualToRoundedSiginificantDigits(otherPoint.Y, significantDigits);

      return ((xEqual) && (yEqual));
    }

    #region IXmlSerializable Members

    //######################################
    // (Not Used) Returns the schema of the class
    public XmlSchema GetSchema()
    {
      return null;
    }

    //######################################
    // Restore the state of the class from the passed
    // XmlReader
    public void ReadXml(XmlReader reader)
    {
      string xValue = reader.GetAttribute("X");
      if (!string.IsNullOrEmpty(xValue))
      {
        // A missing or empty attribute leaves the coordinate unchanged, so an instance made by the
        // parameterless constructor keeps zero there. XmlConvert parses with invariant formatting,
        // and the number is taken as meters to match WriteXml.
        X = new Length(XmlConvert.ToDouble(xValue), LinearUnit.Meters);
      }

      string yValue = reader.GetAttribute("Y");
      if (!string.IsNullOrEmpty(yValue))
      {
        Y = new Length(XmlConvert.ToDouble(yValue), LinearUnit.Meters);
      }
      
      // Advances the reader past the current node so that reading continues with the next one.
      reader.Read();
    }

    //######################################
    //  Save the state of the class to the XML
    //    writer
    public void WriteXml(XmlWriter writer)
    {
      writer.WriteStartAttribute("X");

      // Each coordinate is converted to meters before writing, so a Length of 2.5 meters is
      // written as X="2.5" whatever unit it was created in.
      writer.WriteValue(this.X.GetValue(LinearUnit.Meters));

      writer.WriteEndAttribute();

      writer.WriteStartAttribute("Y");

      writer.WriteValue(this.Y.GetValue(LinearUnit.Meters));

      writer.WriteEndAttribute();
    }
    #endregion

    //######################################
    public static PointLength Add(PointLength lhs, PointLength rhs)
    {
      PointLength sum = new PointLength();
      sum.X = lhs.X + rhs.X;
      sum.Y = lhs.Y + rhs.Y;

      return sum;
    }

    //######################################
    public static PointLength Add(PointLength lhs, Point<QuantityLength> rhs)
    {
      PointLength sum = new PointLength();
            // Adds the RawValue of each coordinate to the Quantity value of the other point and
            // labels the result in meters. No unit conversion is done between the two numbers
            // here.
            sum.X = new Length(lhs.X.RawValue + ((Rendario.Common.Quantities.Quantity)rhs.X).Value, LinearUnit.Meters);
            sum.Y = new Length(lhs.Y.RawValue + ((Rendario.Common.Quantities.Quantity)rhs.Y).Value, LinearUnit.Meters);

      return sum;
    }

    //######################################
    public static Boolean Equals(PointLength objA, PointLength objB)
    {
      // Null-safe comparison: two nulls are equal, exactly one null is unequal, and otherwise the
      // instance Equals decides.
      Boolean isAnull = (objA == null);
      Boolean isBnull = (objB == null);

      if (isAnull != isBnull) return false;
      if (!isAnull)
      {
        if (!objA.Equals(objB)) return false;
      }

      return true;
    }

    //######################################
    public static PointLength Subtract(PointLength lhs, PointLength rhs)
    {
      PointLength diff = new PointLength();
      diff.X = lhs.X - rhs.X;
      diff.Y = lhs.Y - rhs.Y;

      return diff;
    }

    //######################################
    public static PointLength Subtract(PointLength lhs, Point<QuantityLength> rhs)
    {
      PointLength diff = new PointLength();
            // Uses the explicit double conversion of each coordinate, unlike the Quantity value
            // that Add reads, and again labels the result in meters.
            diff.X = new Length(lhs.X.RawValue - (double)rhs.X, LinearUnit.Meters);
            diff.Y = new Length(lhs.Y.RawValue - (double)rhs.Y, LinearUnit.Meters);

      return diff;
    }

    //######################################
    public override bool Equals(object obj)
    {
      if (obj == null) return false;

      // If both are the same instance, return true
      Object o = this;
      // A reference match returns early, before the type check and the coordinate comparisons.
      if (System.Object.ReferenceEquals(o, obj)) return true;

      // Requires the exact same runtime type, so a subclass instance never equals a PointLength.
      if (obj.GetType() != this.GetType()) return false;

      //compare based on internal representation
      if (!Length.Equals(this.X, ((PointLength)obj).X)) return false;
      if (!Length.Equals(this.Y, ((PointLength)obj).Y)) return false;
      
      return true;
    }

    //######################################
    public override int GetHashCode()
    {
      // The two coordinate hashes are summed in a double, so adding two large ints cannot
      // overflow, and that double is then hashed. Swapping X and Y gives the same hash, which is
      // allowed because only equal points need equal hashes.
      double hash = 0.0;

      hash += this.X.GetHashCode();
      hash += this.Y.GetHashCode();

      return hash.GetHashCode();
    }

    //######################################
    public override string ToString()
    {
      return ToString(null, null);
    }

    //######################################
    public string ToString(string format)
    {
      return ToString(format, null);
    }

    //######################################
    public string ToString(LinearUnit linearUnit)
    {
      return ToString(null, linearUnit);
    }

    //######################################
    public string ToString(string format, LinearUnit linearUnit)
    {
      StringBuilder sb = new StringBuilder();
      sb.Append("(");
      // Both coordinates use the same format and unit, and the ", " written between them is the
      // separator PointLengthConverter splits on.
      sb.Append(this.X.ToString(format, linearUnit));
      sb.Append(", ");
      sb.Append(this.Y.ToString(format, linearUnit));
      sb.Append(")");

      return sb.ToString();
    }

    //######################################
    public static PointLength operator +(PointLength lhs, PointLength rhs)
    {
      return Add(lhs, rhs);
    }

    //######################################
    public static PointLength operator +(PointLength lhs, Point<QuantityLength> rhs)
    {
      return Add(lhs, rhs);
    }

    //######################################
    public static PointLength operator +(Point<QuantityLength> rhs, PointLength lhs)
    {
      // The Point<Length> is passed as the right operand of Add whichever side it is written on,
      // so this addition commutes.
      return Add(lhs, rhs);
    }

    //######################################
    public static PointLength operator +(PointLength lhs, SizeLength rhs)
    {
      // The SizeLength is cast to PointLength and then added coordinate by coordinate.
      return Add(lhs, (PointLength)rhs);
    }

    //######################################
    public static PointLength operator -(PointLength lhs, PointLength rhs)
    {
      return Subtract(lhs, rhs);
    }

    //######################################
    public static PointLength operator -(PointLength lhs, Point<QuantityLength> rhs)
    {
      return Subtract(lhs, rhs);
    }

    //######################################
    public static PointLength operator -(Point<QuantityLength> rhs, PointLength lhs)
    {
      // The parameter named rhs is the left operand here. Subtract(lhs, rhs) gives the PointLength
      // minus the Point<Length>, and subtracting that from a zero point negates it. For example,
      // (5, 5) - (2, 1) becomes 0 - ((2, 1) - (5, 5)) = (3, 4).
      return Subtract(new PointLength(), Subtract(lhs, rhs));
    }

    //######################################
    public static PointLength operator -(PointLength lhs, SizeLength rhs)
    {
      return Subtract(lhs, (PointLength)rhs);
    }

    //######################################
    public static implicit operator Point<QuantityLength>(PointLength value)
    {
      // A null point maps to Point<Length>.Empty, and the reverse conversion maps Empty back to
      // null, so null survives a round trip.
      if (value == null) return Point<QuantityLength>.Empty;

            return new Point<QuantityLength>((QuantityLength)value.X, (QuantityLength)value.Y);
    }

    //######################################
    public static implicit operator PointLength(Point<QuantityLength> value)
    {
      if (value == Point<QuantityLength>.Empty) return null;

            return new PointLength((Length)value.X, (Length)value.Y);
    }

    //######################################
    public static implicit operator System.Windows.Point(PointLength value)
    {
      if (value == null) return new System.Windows.Point();

      // Coordinates are taken in meters, and a null point becomes the origin (0, 0).
      return new System.Windows.Point(value.X.GetValue(LinearUnit.Meters), value.Y.GetValue(LinearUnit.Meters));
    }

    //######################################
    public static implicit operator PointLength(System.Windows.Point value)
    {
      // The Windows point's doubles are read as meters, matching the conversion above.
      return new PointLength(value.X, value.Y, LinearUnit.Meters);
    }
  }

  //######################################
  //######################################
  internal class PointLengthConverter : ExpandableObjectConverter
  {
    /// <summary>
    /// Describes one child coordinate of a PointLength, X or Y, for the property grid. It reads and
    /// writes the property whose name matches the descriptor, using reflection.
    /// </summary>
    private class LengthPropertyDescriptor : SimplePropertyDescriptor
    {
      public LengthPropertyDescriptor(Type elementType, string name, Attribute[] attributes)
        : base(typeof(PointLength), name, elementType, attributes)
      { }

      public override object GetValue(object instance)
      {
        if (instance is PointLength)
        {
          PointLength xAndY = instance as PointLength;

          return xAndY.GetType().GetProperty(this.Name).GetValue(xAndY, null);
        }
        else if (instance is Length)
        {
          // When the instance is already a Length, that instance itself is returned as the value.
          return instance as Length;
        }

        return null;
      }

      public override void SetValue(object instance, object value)
      {
        if (instance is PointLength)
        {
          PointLength xAndY = instance as PointLength;

          xAndY.GetType().GetProperty(this.Name).SetValue(xAndY, value, null);
          // Raises ValueChanged after the reflected set so that listeners, such as the property
          // grid, see the edit.
          OnValueChanged(instance, EventArgs.Empty);
        }
      }

    }

    //######################################
    public override Boolean CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
      Boolean canConvert = ((sourceType == typeof(String)) || (sourceType == typeof(Point<QuantityLength>)));
      if (!canConvert)
        canConvert = base.CanConvertFrom(context, sourceType);

      return canConvert;
    }

    //######################################
    public override Boolean CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
    {
      Boolean canConvert = ((destinationType == typeof(InstanceDescriptor)) || (destinationType == typeof(String)) || (destinationType == typeof(Point<QuantityLength>)));
      if (!canConvert) canConvert = base.CanConvertFrom(context, destinationType);
      return canConvert;
    }

    //######################################
    public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
    {
      if (value == null) return null;

      // A Point<Length> goes through the implicit conversion, so Point<Length>.Empty comes back as
      // null.
      if (value is Point<QuantityLength>) return (PointLength)((Point<QuantityLength>)value);
      
      String strValue = value as String;

      object result = null;
      if (strValue != null)
      {
        strValue = strValue.Trim();
        if (strValue.Length > 0)
        {
          if (culture == null)
          {
            culture = System.Globalization.CultureInfo.CurrentCulture;
          }
          // Everything between the first '(' and the last character is kept, so "(1, 2)" gives "1,
          // 2", which splits into "1" and "2". Without a '(' the index is -1, so the text is used
          // from its start, minus its last character.
          int parenStartIndex = strValue.IndexOf("(");
          // Splits on ", ", which ToString always writes, and on the culture's list separator.
          String[] xandY = strValue.Substring(parenStartIndex + 1, strValue.Length - parenStartIndex - 2).Split(new String[] { ", ", culture.TextInfo.ListSeparator }, StringSplitOptions.None);

          TypeConverter lengthConverter = TypeDescriptor.GetConverter(typeof(Length));
          Length x = null;
          Length y = null;
          // Fewer than two parts leave x and y null, and the setters turn them into Length.Zero,
          // so such text parses as (0, 0). Parts after the second are ignored.
          if (xandY.Length >= 2)
          {
            x = (Length)lengthConverter.ConvertFromString(context, culture, xandY[0]);
            y = (Length)lengthConverter.ConvertFromString(context, culture, xandY[1]);
          }
          result = new PointLength(x, y);
        }
      }
      else
      {
        // Source types other than string and Point<Length> are left to ExpandableObjectConverter.
        result = base.ConvertFrom(context, culture, value);
      }

      return result;
    }

    //######################################
    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, 
                                               object value, System.Type destinationType)
    {
      if (value == null) return null;

      if ((destinationType == typeof(Point<QuantityLength>)) && (value is PointLength))
      {
        // Conversion to Point<Length> uses the implicit operator, keeping its null-to-Empty
        // mapping.
        return (Point<QuantityLength>)((PointLength)value);
      }
      else if (value is Length)
      {
        // A bare Length value is turned into text by the Length converter, whatever destination
        // was requested.
        return TypeDescriptor.GetConverter(typeof(Length)).ConvertToString(context, culture, value);
      }

      object result = null;
      PointLength xandYValue = (PointLength)value;
      if (destinationType == typeof(string))
      {
        if (xandYValue == null) return "( , )";

        // Uses the unit from a LengthDisplayUnitAttribute found through the context. With none,
        // the unit stays null and is passed to ToString as null.
        LengthDisplayUnitAttribute displayUnit = DisplayUnitAttribute.GetDisplayUnit(context) as LengthDisplayUnitAttribute;
        LinearUnit unit = (displayUnit != null) ? displayUnit.DisplayUnit as LinearUnit : null;
        result = xandYValue.ToString(unit);
      }
      else if (destinationType == typeof(InstanceDescriptor))
      {
        InstanceDescriptor descriptor = null;
        // Designer code re-creates the point through the (Length, Length) constructor; if that
        // constructor is not found, the descriptor returned is null.
        System.Reflection.ConstructorInfo ci = typeof(PointLength).GetConstructor(new Type[] { typeof(Length), typeof(Length) });
        PointLength xandY = (PointLength)value;
        if (ci != null)
        {
          descriptor = new InstanceDescriptor(ci, new Object[] { xandY.X, xandY.Y });
        }
        return descriptor;
      }
      else
      {
        result = base.ConvertTo(context, culture, value, destinationType);
      }

      return result;
    }

    //######################################
    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
    {
      PropertyDescriptorCollection descriptors = TypeDescriptor.GetProperties(value, attributes);

      // Without a parent property descriptor, the value's default property descriptors are
      // returned unchanged.
      if (context.PropertyDescriptor == null) return descriptors;

      PropertyDescriptorCollection newDescriptors = new PropertyDescriptorCollection(new PropertyDescriptor[] { });

      List<Attribute> lstAttribs = new List<Attribute>();
      foreach (Attribute attrib in context.PropertyDescriptor.Attributes)
      {
        // The parent's converter and display name are dropped so that the children don't take them
        // over. Every other attribute is passed down to both X and Y.
        if ((!(attrib is TypeConverterAttribute)) && (!(attrib is DisplayNameAttribute)))
        {
          lstAttribs.Add(attrib);
        }
      }

      List<Attribute> newAttribs = new List<Attribute>();
      newAttribs.AddRange(lstAttribs);
      // Each child is edited with the Length type's converter, whatever converter the parent had.
      newAttribs.Add(new TypeConverterAttribute(TypeDescriptor.GetConverter(typeof(Length)).GetType()));

      Attribute[] modifiedAttribs = newAttribs.ToArray();

      newDescriptors.Add(new LengthPropertyDescriptor(typeof(Length), "X", modifiedAttribs));
      newDescriptors.Add(new LengthPropertyDescriptor(typeof(Length), "Y", modifiedAttribs));

      return newDescriptors;
    }

    //######################################
    public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
    {
      // No drop-down of standard values is offered, so the grid edits the point as text or by
      // expanding it.
      return false;
    }
    //######################################
  }

}
