// Added: the low dose factory as the tomography container hands it out, written from its callers (they call no member of it).
namespace Applications.Tomography.BusinessLogic.LowDoseBusinessLogic
{
    public interface ILowDoseFactory
    {
    }
}
