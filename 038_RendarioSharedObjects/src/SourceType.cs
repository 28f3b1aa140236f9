/*
 * Lists electron source types, with explicit values zero through two.
 */
namespace Rendario.SharedObjects
{
    public enum SourceType
    {
        Thermionic = 0,
        FieldEmission = 1,
        Monochromator = 2,
    }
}
