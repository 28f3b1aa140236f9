/*
 * Lists aperture shapes, with None as the zero default value.
 */
namespace Rendario.SharedObjects
{
    public enum ApertureType
    {
        None,
        Slit,
        Circular,
        Biprism
    }
}
