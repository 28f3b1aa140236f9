using System;

namespace Raldano.Rpc
{
    /// <summary>
    /// Represents type information of a generic value on the client-side.
    /// </summary>
    public class Type
    {
        /// <summary>
        /// Name stays null and EnumerationUnderlyingTypeKind stays default(TypeKind); the
        /// name-based checks in TypeChecker compare these fields exactly.
        /// </summary>
        public Type(TypeKind kind)
        {
            Kind = kind;
        }

        public Type(TypeKind kind, string name)
        {
            Kind = kind;
            Name = name;
        }

        /// <summary>
        /// The underlying kind set here is compared only by the five-argument enumeration check in
        /// TypeChecker.
        /// </summary>
        public Type(TypeKind kind, string name, TypeKind enumerationUnderlyingTypeKind)
        {
            Kind = kind;
            Name = name;
            EnumerationUnderlyingTypeKind = enumerationUnderlyingTypeKind;
        }

        /// <summary>
        /// The kind of the type
        /// </summary>
        public TypeKind Kind { get; set; }
        
        /// <summary>
        /// The name of the type.
        /// 
        /// For strings this name is the name of the variable.
        /// For structures this name is the name of the structure.
        /// For enumerations this name is the name of the enumeration. 
        /// </summary>
        public string Name { get; set; }
        
        /// <summary>
        /// Underlying type kind of the enumeration. Is meaningful only for enumerations.
        /// </summary>
        public TypeKind EnumerationUnderlyingTypeKind { get; set; }
    }
}
