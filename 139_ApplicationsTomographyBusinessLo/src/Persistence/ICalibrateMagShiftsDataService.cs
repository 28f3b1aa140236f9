// Added: the data service of the magnification shift calibrations as the tomography container hands it out, written from
// its callers (they call no member of it).
namespace Applications.Tomography.BusinessLogic.Persistence
{
    public interface ICalibrateMagShiftsDataService
    {
    }
}
