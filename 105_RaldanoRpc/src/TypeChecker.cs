using System;
using Raldano.Exceptions.Infrastructure;

namespace Raldano.Rpc
{
    /// <summary>
    /// This object is only used from the generated code.
    /// </summary>
    public static class TypeChecker
    {
        /// <summary>
        /// Checks the given generic value, whether it contains a value of the expected type.
        /// </summary>
        /// <param name="genericValue">The value to be checked.</param>
        /// <param name="expectedTypeKind">The expected type kind the generic value type should have.</param>
        /// <exception cref="ArgumentException">The given type kind is a structure or an enumeration.</exception>
        /// <exception cref="InfrastructureException">The value was a null value.</exception>
        /// <exception cref="InfrastructureException">Types do not match.</exception>
        public static void Check(GenericValue genericValue, TypeKind expectedTypeKind)
        {
            // Same check with null values rejected.
            Check(genericValue, expectedTypeKind, false);
        }
        
        /// <summary>
        /// Checks the given generic value, whether it contains a value of the expected type.
        /// </summary>
        /// <param name="genericValue">The value to be checked.</param>
        /// <param name="expectedTypeKind">The expected type kind the generic value type should have.</param>
        /// <param name="isNullValueAllowed">Defines whether nullable values are allowed or not.</param>
        /// <exception cref="ArgumentException">The given type kind is a structure or an enumeration.</exception>
        /// <exception cref="InfrastructureException">The value was a null value, but nullable values are not expected.</exception>
        /// <exception cref="InfrastructureException">Types do not match.</exception>
        public static void Check(GenericValue genericValue, TypeKind expectedTypeKind, bool isNullValueAllowed)
        {
            // A structure or enumeration is identified by its name as well as its kind, so a
            // kind-only check would accept any of them. Callers must use the overloads that take a
            // name.
            if (expectedTypeKind == TypeKind.Structure ||
                expectedTypeKind == TypeKind.Enumeration)
            {
                throw new ArgumentException("Cannot check type of a structure or an enumeration based " +
                    "on type kind only.");
            }
            
            // Null is tested before the kind. A null-flagged value that passes here must still
            // carry the expected kind, and its Type must be non-null because Kind is read next.
            if (genericValue.IsNull && !isNullValueAllowed)
            {
                throw new InfrastructureException($"Cannot use null value for non-nullable " +
                                                  $"type of '{expectedTypeKind}'.");
            }
            
            var actualTypeKind = genericValue.Type.Kind;
            if (actualTypeKind != expectedTypeKind)
            {
                throw new InfrastructureException($"Type mismatch. Expected " +
                                                  $"'{expectedTypeKind}', but " +
                                                  $"'{actualTypeKind}' was provided.");
            }
        }
        
        /// <summary>
        /// Checks the given generic value, whether it contains a value of the expected type.
        /// </summary>
        /// <param name="genericValue">The value to be checked.</param>
        /// <param name="expectedTypeKind">The expected type kind of the generic value.</param>
        /// <param name="expectedTypeName">The expected type name of the generic value.</param>
        /// <exception cref="ArgumentException">The given type kind is an enumeration.</exception>
        /// <exception cref="InfrastructureException">The value was a null value.</exception>
        /// <exception cref="InfrastructureException">Types do not match.</exception>
        public static void Check(GenericValue genericValue, TypeKind expectedTypeKind, string expectedTypeName)
        {
            // Same check with null values rejected.
            Check(genericValue, expectedTypeKind, expectedTypeName, false);
        }
        
        /// <summary>
        /// Checks the given generic value, whether it contains a value of the expected type.
        /// </summary>
        /// <param name="genericValue">The value to be checked.</param>
        /// <param name="expectedTypeKind">The expected type kind of the generic value.</param>
        /// <param name="expectedTypeName">The expected type name of the generic value.</param>
        /// <param name="isNullValueAllowed">Defines whether nullable values are allowed or not.</param>
        /// <exception cref="ArgumentException">The given type kind is an enumeration.</exception>
        /// <exception cref="InfrastructureException">The value was a null value, but nullable values are not allowed.</exception>
        /// <exception cref="InfrastructureException">Types do not match.</exception>
        public static void Check(GenericValue genericValue, TypeKind expectedTypeKind, string expectedTypeName, 
            bool isNullValueAllowed)
        {
            // Structures are accepted here. Enumerations are rejected because their underlying
            // kind would go unchecked.
            if (expectedTypeKind == TypeKind.Enumeration)
            {
                throw new ArgumentException("Cannot check type of an enumeration based " +
                                            "on type kind and name only.");
            }
            
            if (genericValue.IsNull && !isNullValueAllowed)
            {
                throw new InfrastructureException($"Cannot use null value for non-nullable " +
                                                  $"type of '{expectedTypeKind} {expectedTypeName}'.");
            }
            
            // Kind is compared before name, so a kind mismatch is reported even when the names
            // match.
            var actualTypeKind = genericValue.Type.Kind;
            if (actualTypeKind != expectedTypeKind)
            {
                throw new InfrastructureException($"Type mismatch. Expected " +
                                                  $"'{expectedTypeKind}', but " +
                                                  $"'{actualTypeKind}' was provided.");
            }
            
            var actualTypeName = genericValue.Type.Name;
            // Ordinal, case-sensitive comparison in which two null names are equal. Expecting
            // "Point" for a value named "point" throws.
            if (actualTypeName != expectedTypeName)
            {
                throw new InfrastructureException("Type mismatch. Expected " +
                                                  $"'{expectedTypeName}', but " +
                                                  $"'{actualTypeName}' was provided.");
            }
        }

