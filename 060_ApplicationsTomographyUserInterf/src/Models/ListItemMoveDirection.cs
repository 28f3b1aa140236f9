/*
 * Directions for moving a list item; NotSpecified is the enum's default value.
 */
namespace Applications.Tomography.UserInterfaceWpf.Models
{
    public enum ListItemMoveDirection
    {
        NotSpecified,
        Up,
        Down,
        Top,
        Bottom
    }
}
