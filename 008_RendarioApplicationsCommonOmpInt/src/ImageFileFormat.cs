/*
 * Declares two file formats, Mrc as zero and Img as one.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum ImageFileFormat
    {
        Mrc,
        Img,
    }
}
