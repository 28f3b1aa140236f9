/*
 * Holds one patterning application as a name, a gas type and a correction factor, which defaults
 * to 1.0 and is the only settable part. Equality, hashing and ordering all use the name and the
 * correction factor and ignore the gas type, so two instances that differ only in gas type count
 * as equal.
 */
using System;

namespace Rendario.Applications.SAL.Patterning
{
	internal class PatterningApplication : IPatterningApplication, IComparable, IEquatable<PatterningApplication>
	{
		private string applicationName;

		private string gasTypeName;

		private double correctionFactor;

		public string ApplicationName => applicationName;

		/// <summary>
		/// Equality and the hash code both include this value, so setting it changes the instance's
		/// identity in hashed collections.
		/// </summary>
		public double CorrectionFactor
		{
			get
			{
				return correctionFactor;
			}
			set
			{
				correctionFactor = value;
			}
		}

		public string GasType => gasTypeName;

		public PatterningApplication(string applicationName, string gasTypeName)
		{
			correctionFactor = 1.0;
			this.applicationName = applicationName;
			this.gasTypeName = gasTypeName;
		}

		public PatterningApplication(string applicationName, string gasTypeName, double correctionFactor)
			: this(applicationName, gasTypeName)
		{
			this.correctionFactor = correctionFactor;
		}

		public override bool Equals(object obj)
		{
			PatterningApplication patterningApplication = obj as PatterningApplication;
			if (null != patterningApplication)
			{
				return Equals(patterningApplication);
			}
			return false;
		}

		public bool Equals(PatterningApplication other)
		{
			return this == other;
		}

		/// <summary>
		/// The reference check first handles the case where both sides are null. Casting to object
		/// keeps the null tests from recursing into this operator. Factors must match exactly, so
		/// 0.30000000000000004 and 0.3 are unequal.
		/// </summary>
		public static bool operator ==(PatterningApplication left, PatterningApplication right)
		{
			if (object.ReferenceEquals(left, right))
			{
				return true;
			}
			if ((object)left == null || (object)right == null)
			{
				return false;
			}
			if (left.ApplicationName == right.ApplicationName)
			{
				return left.CorrectionFactor == right.CorrectionFactor;
			}
			return false;
		}

		public static bool operator !=(PatterningApplication left, PatterningApplication right)
		{
			return !(left == right);
		}

		public override int GetHashCode()
		{
			// XOR of the same two fields that == compares keeps equal instances hashing alike; a
			// null ApplicationName throws here.
			return ApplicationName.GetHashCode() ^ CorrectionFactor.GetHashCode();
		}

		/// <summary>
		/// Orders by name using culture-sensitive string comparison, then by correction factor. A
		/// null argument, or one that is not a PatterningApplication, throws InvalidCastException.
		/// </summary>
		public int CompareTo(object other)
		{
			PatterningApplication patterningApplication = other as PatterningApplication;
			if (null != patterningApplication)
			{
				if (patterningApplication.ApplicationName != ApplicationName)
				{
					return ApplicationName.CompareTo(patterningApplication.ApplicationName);
				}
				return CorrectionFactor.CompareTo(patterningApplication.CorrectionFactor);
			}
			throw new InvalidCastException("other is not a Quantity");
		}
	}
}
