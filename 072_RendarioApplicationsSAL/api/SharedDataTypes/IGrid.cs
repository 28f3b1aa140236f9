// Interface of the microscope access layer's shared data types that no part holds: a grid on a holder; its members are the ones its callers use.
namespace Rendario.Applications.SAL.SharedDataTypes
{
    public interface IGrid
    {
    }
}
