using System.Collections.Generic;

namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// How the frames of an acquisition are grouped into dose fractions.
    /// </summary>
    public interface ISubFrameParams
    {
        IEnumerable<IDoseFraction> DoseFractions { get; }
    }
}
