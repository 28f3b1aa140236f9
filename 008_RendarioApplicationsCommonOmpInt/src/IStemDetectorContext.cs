/*
 * Declares an empty context interface deriving from IScanningDetectorContext.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public interface IStemDetectorContext : IScanningDetectorContext
    {
    }
}
