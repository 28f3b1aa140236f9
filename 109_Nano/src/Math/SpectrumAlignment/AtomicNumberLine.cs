using System;
using System.Collections.Generic;
using Nano.Utils.Common.QSUtils;


namespace Nano.Math.SpectrumAlignment
{
    /// <summary>
    /// IE "Si K-L3" or"Fe Ka"
    /// </summary>
    public sealed class AtomicNumberLine : System.Collections.Generic.IEqualityComparer<AtomicNumberLine>, System.IEquatable<AtomicNumberLine>
    {
        /// <summary>
        /// Atomic Number (Z)
        /// </summary>
        public int AtomicNumber { get; }

        /// <summary>
        /// X-Ray Energy Line
        /// </summary>
        public QSElement.XrayEnergy.ElementLine XrayEmissionLine { get; }

        /// <summary>
        /// Holds a (Z, line) pair, with equality defined over both parts so that it can serve as a
        /// dictionary key or be used in distinct lookups.
        /// </summary>
        public AtomicNumberLine(int atomicNumber, QSElement.XrayEnergy.ElementLine xrayEmissionLine)
        {
            this.AtomicNumber = atomicNumber;
            this.XrayEmissionLine = xrayEmissionLine;
        }

        public override string ToString()
        {
            // The symbol lookup runs each time this is called, so an atomic number with no entry
            // in the periodic table surfaces here rather than at construction.
            return $"{QSPeriodicTable.GetElement(this.AtomicNumber).Symbol} : {this.XrayEmissionLine}";
        }

        #region Override default Equals() and GetHashCode() - See https://msdn.microsoft.com/library/ms131190.aspx

        public override int GetHashCode()
        {
           // XOR of the two hashes means equal pairs always hash alike; unequal pairs that collide
           // are still told apart by Equals.
           return this.AtomicNumber.GetHashCode() ^ this.XrayEmissionLine.GetHashCode();
        }

        /// <inheritdoc />
        /// <summary>
        /// Gets whether the specified <see cref="T:System.Object" /> is equal to the current <see cref="T:Nano.Math.SpectrumAlignment.AtomicNumberLine" />.
        /// </summary>
        public bool Equals(AtomicNumberLine other)
        {
            // Checked before null, so comparing an instance with itself skips the field
            // comparison.
            if (ReferenceEquals(this, other))
                return true;

            // This goes through the overloaded ==, which returns false as soon as one side is
            // null, so it cannot recurse back into this method.
            if (other == null)
                return false;

            return (this.AtomicNumber == other.AtomicNumber && this.XrayEmissionLine == other.XrayEmissionLine);
        }

        /// <inheritdoc />
        /// <summary>
        /// Gets whether the specified <see cref="T:System.Object" /> is equal to the current <see cref="T:Nano.Math.SpectrumAlignment.AtomicNumberLine" />
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            // An exact type match is required; because the class is sealed, this only rejects
            // objects of other types.
            if (obj.GetType() != this.GetType())
                return false;

            return Equals((AtomicNumberLine)obj);
        }

        #endregion

        #region Implement IEqualityComparer<AtomicNumberLine>, IEquatable<AtomicNumberLine> 

        /// <summary>
        /// Comparer form of equality. Two nulls are equal, and a null x never equals a non-null y.
        /// </summary>
        public bool Equals(AtomicNumberLine x, AtomicNumberLine y)
        {
            if (ReferenceEquals(x, y))
                return true;

            if (x == null)
                return false;

            // This returns false whenever y is the comparer instance itself, even when x holds the
            // same values.
            if (ReferenceEquals(this, y))
                return false;

            return x.Equals(y);
        }

        /// <summary>
        /// Null maps to 0 so that hashed collections can hold a null key under this comparer.
        /// </summary>
        public int GetHashCode(AtomicNumberLine obj)
        {
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return obj.GetHashCode();
            }
        }

        #endregion

        #region operators

        /// <summary>
        /// Gets whether the two specified <see cref="T:Nano.Math.SpectrumAlignment.AtomicNumberLine" /> objects are equal.
        /// </summary>
        public static bool operator ==(AtomicNumberLine obj1, AtomicNumberLine obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            // The cast to object forces a reference comparison, which stops this operator from
            // calling itself.
            if (obj1 == (object)null)
                return false;

            if (obj2 == (object)null)
                return false;

            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Gets whether the two specified <see cref="T:Nano.Math.SpectrumAlignment.AtomicNumberLine" /> objects are unequal.
        /// </summary>
        public static bool operator !=(AtomicNumberLine obj1, AtomicNumberLine obj2)
        {
            return !(obj1 == obj2);
        }

        #endregion

    }

}
