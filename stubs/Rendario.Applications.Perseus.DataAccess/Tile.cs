// Stands in for the Maps host's tile record: its place in the tile set, whether it is queued and masked,
// and the image file (relative to the project folder) acquired for each focal plane.
using System.Collections.Generic;

namespace Rendario.Applications.Perseus.DataAccess
{
    public class Tile
    {
        public Tile(uint column, uint row)
        {
            Column = column;
            Row = row;
        }

        public uint Column { get; }

        public uint Row { get; }

        public bool Queued { get; set; }

        /// <summary>A masked tile is left out of acquisition and display.</summary>
        public bool Masked { get; set; }

        public IDictionary<int, string> PlaneImages { get; } = new Dictionary<int, string>();

        public bool IsAcquired => PlaneImages.Count > 0;
    }
}
