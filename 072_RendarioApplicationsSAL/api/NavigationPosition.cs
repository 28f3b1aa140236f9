// Navigation position of the microscope access layer that no part holds: a stage position and the navigation system it is given in.
namespace Rendario.Applications.SAL
{
    public class NavigationPosition
    {
        public Position Position { get; set; }

        public NavigationSystem System { get; set; }
    }
}
