// Stand-in for CalibrationMicroscopeSettings of the mixed-mode AutoStar basic task wrapper (native, not buildable here):
// the microscope settings whose calibrations a task validates; the task interfaces only pass it through.
namespace Rendario.AutoStar.Tasks.Basic
{
    public class CalibrationMicroscopeSettings
    {
    }
}
