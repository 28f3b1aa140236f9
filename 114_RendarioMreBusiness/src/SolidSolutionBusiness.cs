using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.NanoMineral.BasicTypes.Models;
using Rendario.Applications.NanoMineral.Database;

namespace Rendario.Mre.Business
{
    public class SolidSolutionBusiness : ISolidSolutionBusiness
    {
        private readonly IXRayDbContext _context;

        public SolidSolutionBusiness(IXRayDbContext context)
        {
            _context = context;
        }

        public List<SolidSolution> GetAll() => _context.SolidSolutions.Concat(_context.SolidSolutions.AddedEntities).ToList();

        /// <summary>
        /// The new solid solution takes the first palette colour that no other one uses.
        /// </summary>
        public SolidSolution CreateSolidSolution(SolidSolution solidSol, Palette palette)
        {
            solidSol.Colour = palette.NextColour(GetAll().Select(s => s.Colour));
            _context.SolidSolutions.Add(solidSol);
            return solidSol;
        }

        public SolidSolution CreateSolidSolution(string danaVarietyName, Category danaGroupCategory)
        {
            var solidSolution = new SolidSolution { Name = danaVarietyName, DanaGroup = danaGroupCategory };
            _context.SolidSolutions.Add(solidSolution);
            return solidSolution;
        }

        public void DeleteSolidSolution(SolidSolution solidSolution) => _context.SolidSolutions.Remove(solidSolution);

        /// <summary>
        /// Removes every range, or all but the first, which a solid solution keeps as its own.
        /// </summary>
        public void DeleteCompositionalRangesInsideSolidSolution(SolidSolution solidSolution, bool deleteAllRange)
        {
            solidSolution.CompositionalRangeNames = deleteAllRange ? new List<string>() : solidSolution.CompositionalRangeNames.Take(1).ToList();
            _context.SolidSolutions.Update(solidSolution);
        }

        /// <summary>
        /// A solid solution without a colour takes the first free colour of the palette.
        /// </summary>
        public void UpdateSolidSolution(SolidSolution solidSolution, Palette palette)
        {
            if (solidSolution.Colour.IsEmpty)
                solidSolution.Colour = palette.NextColour(GetAll().Where(s => s.Guid != solidSolution.Guid).Select(s => s.Colour));
            _context.SolidSolutions.Update(solidSolution);
        }

        public bool NameExists(string solidSolutionName)
            => GetAll().Any(s => string.Equals(s.Name, solidSolutionName, StringComparison.OrdinalIgnoreCase));

        public bool CompositionalRangeNameExists(string compositionalRangeName)
            => GetAll().Any(s => s.CompositionalRangeNames.Contains(compositionalRangeName, StringComparer.OrdinalIgnoreCase));
    }
}
