/*
 * Declares the operations on solid solutions: list them, create, update and delete them (with a
 * palette where needed), and check names. Another operation creates a solid solution from a Dana
 * variety name and its group category.
 */
using System.Collections.Generic;
using Rendario.Applications.NanoMineral.BasicTypes.Models;

namespace Rendario.Mre.Business
{
    public interface ISolidSolutionBusiness
    {
        List<SolidSolution> GetAll();
        SolidSolution CreateSolidSolution(SolidSolution solidSol, Palette palette);
        void DeleteSolidSolution(SolidSolution solidSolution);
        /// <summary>
        /// deleteAllRange chooses whether to delete every compositional range or only some of them.
        /// </summary>
        void DeleteCompositionalRangesInsideSolidSolution(SolidSolution solidSolution, bool deleteAllRange);
        void UpdateSolidSolution(SolidSolution solidSolution, Palette palette);
        bool NameExists(string solidSolutionName);
        bool CompositionalRangeNameExists(string compositionalRangeName);
        SolidSolution CreateSolidSolution(string danaVarietyName, Category danaGroupCategory);
    }
}
