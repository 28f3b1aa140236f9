using Rendario.Applications.NanoMineral.Database;

namespace Rendario.Mre.Business
{
    /// <summary>
    /// Business service of the mineral reference editor over the shared context.
    /// </summary>
    public class ElementPaletteBusiness
    {
        private readonly IXRayDbContext _context;

        public ElementPaletteBusiness(IXRayDbContext context)
        {
            _context = context;
        }
    }
}
