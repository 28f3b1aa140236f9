using Rendario.Applications.NanoMineral.Database;

namespace Rendario.Mre.Business
{
    /// <summary>
    /// Business service of the mineral reference editor over the shared context.
    /// </summary>
    public class SpectrumBusiness
    {
        private readonly IXRayDbContext _context;

        public SpectrumBusiness(IXRayDbContext context)
        {
            _context = context;
        }
    }
}
