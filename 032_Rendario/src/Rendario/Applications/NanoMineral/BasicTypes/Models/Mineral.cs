using System;
using System.Collections.Generic;
using System.Linq;
using Nano.Utils.Common.QSUtils;

namespace Rendario.Applications.NanoMineral.BasicTypes.Models
{
    /// <summary>
    /// A reference mineral: its name and its elemental composition in weight percent.
    /// </summary>
    public class Mineral
    {
        /// <summary>
        /// Components may total slightly over 100% from rounding.
        /// </summary>
        public const double AllowedPercentageOverrun = 0.5;

        public Guid Guid { get; set; } = Guid.NewGuid();
        public string Name { get; set; }
        public List<MineralComponent> ListComponents { get; set; } = new List<MineralComponent>();

        public List<string> Errors { get; } = new List<string>();
        public bool HasErrors => Errors.Count > 0;

        /// <summary>
        /// Checks the name, that every component is a known element with a percentage from 0 to
        /// 100, that no element is listed twice, and that the percentages do not exceed 100.
        /// </summary>
        public void Validate()
        {
            Errors.Clear();
            if (string.IsNullOrWhiteSpace(Name))
                Errors.Add("The mineral has no name");

            foreach (var component in ListComponents)
            {
                if (!QSPeriodicTable.AllElements.Any(e => string.Equals(e.Symbol, component.ElementSymbol, StringComparison.OrdinalIgnoreCase)))
                    Errors.Add($"{Name}: unknown element '{component.ElementSymbol}'");
                else if (component.Percentage == null || component.Percentage < 0 || component.Percentage > 100)
                    Errors.Add($"{Name}: the percentage of {component.ElementSymbol} must be between 0 and 100");
            }

            if (ListComponents.GroupBy(c => c.ElementSymbol, StringComparer.OrdinalIgnoreCase).Any(g => g.Count() > 1))
                Errors.Add($"{Name}: an element is listed more than once");

            if (ListComponents.Sum(c => c.Percentage ?? 0) > 100 + AllowedPercentageOverrun)
                Errors.Add($"{Name}: the percentages total more than 100");
        }
    }
}
