/*
 * Declares an empty interface, the return type of IScan.GetScanRange.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public interface ITransformationMatrix2D
    {
    }
}
