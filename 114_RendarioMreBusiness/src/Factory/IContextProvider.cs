/*
 * Exposes the database context shared by the business objects.
 */
using Rendario.Applications.NanoMineral.Database;

namespace Rendario.Mre.Business.Factory
{
    public interface IContextProvider
    {
        IMreDbContext Context { get; }
    }
}
