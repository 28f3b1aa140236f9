// Added: the conversion of a focus in metres to the units of the microscope's focus, written from its caller.
namespace Applications.Tomography.Tasks.Util
{
    public interface IFocusScaleHelper
    {
        double ToOmpUnits(double focusInMeters);
    }
}
