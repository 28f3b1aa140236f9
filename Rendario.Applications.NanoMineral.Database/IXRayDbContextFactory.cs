/*
 * Creates an IXRayDbContext that is opened in the given DbConnectMode.
 */
namespace Rendario.Applications.NanoMineral.Database
{
    public interface IXRayDbContextFactory
    {
        IXRayDbContext Connect(DbConnectMode mode);
    }
}
