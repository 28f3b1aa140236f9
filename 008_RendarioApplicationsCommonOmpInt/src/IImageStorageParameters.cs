/*
 * Declares one read-only member, the file name prefix, which ImageStorageParameters implements.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public interface IImageStorageParameters
    {
        string FileNamePrefix { get; }
    }
}
