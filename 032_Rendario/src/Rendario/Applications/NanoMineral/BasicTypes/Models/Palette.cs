using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Rendario.Applications.NanoMineral.BasicTypes.Models
{
    /// <summary>
    /// The colours that new solid solutions are given, in order.
    /// </summary>
    public class Palette
    {
        public List<Color> Colours { get; set; } = new List<Color>();

        /// <summary>
        /// The first colour of the palette not yet in use; the first one when all are taken.
        /// </summary>
        public Color NextColour(IEnumerable<Color> coloursInUse)
        {
            var used = new HashSet<int>(coloursInUse.Select(c => c.ToArgb()));
            var free = Colours.Where(c => !used.Contains(c.ToArgb())).ToList();
            return free.Count > 0 ? free[0] : Colours.FirstOrDefault();
        }
    }
}
