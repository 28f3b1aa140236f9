// Stand-in for the arithmetic of the outside Rendario.Common.Quantities library, shared by every quantity of one dimension.
using System;

namespace Rendario.Common.Quantities
{
    [Serializable]
    public abstract class Quantity<T> : Quantity where T : Quantity<T>, new()
    {
        protected Quantity(double value) : base(value)
        {
        }

        public static T Zero => new T();

        protected static T FromSI(double value)
        {
            var quantity = new T();
            quantity.SetValue(value);
            return quantity;
        }

        public static T operator +(Quantity<T> left, Quantity<T> right)
        {
            return FromSI(left.Value + right.Value);
        }

        public static T operator -(Quantity<T> left, Quantity<T> right)
        {
            return FromSI(left.Value - right.Value);
        }

        public static T operator -(Quantity<T> quantity)
        {
            return FromSI(-quantity.Value);
        }

        public static T operator *(Quantity<T> quantity, double factor)
        {
            return FromSI(quantity.Value * factor);
        }

        public static T operator *(double factor, Quantity<T> quantity)
        {
            return FromSI(quantity.Value * factor);
        }

        public static T operator /(Quantity<T> quantity, double divisor)
        {
            return FromSI(quantity.Value / divisor);
        }

        public static double operator /(Quantity<T> left, Quantity<T> right)
        {
            return left.Value / right.Value;
        }
    }
}
