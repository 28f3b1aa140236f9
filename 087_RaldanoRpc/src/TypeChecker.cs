/*
 * Validates a GenericValue against an expected type. It throws InfrastructureException when a null
 * is not allowed or when the kind, name or enumeration underlying kind does not match. The
 * overloads form a ladder: kind only; kind and name; and kind, name and underlying kind. Each
 * shorter form delegates with nulls disallowed. Kinds that need more detail than an overload
 * accepts are rejected with ArgumentException, which signals caller misuse rather than bad data.
 */
using System;

using Raldano.Exceptions.Infrastructure;

namespace Raldano.Rpc
{
	public static class TypeChecker
	{
		public static void Check(GenericValue genericValue, TypeKind expectedTypeKind)
		{
			Check(genericValue, expectedTypeKind, false);
		}

		public static void Check(GenericValue genericValue, TypeKind expectedTypeKind, bool isNullValueAllowed)
		{
			// Structures need a name, and enumerations also need an underlying kind, so an
			// overload that takes only a kind refuses both.
			if (expectedTypeKind == TypeKind.Structure || expectedTypeKind == TypeKind.Enumeration)
			{
				throw new ArgumentException("Cannot check type of a structure or an enumeration based on type kind only.");
			}

			// The null check runs first, and an allowed null still goes on to the kind check, so a
			// null value must still carry its Type.
			if (genericValue.IsNull && !isNullValueAllowed)
			{
				throw new InfrastructureException($"Cannot use null value for non-nullable type of '{expectedTypeKind}'.");
			}

			var typeKind = genericValue.Type.Kind;
			if (typeKind != expectedTypeKind)
			{
				throw new InfrastructureException($"Type mismatch. Expected '{expectedTypeKind}', but '{typeKind}' was provided.");
			}
		}

		public static void Check(GenericValue genericValue, TypeKind expectedTypeKind, string expectedTypeName)
		{
			Check(genericValue, expectedTypeKind, expectedTypeName, false);
		}

		public static void Check(GenericValue genericValue, TypeKind expectedTypeKind, string expectedTypeName, bool isNullValueAllowed)
		{
			if (expectedTypeKind == TypeKind.Enumeration)
			{
				throw new ArgumentException("Cannot check type of an enumeration based on type kind and name only.");
			}

			if (genericValue.IsNull && !isNullValueAllowed)
			{
				throw new InfrastructureException($"Cannot use null value for non-nullable type of '{expectedTypeKind} {expectedTypeName}'.");
			}

			var typeKind = genericValue.Type.Kind;
			if (typeKind != expectedTypeKind)
			{
				throw new InfrastructureException($"Type mismatch. Expected '{expectedTypeKind}', but '{typeKind}' was provided.");
			}

			var typeName = genericValue.Type.Name;
			// Names are compared as plain strings, so they must match exactly, including case.
			if (typeName != expectedTypeName)
			{
				throw new InfrastructureException($"Type mismatch. Expected '{expectedTypeName}', but '{typeName}' was provided.");
			}
		}

		public static void Check(GenericValue genericValue,
							     TypeKind expectedTypeKind,
							     string expectedTypeName,
							     TypeKind expectedEnumerationUnderlyingTypeKind)
		{
			Check(genericValue, expectedTypeKind, expectedTypeName, expectedEnumerationUnderlyingTypeKind, false);
		}

		public static void Check(GenericValue genericValue,
							     TypeKind expectedTypeKind,
							     string expectedTypeName,
							     TypeKind expectedEnumerationUnderlyingTypeKind,
							     bool isNullValueAllowed)
		{
			// This overload has no argument guard because it takes every detail an enumeration
			// needs.
			if (genericValue.IsNull && !isNullValueAllowed)
			{
				throw new InfrastructureException($"Cannot use null value for non-nullable type of '{expectedTypeKind} {expectedTypeName}'.");
			}

			var typeKind = genericValue.Type.Kind;
			if (typeKind != expectedTypeKind)
			{
				throw new InfrastructureException($"Type mismatch. Expected '{expectedTypeKind}', but '{typeKind}' was provided.");
			}

			var typeName = genericValue.Type.Name;
			if (typeName != expectedTypeName)
			{
				throw new InfrastructureException($"Type mismatch. Expected '{expectedTypeName}', but '{typeName}' was provided.");
			}

			var enumerationUnderlyingTypeKind = genericValue.Type.EnumerationUnderlyingTypeKind;
			if (enumerationUnderlyingTypeKind != expectedEnumerationUnderlyingTypeKind)
			{
				throw new InfrastructureException($"Type mismatch. Expected underlying type of '{expectedEnumerationUnderlyingTypeKind}', but '{enumerationUnderlyingTypeKind}' was provided.");
			}
		}

		public static void CheckValueIsNotNull(object specificValue, TypeKind typeKind, string typeName)
		{
			if (specificValue == null)
			{
				// The name is added only when present: Structure with 'Point' gives 'Structure
				// Point', while a null or empty name gives just 'Structure'.
				var typeNameDescription = $"{typeKind}{(String.IsNullOrEmpty(typeName) ? "" : $" {typeName}")}";
				throw new InfrastructureException($"Cannot use null value for non-nullable type of '{typeNameDescription}'.");
			}
		}
	}
}
