/*
 * Offset modes; OffsetOnly is zero and so the default value.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum OffsetMode
    {
        OffsetOnly,
        FixedRange,
    }
}
