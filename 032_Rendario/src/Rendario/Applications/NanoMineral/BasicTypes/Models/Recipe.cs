using System;
using System.Collections.Generic;
using System.Linq;

namespace Rendario.Applications.NanoMineral.BasicTypes.Models
{
    /// <summary>
    /// A named list of the minerals that a classification uses.
    /// </summary>
    public class Recipe
    {
        public Guid Guid { get; set; } = Guid.NewGuid();
        public string Name { get; set; }
        public List<Guid> MineralGuids { get; set; } = new List<Guid>();

        public List<string> Errors { get; } = new List<string>();
        public bool HasErrors => Errors.Count > 0;

        /// <summary>
        /// Checks the name; where knownMinerals is given, that every mineral of the recipe is among
        /// them; where requireMinerals is set, that the recipe has a mineral.
        /// </summary>
        public void Validate(IReadOnlyCollection<Mineral> knownMinerals, bool requireMinerals)
        {
            Errors.Clear();
            if (string.IsNullOrWhiteSpace(Name))
                Errors.Add("The recipe has no name");

            if (knownMinerals != null && MineralGuids.Any(g => knownMinerals.All(m => m.Guid != g)))
                Errors.Add($"{Name}: the recipe uses a mineral that does not exist");

            if (requireMinerals && MineralGuids.Count == 0)
                Errors.Add($"{Name}: the recipe has no mineral");
        }
    }
}
