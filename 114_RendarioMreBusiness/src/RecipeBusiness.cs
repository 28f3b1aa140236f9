/*
 * Lists recipes from the context it is given. GetAll appends the Recipes set's AddedEntities to
 * the stored Recipes and copies both into a new list, so recipes added but not yet saved are
 * included.
 */
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.NanoMineral.BasicTypes.Models;
using Rendario.Applications.NanoMineral.Database;
using Rendario.Mre.Business.Factory;

namespace Rendario.Mre.Business
{
    public class RecipeBusiness
    {
        private readonly IXRayDbContext _context;
        private readonly IMreBusiness _business;

        public RecipeBusiness(IXRayDbContext context, IMreBusiness business)
        {
            _context = context;
            _business = business;
        }

        /// <summary>
        /// The stored recipes and those added but not yet saved.
        /// </summary>
        public List<Recipe> GetAll() => _context.Recipes.Concat(_context.Recipes.AddedEntities).ToList();
    }
}
