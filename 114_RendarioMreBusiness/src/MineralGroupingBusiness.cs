using Rendario.Applications.NanoMineral.Database;
using Rendario.Mre.Business.Factory;

namespace Rendario.Mre.Business
{
    /// <summary>
    /// Business service of the Dana classification over the shared context.
    /// </summary>
    public class MineralGroupingBusiness
    {
        private readonly IXRayDbContext _context;
        private readonly IMreBusiness _business;

        public MineralGroupingBusiness(IXRayDbContext context, IMreBusiness business)
        {
            _context = context;
            _business = business;
        }
    }
}
