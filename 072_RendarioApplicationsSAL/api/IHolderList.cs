// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by WaferHolderList.</summary>
    public interface IHolderList
    {
        IHolder CurrentHolder { get; }
    }
}
