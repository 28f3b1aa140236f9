// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by Slicer.</summary>
    public interface ISlicer
    {
        ISlicerFeedAxis Feed { get; }
        ISlicerKnifeAxis Knife { get; }
    }
}
