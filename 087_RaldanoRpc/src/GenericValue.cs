/*
 * Wraps a value with its type, plus a null flag set by which constructor is chosen rather than by
 * the value itself.
 */
namespace Raldano.Rpc
{
    public class GenericValue
    {
        static GenericValue()
        {
            // Uses the two-argument constructor, so Void has IsNull false despite its null Value.
            Void = new GenericValue(new Type(TypeKind.Void), null);
        }

        public GenericValue(Type type)
        {
            this.Type = type;
            IsNull = true;
        }

        public GenericValue(Type type, object value)
        {
            this.Type = type;
            IsNull = false;
            Value = value;
        }

        public static GenericValue Void { get; }

        public Type Type { get;  }

        public bool IsNull { get; }

        public object Value { get; }

        public object Matter => Value;
    }
}
