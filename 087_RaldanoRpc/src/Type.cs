namespace Raldano.Rpc
{
    /// <summary>
    /// Denotes a data type.
    /// </summary>
    public class Type
    {
        /// <summary>
        /// Name stays null and EnumerationUnderlyingTypeKind keeps the default enum value.
        /// </summary>
        public Type(TypeKind kind)
        {
            this.Kind = kind;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Type"/> class.
        /// </summary>
        /// <param name="name">The type name.</param>
        /// <param name="kind">The type kind.</param>
        public Type(TypeKind kind, string name)
        {
            // Leaves EnumerationUnderlyingTypeKind at its default enum value, so it only carries
            // meaning for types built with the three-argument constructor.
            this.Kind = kind;
            this.Name = name;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Type"/> class.
        /// </summary>
        /// <param name="name">The type name.</param>
        /// <param name="kind">The type kind.</param>
        public Type(TypeKind kind, string name, TypeKind enumerationUnderlyingTypeKind)
        {
            // Used for enumerations, where the underlying kind gives the kind of the stored
            // values.
            this.Kind = kind;
            this.Name = name;
            this.EnumerationUnderlyingTypeKind = enumerationUnderlyingTypeKind;
        }

        /// <summary>
        /// Gets or sets the type kind.
        /// </summary>
        public TypeKind Kind { get; set; }

        /// <summary>
        /// Gets or sets the type name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the enumeration underlying type kind.
        /// </summary>
        public TypeKind EnumerationUnderlyingTypeKind { get; set; }
    }
}
