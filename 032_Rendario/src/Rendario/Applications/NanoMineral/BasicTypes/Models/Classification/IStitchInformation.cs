using System.Drawing;

namespace Rendario.Applications.NanoMineral.BasicTypes.Models.Classification
{
    /// <summary>
    /// Maps global (stitched) pixel positions to the positions that a caller works in.
    /// </summary>
    public interface IStitchInformation
    {
        Point FromGlobal(Point globalPosition);
    }
}
