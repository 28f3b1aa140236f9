// Navigation system of the microscope access layer that no part holds: the coordinate system and the view a stage position is given in.
namespace Rendario.Applications.SAL
{
    public class NavigationSystem
    {
        public PositioningCoordinateSystem CoordinateSystem { get; set; }

        public StageNavigationViewType ViewType { get; set; }
    }
}
