// Added: written from its callers in this assembly.
namespace Applications.Tomography.BusinessLogic.BatchPositions
{
    public interface IBatchPosition
    {
    }
}
