/*
 * Access level passed to Create, Adopt and Clone, numbered 0 to 2.
 */
namespace Rendario.Imaging.gen;

public enum RawImageAccess
{
    RawImage_ReadOnly = 0,
    RawImage_SingleWriter = 1,
    RawImage_MultipleWriters = 2,
}
