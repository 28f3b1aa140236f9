// Added: an area of the sample at the current position, which gives the template area to move to; written from its callers.
using Applications.Tomography.BusinessLogic.LowDoseBusinessLogic;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Tasks.Util;

namespace Applications.Tomography.Tasks.TemplateAreas
{
    public interface ISampleArea
    {
        ITemplateArea GetTemplateArea(ITomoActivityData activityData, IBranchDataHelper branchDataHelper);
    }
}
