// Stand-in for RawDatatype of the outside Rendario.Common.Metadata library: the type of the text value of a custom property.
namespace Rendario.Common.Metadata
{
    public enum RawDatatype
    {
        String,
        Integer,
        Double,
        Bool,
        DateTime,
        Boolean,
        Float,
        Int32
    }
}
