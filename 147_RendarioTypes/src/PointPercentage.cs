/*
 * Represents a two-dimensional point whose X and Y are Percentage values, with addition,
 * subtraction, exact and tolerance comparisons, parsing from comma-separated text, and conversion
 * to and from Point<Percent>. Its setters store null as given, so ToString and GetHashCode check
 * each coordinate for null. PointPercentageConverter lets designers and property grids parse "(x,
 * y)" text and print it. It also emits constructor code through an InstanceDescriptor and expands
 * X and Y into child properties edited with PercentageConverter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using Rendario.Common.Quantities;

namespace Rendario.Types
{

  //######################################
  //######################################
  [TypeConverter(typeof(PointPercentageConverter))]
  [Serializable]
  public class PointPercentage : IEquatableWithError
  {
    /// <summary>
    /// A shared point at zero in both coordinates. It is a distinct instance and is not the same as
    /// null.
    /// </summary>
    public static readonly PointPercentage Empty = new PointPercentage();

    private Percentage mX;
    
    [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
    [System.ComponentModel.NotifyParentProperty(true)]
    [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
    public Percentage X
    {
      get
      {
        return this.mX;
      }
      set
      {
        // Stores the value exactly as given, null included; nothing here replaces null with zero.
        this.mX = value;
      }
    }

    private Percentage mY;
    
    [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
    [System.ComponentModel.NotifyParentProperty(true)]
    [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
    public Percentage Y
    {
      get
      {
        return this.mY;
      }
      set
      {
        this.mY = value;
      }
    }

    //######################################
    public PointPercentage()
    {
      X = Percentage.Zero;
      Y = Percentage.Zero;
    }

    //######################################
    internal PointPercentage(PointPercentage rhs)
    {
      // Copies the references, so the new point shares rhs's Percentage objects.
      this.mX = rhs.mX;
      this.mY = rhs.mY;
    }

    //######################################
    public PointPercentage(Percentage x, Percentage y)
    {
      X = x;
      Y = y;
    }

    //######################################
    public PointPercentage(double x, double y)
    {
      // Each double goes to the Percentage double constructor.
      X = new Percentage(x);
      Y = new Percentage(y);
    }

    //######################################
    public PointPercentage(String text)
    {
      Percentage x;
      Percentage y;

      // If the text does not split into exactly two parts, both out values are null and the point
      // is left with null coordinates.
      ParseForValues(text, out x, out y);

      X = x;
      Y = y;
    }

    //######################################
    public static Boolean ParseForValues(String text, out Percentage x, out Percentage y)
    {
      // Splits on every comma and succeeds only with exactly two parts, handing each part to the
      // Percentage string constructor. "10,20" gives "10" and "20", while "1,2,3" or text without
      // a comma returns false with both outputs null.
      String[] textSplit = text.Split(',');
      if (textSplit.Length != 2)
      {
        x = null;
        y = null;

        return false;
      }

      x = new Percentage(textSplit[0]);
      y = new Percentage(textSplit[1]);

      return true;
    }

    //######################################
    public static PointPercentage Add(PointPercentage lhs, PointPercentage rhs)
    {
      PointPercentage sum = new PointPercentage();
      // Adds coordinate by coordinate using Percentage's own + operator.
      sum.X = lhs.X + rhs.X;
      sum.Y = lhs.Y + rhs.Y;

      return sum;
    }

    //######################################
    public static Boolean Equals(PointPercentage objA, PointPercentage objB)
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
    public static PointPercentage Subtract(PointPercentage lhs, PointPercentage rhs)
    {
      PointPercentage diff = new PointPercentage();
      diff.X = lhs.X - rhs.X;
      diff.Y = lhs.Y - rhs.Y;

      return diff;
    }

    //######################################
    public override bool Equals(object obj)
    {
      PointPercentage objAsPoint = obj as PointPercentage;
      // A null argument, or one that is not a PointPercentage, is rejected before the reference
      // check.
      if (objAsPoint == null) return false;

      // If both are the same instance, return true
      Object o = this;
      if (System.Object.ReferenceEquals(o, obj)) return true;

      // Requires the exact same runtime type, so a subclass instance never matches.
      if (obj.GetType() != this.GetType()) return false;

      //compare based on internal representation
      //  X
      if (!Percentage.Equals(this.X, objAsPoint.X)) return false;
      //  Y
      if (!Percentage.Equals(this.Y, objAsPoint.Y)) return false;

      return true;
    }

    //######################################
    public override int GetHashCode()
    {
      double hash = 0.0;

      // A null coordinate adds zero. The hashes are summed in a double, so two large ints cannot
      // overflow before the double is hashed.
      hash += ((object)this.X == null) ? 0 : this.X.GetHashCode();
      hash += ((object)this.Y == null) ? 0 : this.Y.GetHashCode();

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
      // A null coordinate prints as empty, so a point with both coordinates null prints "(, )".
      // Each coordinate uses the format passed in.
      sb.Append(((object)this.X == null) ? String.Empty : this.X.ToString(format));
      sb.Append(", ");
      sb.Append(((object)this.Y == null) ? String.Empty : this.Y.ToString(format));
      sb.Append(")");

      return sb.ToString();
    }

    //###################
    public bool EqualTo(Object other, double percentError)
    {
      PointPercentage otherPoint = other as PointPercentage;
      if (otherPoint == null) return false;
      // Both coordinates use the same relative tolerance, and the points match only when each
      // coordinate does.
      Boolean xEqual = X.EqualTo(otherPoint.X, percentError);
      Boolean yEqual = Y.EqualTo(otherPoint.Y, percentError);

      return (xEqual && yEqual);
    }

    //######################################
    public bool EqualToRoundedSiginificantDigits(Object other, uint significantDigits)
    {
      PointPercentage otherPoint = other as PointPercentage;
      if (otherPoint == null) return false;
      // Both coordinates are rounded to the same number of significant digits, and both have to
      // agree.
      Boolean xEqual = X.EqualToRoundedSiginificantDigits(otherPoint.X, significantDigits);
      Boolean yEqual = Y.EqualToRoundedSiginificantDigits(otherPoint.Y, significantDigits);

      return ((xEqual) && (yEqual));
    }

    //######################################
    public static PointPercentage operator +(PointPercentage lhs, PointPercentage rhs)
    {
      return Add(lhs, rhs);
    }

    //######################################
    public static PointPercentage operator -(PointPercentage lhs, PointPercentage rhs)
    {
      return Subtract(lhs, rhs);
    }

    //######################################
    public static implicit operator Point<Percent>(PointPercentage value)
    {
      if (value == null) return Point<Percent>.Empty;

      // Builds each Percent from the coordinate's RawValue tagged as PercentType.Percent. A null
      // point maps to Point<Percent>.Empty.
      return new Point<Percent>(new Percent(value.X.RawValue, PercentType.Percent), new Percent(value.Y.RawValue, PercentType.Percent));
    }

    //######################################
    public static implicit operator PointPercentage(Point<Percent> value)
    {
      // Point<Percent>.Empty maps back to null. Otherwise each coordinate is read as a
      // PercentType.Percent value and fed to the double constructor, mirroring the conversion
      // above.
      if (value == Point<Percent>.Empty) return null;

      return new PointPercentage(value.X.GetValue(PercentType.Percent), value.Y.GetValue(PercentType.Percent));
    }
  }

  //######################################
  //######################################
  public class PointPercentageConverter : ExpandableObjectConverter
  {
    //###################

    //######################################
    //######################################
    private class PointPercentageDescriptor : SimplePropertyDescriptor
    {
      /// <summary>
      /// Describes one child coordinate of a PointPercentage, X or Y, for the property grid, and
      /// uses the descriptor's name to find the property by reflection.
      /// </summary>
      public PointPercentageDescriptor(Type elementType, string name, Attribute[] attributes)
        : base(typeof(PointPercentage), name, elementType, attributes)
      { }

      public override object GetValue(object instance)
      {
        if (instance is PointPercentage)
        {
          PointPercentage xAndY = instance as PointPercentage;

          // Returns the property whose name matches this descriptor; any other instance type
          // yields null.
          return xAndY.GetType().GetProperty(this.Name).GetValue(xAndY, null);
        }

        return null;
      }

      public override void SetValue(object instance, object value)
      {
        if (instance is PointPercentage)
        {
          PointPercentage xAndY = instance as PointPercentage;

          xAndY.GetType().GetProperty(this.Name).SetValue(xAndY, value, null);
          // Raises ValueChanged after the reflected set so that listeners see the edit.
          OnValueChanged(instance, EventArgs.Empty);
        }
      }
    }

    //######################################
    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
    {

      PropertyDescriptorCollection descriptors = TypeDescriptor.GetProperties(value, attributes);

      // Without a parent property descriptor, the value's default property descriptors are
      // returned.
      if (context.PropertyDescriptor == null) return descriptors;

      List<Attribute> lstAttribs = new List<Attribute>();
      foreach (Attribute attrib in context.PropertyDescriptor.Attributes)
      {
        // The parent's converter and display name are left out so that the children don't take
        // them over. All other attributes pass to both X and Y.
        if ((!(attrib is TypeConverterAttribute)) && (!(attrib is DisplayNameAttribute)))
        {
          lstAttribs.Add(attrib);
        }
      }

      List<Attribute> newAttribs = new List<Attribute>();
      newAttribs.AddRange(lstAttribs);
      // Each child coordinate is edited with PercentageConverter, whatever converter the parent
      // had.
      newAttribs.Add(new TypeConverterAttribute(typeof(PercentageConverter)));

      Attribute[] modifiedAttribs = newAttribs.ToArray();



      return new PropertyDescriptorCollection(new PropertyDescriptor[] { })
        {
          new PointPercentageDescriptor(typeof(Percentage), "X", modifiedAttribs),
                new PointPercentageDescriptor(typeof(Percentage), "Y", modifiedAttribs)
        };
    }

    //######################################
    public override Boolean CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
      Boolean canConvert = ((sourceType == typeof(String)) || (sourceType == typeof(Point<Percent>)));

      if (!canConvert) canConvert = base.CanConvertFrom(context, sourceType);
      return canConvert;
    }

    //######################################
    public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
    {
      if (value == null) return null;

      // A Point<Percent> goes through the implicit conversion, so Point<Percent>.Empty converts to
      // null.
      if (value is Point<Percent>) return (PointPercentage)((Point<Percent>)value);

      String strValue = value as String;

      object result = null;
      if (strValue != null)
      {
        strValue = strValue.Trim();
        if (strValue.Length > 0)
        {
          if (culture == null) culture = System.Globalization.CultureInfo.CurrentCulture;

          // The text between the first '(' and the last character is split. With a comma list
          // separator, "(10, 20)" gives "10, 20", which splits into "10" and " 20". With ';' as
          // separator the first split yields a single part, so the second split is tried.
          int parenStartIndex = strValue.IndexOf("(");
          // Splits on the first character of the culture's list separator, falling back to the
          // ", " that ToString writes.
          String[] xandY = strValue.Substring(parenStartIndex + 1, strValue.Length - parenStartIndex - 2).Split(culture.TextInfo.ListSeparator[0]);
          if (xandY.Length < 2) xandY = strValue.Substring(parenStartIndex + 1, strValue.Length - parenStartIndex - 2).Split(new String[] { ", " }, StringSplitOptions.None);

          TypeConverter pcConverter = TypeDescriptor.GetConverter(typeof(Percentage));
          Percentage x = null;
          Percentage y = null;

          // If neither split gives two parts, x and y stay null and the point keeps null
          // coordinates, because these setters do not replace null. Parts after the second are
          // ignored.
          if (xandY.Length >= 2)
          {
            x = (Percentage)pcConverter.ConvertFromString(context, culture, xandY[0]);
            y = (Percentage)pcConverter.ConvertFromString(context, culture, xandY[1]);
          }

          result = new PointPercentage(x, y);
        }
      }
      else
      {
        // Source types other than string and Point<Percent> are left to ExpandableObjectConverter.
        result = base.ConvertFrom(context, culture, value);
      }

      return result;
    }

    //######################################
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
      Boolean canConvert = ((destinationType == typeof(InstanceDescriptor)) || (destinationType == typeof(String)) || (destinationType == typeof(Point<Percent>)));
      if (!canConvert) canConvert = base.CanConvertFrom(context, destinationType);
      return canConvert;
    }

    //######################################
    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, 
                                               object value, Type destinationType)
    {
      if (value == null) return null;

      if ((destinationType == typeof(Point<Percent>)) && (value is PointPercentage))
      {
        // Conversion to Point<Percent> uses the implicit operator, keeping its null-to-Empty
        // mapping.
        return (Point<Percent>)((PointPercentage)value);
      }
      else if (value is Percentage)
      {
        // A bare Percentage is turned into text by the Percentage type's converter, whatever
        // destination was requested.
        return TypeDescriptor.GetConverter(typeof(Percentage)).ConvertToString(context, culture, value);
      }

      object result = null;
      PointPercentage xandYValue = (PointPercentage)value;
      if (destinationType == typeof(string))
      {
        if (xandYValue == null) return "( , )";

        // Uses the parameterless ToString, so no format or unit from the context is applied.
        result = xandYValue.ToString();
      }
      else if (destinationType == typeof(InstanceDescriptor))
      {
        InstanceDescriptor descriptor = null;
        // Designer code re-creates the point through the (Percentage, Percentage) constructor; if
        // that constructor is not found, the descriptor returned is null.
        ConstructorInfo ci = typeof(PointPercentage).GetConstructor(new Type[] { typeof(Percentage), typeof(Percentage) });
        PointPercentage xandY = (PointPercentage)value;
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

    //###################
    public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
    {
      // No drop-down of standard values is offered.
      return false;
    }
    //######################################

  }

}
