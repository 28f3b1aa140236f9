// Navigation strategy of the microscope access layer that no part holds, for the compustage, which asks nothing beyond the general strategy.
namespace Rendario.Applications.SAL.NavigationDevices
{
    public class CompustageNavigationStrategy : NavigationStrategy
    {
    }
}
