/*
 * Lists sample loader kinds, with None as the zero default.
 */
namespace Rendario.SharedObjects
{
    public enum SampleLoader
    {
        None,
        MultiLoader,
        AutoLoaderCryo,
        AutoLoader,
    }
}
