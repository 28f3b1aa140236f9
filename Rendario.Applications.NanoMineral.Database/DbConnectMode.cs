/*
 * Selects how XRayDbContext opens its file; only Read makes the connection read-only.
 */
namespace Rendario.Applications.NanoMineral.Database
{
    public enum DbConnectMode
    {
        Read,
        Write,
        ReadWrite
    }
}
