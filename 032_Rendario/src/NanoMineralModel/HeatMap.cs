/*
 * Holds a 256-colour table indexed by grey level. The constructor refuses any other length and
 * keeps the caller's array itself, not a copy. IsGrayScale scans every entry on each call.
 */
using System;
using System.Drawing;
using System.Linq;

namespace NanoMineralModel
{
    /// <summary>
    /// A heat map held as a 256-entry colour table.
    /// </summary>
    public class HeatMap : IHeatMap
    {
        private readonly Color[] _colours;

        public HeatMap(Color[] colours)
        {
            if (colours.Length != 256)
                throw new ArgumentException("A heat map has 256 colours", nameof(colours));
            _colours = colours;
        }

        public Color this[byte level] => _colours[level];

        public bool IsGrayScale => _colours.All(c => c.R == c.G && c.G == c.B);
    }
}
