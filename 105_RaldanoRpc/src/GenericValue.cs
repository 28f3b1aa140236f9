namespace Raldano.Rpc
{
    /// <summary>
    /// Represents a generic value on the client.
    /// </summary>
    public class GenericValue
    {
        static GenericValue()
        {
            // Void is not marked null even though its Value is null, so code that checks IsNull
            // alone treats it as a real value.
            Void = new GenericValue(new Type(TypeKind.Void), null);
        }

        /// <summary>
        /// This is the only constructor that sets IsNull to true; passing null to the two-argument
        /// constructor still gives IsNull false.
        /// </summary>
        public GenericValue(Type type)
        {
            Type = type;
            IsNull = true;
        }

        public GenericValue(Type type, object value)
        {
            Type = type;
            IsNull = false;
            Value = value;
        }

        /// <summary>
        /// Special void value.
        /// </summary>
        public static GenericValue Void { get; }
        
        /// <summary>
        /// The type information of the generic value.
        /// </summary>
        public Type Type { get; }

        /// <summary>
        /// Indicates whether if this generic value is null.
        /// </summary>
        public bool IsNull { get; }

        /// <summary>
        /// Specific value of the generic value.
        /// 
        /// The type of the value depends on the type information of the generic value.
        /// </summary>
        public object Value { get; }

        /// <summary>
        /// Compatibility interface for generated code in case of scalar data types.
        /// Returns the pure value.
        /// </summary>
        public object Matter => Value;
    }
}
