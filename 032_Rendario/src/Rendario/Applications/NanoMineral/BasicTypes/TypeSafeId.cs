/*
 * Wraps a GUID as an identity tied to the type argument T, so ids for different types can't be
 * mixed. Instances come only from an IIdSource, which is nested separately for each T, or from
 * CreateAnonymous with a fresh GUID. Equality and hashing use the GUID alone.
 */
using System;

namespace Rendario.Applications.NanoMineral.BasicTypes
{
    /// <summary>
    ///     Type Safe Unique Identifier
    /// </summary>
    public sealed class TypeSafeId<T>
    {
        private readonly Guid _guid;

        public TypeSafeId(IIdSource idSource) : this(idSource.Guid)
        {
        }

        private TypeSafeId(Guid guid)
        {
            _guid = guid;
        }

        public Guid AsGuid => _guid;

        /// <summary>
        /// A generic type's Name leaves out T, giving "TypeSafeId`1-&lt;guid&gt;", so this string
        /// does not tell ids of different T apart.
        /// </summary>
        public string AsUniqueString => $"{GetType().Name}-{_guid}";

        public override string ToString()
        {
            return AsUniqueString;
        }

        public static TypeSafeId<T> CreateAnonymous()
        {
            return new TypeSafeId<T>(Guid.NewGuid());
        }

        public static bool operator ==(TypeSafeId<T> left, TypeSafeId<T> right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(TypeSafeId<T> left, TypeSafeId<T> right)
        {
            return !Equals(left, right);
        }

        private static bool EqualsInternal(TypeSafeId<T> left, TypeSafeId<T> right)
        {
            return left.AsGuid == right.AsGuid;
        }

        public bool Equals(TypeSafeId<T> right)
        {
            return !ReferenceEquals(right, null) && (ReferenceEquals(this, right) || EqualsInternal(this, right));
        }

        public override bool Equals(object right)
        {
            // The exact-type check makes ids for different T unequal even when they share a GUID.
            return right != null && (ReferenceEquals(this, right) || GetType() == right.GetType() && EqualsInternal(this, (TypeSafeId<T>)right));
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // With h as the GUID's hash, this is (h * 397) ^ h, wrapping on overflow.
                return AsGuid.GetHashCode() * 397 ^ AsGuid.GetHashCode();
            }
        }

        public interface IIdSource
        {
            Guid Guid { get; }
        }
    }
}
