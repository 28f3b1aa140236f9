/*
 * Holds the stage position; the copy constructor rebuilds the source's position from its five
 * coordinates, and a null source leaves the position at its all-zero default.
 */
using System;

namespace Rendario.SharedObjects
{
    /// <summary>
    /// The stage section of <see cref="MicroscopeData"/>.
    /// </summary>
    [Serializable]
    public class Stage
    {
        public Stage()
        {
        }

        public Stage(Stage other)
        {
            if (other?.Position != null)
            {
                Position = new StagePosition(other.Position.X, other.Position.Y, other.Position.Z, other.Position.A, other.Position.B);
            }
        }

        public StagePosition Position { get; set; }
    }
}
