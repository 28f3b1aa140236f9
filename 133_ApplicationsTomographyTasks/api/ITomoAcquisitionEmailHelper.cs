// Added: written from its callers in this assembly.
namespace Applications.Tomography.BusinessLogic.EmailHelper
{
    public interface ITomoAcquisitionEmailHelper
    {
    }
}
