// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL.Alignments
{
    /// <summary>Implemented by the microscope implementation: the way to its alignments.</summary>
    public interface IMicroscopeAlignments
    {
        IAlignments Alignments { get; }
    }
}
