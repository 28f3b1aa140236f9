using Rendario.Applications.NanoMineral.Database;

namespace Rendario.Mre.Business
{
    /// <summary>
    /// Business service of the mineral reference editor over the shared context.
    /// </summary>
    public class ElementSpectrumBusiness
    {
        private readonly IXRayDbContext _context;

        public ElementSpectrumBusiness(IXRayDbContext context)
        {
            _context = context;
        }
    }
}
