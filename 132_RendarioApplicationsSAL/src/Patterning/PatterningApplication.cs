/*
 * Holds one patterning application as a value: a name, a gas type and a correction factor that
 * stays at 1 unless the three-argument constructor or the setter changes it. Equality, hashing and
 * ordering use only the name and the correction factor, so two instances that differ only in gas
 * type compare equal. Because the correction factor is settable, changing it on an instance
 * already stored in a hashed set or dictionary changes its hash code.
 */
using System;


namespace Rendario.Applications.SAL.Patterning
{
    internal class PatterningApplication : IPatterningApplication, IComparable, IEquatable<PatterningApplication>
    {
        public PatterningApplication(string applicationName, string gasTypeName)
        {
            this.applicationName = applicationName;
            this.gasTypeName = gasTypeName;
        }

        public PatterningApplication(string applicationName, string gasTypeName, double correctionFactor) : this(applicationName, gasTypeName)
        {
            this.correctionFactor = correctionFactor;
        }

        public string ApplicationName
        {
            get
            {
                return applicationName;
            }
        }

        public double CorrectionFactor
        {
            get
            {
                return this.correctionFactor;
            }
            set
            {
                this.correctionFactor = value;
            }
        }

        public string GasType
        {
            get { return this.gasTypeName; }
        }

        public override bool Equals(object obj)
        {
            PatterningApplication other = obj as PatterningApplication;
            // A null argument, or one of another type, makes the cast yield null, so the result is
            // false without calling the typed overload.
            return other != null && Equals(other);
        }

        public bool Equals(PatterningApplication other)
        {
            // Delegates to the == operator, so the null and field rules there apply.
            return this == other;
        }

        public static bool operator ==(PatterningApplication left, PatterningApplication right)
        {
            // Check if pointers to objects are identical
            if (object.ReferenceEquals(left, right))
            {
                return true;
            }

            // Check if either is null
            // If both are null the above check returned true
            if (((object)left == null) && ((object)right != null) ||
                ((object)left != null) && ((object)right == null))
            {
                return false;
            }

            // Both sides are non-null here. Correction factors use exact double equality, so 0.1 +
            // 0.2 and 0.3 count as different.
            return (left.ApplicationName == right.ApplicationName && left.CorrectionFactor == right.CorrectionFactor);
        }

        public static bool operator !=(PatterningApplication left, PatterningApplication right)
        {
            return (left == right) == false;
        }

        public override int GetHashCode()
        {
            // Combines the same two fields that == compares, so equal instances always get equal
            // hash codes.
            return ApplicationName.GetHashCode() ^ CorrectionFactor.GetHashCode();
        }

        public int CompareTo(object other)
        {
            PatterningApplication otherQ = other as PatterningApplication;
            if (otherQ != null)
            {
                // Compare ApplicationName first, then the CorrectionFactor
                if (otherQ.ApplicationName != ApplicationName)
                {
                    // string.CompareTo is culture-sensitive, so the order of names follows the
                    // current culture.
                    return this.ApplicationName.CompareTo(otherQ.ApplicationName);
                }
                else
                {
                    return this.CorrectionFactor.CompareTo(otherQ.CorrectionFactor);
                }
            }
            // A null argument also ends up here, because the as cast yields null for it.
            throw new InvalidCastException("other is not a Quantity");
        }

        private string applicationName;
        private string gasTypeName;
        private double correctionFactor = 1;
    }
}
