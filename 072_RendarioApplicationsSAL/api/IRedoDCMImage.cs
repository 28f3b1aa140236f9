// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by RedoDCMImage.</summary>
    public interface IRedoDCMImage
    {
        bool IsAvailable { get; }
        bool DoRescan { get; set; }
    }
}
