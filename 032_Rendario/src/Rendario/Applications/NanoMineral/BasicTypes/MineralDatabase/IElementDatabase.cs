using System.Drawing;

namespace Rendario.Applications.NanoMineral.BasicTypes.MineralDatabase
{
    /// <summary>
    /// The display colour of each element, by atomic number.
    /// </summary>
    public interface IElementDatabase
    {
        Color GetElementColour(int atomicNumber);
    }
}
