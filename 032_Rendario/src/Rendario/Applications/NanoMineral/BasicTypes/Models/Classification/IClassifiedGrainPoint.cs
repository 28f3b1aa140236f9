using System.Drawing;
using Rendario.Applications.NanoMineral.BasicTypes.SolidSolutions;

namespace Rendario.Applications.NanoMineral.BasicTypes.Models.Classification
{
    /// <summary>
    /// A classified pixel of a grain; the acquisition is null where only positions were asked for.
    /// </summary>
    public interface IClassifiedGrainPoint
    {
        Point Position { get; }
        SolidSolutionCompositionalRangeId CompositionalRangeId { get; }
        MeasuredPoint MeasuredPoint { get; }
    }
}
