/*
 * Wraps a GUID as the identity of a property descriptor, taken from any IIdSource or made fresh by
 * CreateAnonymous. Equality and hashing both come from AsUniqueString, which is the class name
 * plus the GUID, so instances with the same GUID are equal and hash alike. Unclassified is one
 * anonymous instance created per process.
 */
using System;

namespace Rendario.Applications.NanoMineral.BasicTypes
{
    /// <summary>
    ///     Unique Identifier for IPropertyDescriptors
    /// </summary>
    public sealed class PropertyDescriptorId
    {
        private readonly Guid _guid;

        public PropertyDescriptorId(IIdSource idSource) : this(idSource.Guid)
        {
        }

        internal PropertyDescriptorId(Guid guid)
        {
            _guid = guid;
        }

        public Guid AsGuid => _guid;

        public string AsUniqueString => $"{GetType().Name}-{_guid}";

        public override string ToString()
        {
            return AsUniqueString;
        }

        public static PropertyDescriptorId Unclassified => UnclassifiedInstance;

        public static PropertyDescriptorId CreateAnonymous()
        {
            return new PropertyDescriptorId(Guid.NewGuid());
        }

        private static readonly PropertyDescriptorId UnclassifiedInstance = CreateAnonymous();

        public static bool operator ==(PropertyDescriptorId left, PropertyDescriptorId right)
        {
            // object.Equals treats two nulls as equal and one null as unequal, then defers to the
            // Equals(object) override.
            return Equals(left, right);
        }

        public static bool operator !=(PropertyDescriptorId left, PropertyDescriptorId right)
        {
            return !Equals(left, right);
        }

        private static bool EqualsInternal(PropertyDescriptorId left, PropertyDescriptorId right)
        {
            return left.AsUniqueString == right.AsUniqueString;
        }

        public bool Equals(PropertyDescriptorId right)
        {
            return !ReferenceEquals(right, null) && (ReferenceEquals(this, right) || EqualsInternal(this, right));
        }

        public override bool Equals(object right)
        {
            // The exact-type check keeps other objects that share the GUID from comparing equal.
            return right != null && (ReferenceEquals(this, right) || GetType() == right.GetType() && EqualsInternal(this, (PropertyDescriptorId)right));
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // With h as the string's hash, this is (h * 397) ^ h, wrapping on overflow because
                // of unchecked.
                return AsUniqueString.GetHashCode() * 397 ^ AsUniqueString.GetHashCode();
            }
        }

        public interface IIdSource
        {
            Guid Guid { get; }
        }
    }
}
