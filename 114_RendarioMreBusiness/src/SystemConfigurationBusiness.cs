using Rendario.Applications.NanoMineral.BasicTypes;
using Rendario.Applications.NanoMineral.Database;

namespace Rendario.Mre.Business
{
    /// <summary>
    /// The microscope configuration service of the mineral reference editor.
    /// </summary>
    public class SystemConfigurationBusiness : ISemConfigurationService
    {
        private readonly IMreDbContext _context;

        public SystemConfigurationBusiness(IMreDbContext context)
        {
            _context = context;
        }
    }
}
