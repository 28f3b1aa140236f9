/*
 * Lists minerals for the reference editor from the context it is given. GetAll appends the
 * context's AddedEntities to the stored Minerals and copies the result into a new list, so
 * additions not yet saved appear too.
 */
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.NanoMineral.BasicTypes.Models;
using Rendario.Applications.NanoMineral.Database;
using Rendario.Mre.Business.Factory;

namespace Rendario.Mre.Business
{
    public class MineralBusiness
    {
        private readonly IXRayDbContext _context;
        private readonly IMreBusiness _business;

        public MineralBusiness(IXRayDbContext context, IMreBusiness business)
        {
            _context = context;
            _business = business;
        }

        /// <summary>
        /// The stored minerals and those added but not yet saved.
        /// </summary>
        public List<Mineral> GetAll() => _context.Minerals.Concat(_context.Minerals.AddedEntities).ToList();
    }
}