        /// <summary>
        /// Checks the given generic value, whether it contains a value of the expected type.
        /// </summary>
        /// <param name="genericValue">The value to be checked.</param>
        /// <param name="expectedTypeKind">The expected type kind of the generic value.</param>
        /// <param name="expectedTypeName">The expected type name of the generic value.</param>
        /// <param name="expectedEnumerationUnderlyingTypeKind">The expected underlying type kind of the enumeration.</param>
        /// <exception cref="InfrastructureException">The value was a null value, but nullable values are not allowed.</exception>
        /// <exception cref="InfrastructureException">Types do not match.</exception>
        public static void Check(GenericValue genericValue, TypeKind expectedTypeKind, string expectedTypeName, 
            TypeKind expectedEnumerationUnderlyingTypeKind)
        {
            // Same check with null values rejected.
            Check(genericValue, expectedTypeKind, expectedTypeName, expectedEnumerationUnderlyingTypeKind, false);
        }
        
        /// <summary>
        /// Checks the given generic value, whether it contains a value of the expected type.
        /// </summary>
        /// <param name="genericValue">The value to be checked.</param>
        /// <param name="expectedTypeKind">The expected type kind of the generic value.</param>
        /// <param name="expectedTypeName">The expected type name of the generic value.</param>
        /// <param name="expectedEnumerationUnderlyingTypeKind">The expected underlying type kind of the enumeration.</param>
        /// <param name="isNullValueAllowed">Defines whether nullable values are allowed or not.</param>
        /// <exception cref="InfrastructureException">Types do not match.</exception>
        public static void Check(GenericValue genericValue, TypeKind expectedTypeKind, string expectedTypeName, 
            TypeKind expectedEnumerationUnderlyingTypeKind, bool isNullValueAllowed)
        {
            // This overload rejects no kind. For values built without an underlying kind,
            // EnumerationUnderlyingTypeKind is default(TypeKind) and is compared as that.
            if (genericValue.IsNull && !isNullValueAllowed)
            {
                throw new InfrastructureException($"Cannot use null value for non-nullable " +
                                                  $"type of '{expectedTypeKind} {expectedTypeName}'.");
            }
            
            var actualTypeKind = genericValue.Type.Kind;
            if (actualTypeKind != expectedTypeKind)
            {
                throw new InfrastructureException($"Type mismatch. Expected " +
                                                  $"'{expectedTypeKind}', but " +
                                                  $"'{actualTypeKind}' was provided.");
            }

            var actualTypeName = genericValue.Type.Name;
            if (actualTypeName != expectedTypeName)
            {
                throw new InfrastructureException("Type mismatch. Expected " +
                                                  $"'{expectedTypeName}', but " +
                                                  $"'{actualTypeName}' was provided.");
            }
            
            // Checked last, after kind and name, so an enumeration with the wrong name reports the
            // name mismatch rather than the underlying kind.
            var actualTypeEnumerationUnderlyingTypeKind = genericValue.Type.EnumerationUnderlyingTypeKind;
            if (actualTypeEnumerationUnderlyingTypeKind != expectedEnumerationUnderlyingTypeKind)
            {
                throw new InfrastructureException($"Type mismatch. Expected " +
                                                  $"underlying type of '{expectedEnumerationUnderlyingTypeKind}', " +
                                                  $"but '{actualTypeEnumerationUnderlyingTypeKind}' was provided.");
            }
        }

        /// <summary>
        /// Checks whether the specific contained value of a generic value is <code>null</code>.
        /// </summary>
        /// <param name="specificValue">The value to be checked.</param>
        /// <param name="typeKind">The expected type kind of the generic value.</param>
        /// <param name="typeName">The expected type name of the generic value.</param>
        /// <exception cref="InfrastructureException">The value was <code>null</code>.</exception>
        public static void CheckValueIsNotNull(object specificValue, TypeKind typeKind, string typeName)
        {
            // Checks a raw specific value rather than a GenericValue, so IsNull is not consulted.
            if (specificValue == null)
            {
                // A null or empty name is left out: Structure with "Point" gives 'Structure
                // Point', and with "" gives just 'Structure'.
                string typeFullName = typeKind.ToString() + (string.IsNullOrEmpty(typeName) ? "" : " " + typeName);
                throw new InfrastructureException($"Cannot use null value for non-nullable type of '{typeFullName}'.");
            }
        }
    }
}
