namespace Raldano.Rpc
{
    /// <summary>
    /// Kind of a value carried by a call, an event or a return value; the numbers are those of the
    /// protocol's own TypeKind.
    /// </summary>
    public enum TypeKind
    {
        Unknown = 0,
        Void = 1,
        Bool = 2,
        Float = 3,
        Double = 4,
        String = 5,
        Int8 = 13,
        Int16 = 14,
        Int32 = 15,
        Int64 = 16,
        Uint8 = 17,
        Uint16 = 18,
        Uint32 = 19,
        Uint64 = 20,
        Structure = 33,
        List = 34,
        Enumeration = 35,
        Array = 36,
        KeyValuePair = 37,
        Dictionary = 38,
        Reference = 64
    }
}
