/*
 * Identifies a solid solution by display name and Guid. Equality, hashing and ordering look at the
 * name first and then at the Id. The exception is a name equal to "Unclassified", which matches on
 * name alone, so Unclassified instances with different Ids are interchangeable. Instances come
 * from a SolidSolution, an ISource, a fixed well-known name or an anonymous random Id.
 */
using System;
using Rendario.Applications.NanoMineral.BasicTypes.Models;
using Nano.Utils.Common;
using Nano.Utils.Common.CommonGuidAlgorithms;

namespace Rendario.Applications.NanoMineral.BasicTypes
{
    public class SolidSolutionName:IEquatable<SolidSolutionName>, IComparable<SolidSolutionName>
    {
        public interface ISource
        {
            string NameAsString { get; }
            Guid Id { get; }
        }

        /// <summary>
        /// The Id comes from GuidUtility.CreateSolidSolutionGuid applied to the name; Unmeasured,
        /// Porosity and Background use this constructor.
        /// </summary>
        private SolidSolutionName(string name):this(name, GuidUtility.CreateSolidSolutionGuid(name))
        {
        }

        public SolidSolutionName(SolidSolution solidSolution):this(solidSolution.Name, solidSolution.Guid)
        {}

        public SolidSolutionName(ISource source):this(source.NameAsString, source.Id)
        {}

        private SolidSolutionName(string nameAsString, Guid id)
        {
            AsString = nameAsString;
            Id = id;
        }

        public override string ToString()
        {
            return string.Format("SolidSolutionName {0}", AsString);
        }

        public string AsString { get; }
        public Guid Id { get; }

        /// <summary>
        /// Each call gets a fresh random Guid, so two anonymous names share the text
        /// "SolidSolution:" yet compare unequal.
        /// </summary>
        public static SolidSolutionName CreateAnonymous()
        {
            return new SolidSolutionName("SolidSolution:", Guid.NewGuid());
        }

        public static SolidSolutionName Unclassified { get { return _unclassified; } }
        private static readonly SolidSolutionName _unclassified = new SolidSolutionName("Unclassified", Guid.Parse("{585ea343-d940-5717-8708-9b859f562b09}"));

        /// <summary>
        /// Unmeasured and Background build a new instance on every access, while Porosity and
        /// Unclassified are created once and reused.
        /// </summary>
        public static SolidSolutionName Unmeasured { get { return new SolidSolutionName("Unmeasured"); } }
        public static SolidSolutionName Porosity { get; } = new SolidSolutionName("Porosity");
        public static SolidSolutionName Background { get { return new SolidSolutionName("Background"); } }
        
        /// <summary>
        /// Null compares equal only to null.
        /// </summary>
        public static bool operator == (SolidSolutionName obj1, SolidSolutionName obj2)
        {
            if(ReferenceEquals(obj1, obj2)) return true;
            if(ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) return false;
            // Names are compared first, with ordinal string equality. The Id decides only when the
            // names match and are not "Unclassified".
            if(obj1.AsString != obj2.AsString) return false;
            if(obj1.AsString == Unclassified.AsString) return true;

            return obj1.Id == obj2.Id;
        }

        public static bool operator != (SolidSolutionName obj1, SolidSolutionName obj2)
        {
            return !(obj1 == obj2);
        }

        public bool Equals(SolidSolutionName other)
        {
            if(ReferenceEquals(other, null)) return false;
            if(AsString.Equals(other.AsString) == false) return false;
            if(AsString == Unclassified.AsString) return true;
            return Id.Equals(other.Id);
        }

        public override bool Equals(object obj)
        {
            if(ReferenceEquals(null, obj)) return false;
            if(ReferenceEquals(this, obj)) return true;
            // Requires the exact same runtime type, so an instance of a derived type never equals
            // a base instance here.
            if(obj.GetType() != GetType()) return false;
            return Equals(obj as SolidSolutionName);
        }

        public override int GetHashCode()
        {
            var hashCode = AsString.GetHashCode();
            // Leaving out the Id keeps the hash consistent with Equals, which ignores the Id for
            // Unclassified.
            if(AsString == Unclassified.AsString) return hashCode;

            unchecked
            {
                hashCode ^= Id.GetHashCode();
            }

            return hashCode;
        }

        /// <summary>
        /// Orders by name, then by Id for equal names other than Unclassified, which tie at 0.
        /// </summary>
        public int CompareTo(SolidSolutionName other)
        {
            var compare = AsString.CompareTo(other.AsString);
            if(compare != 0)
                return compare;

            if(AsString == Unclassified.AsString)
                return compare;

            return Id.CompareTo(other.Id);
        }
    }
}
