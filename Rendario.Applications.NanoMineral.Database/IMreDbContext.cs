using System;
using Rendario.Applications.NanoMineral.BasicTypes.Models;

namespace Rendario.Applications.NanoMineral.Database
{
    /// <summary>
    /// The mineral reference data: minerals, recipes and solid solutions.
    /// </summary>
    public interface IMreDbContext : IDisposable
    {
        DbTable<Mineral> Minerals { get; }
        DbTable<Recipe> Recipes { get; }
        DbTable<SolidSolution> SolidSolutions { get; }

        int SaveChanges();
        bool HasChanges();
    }
}
