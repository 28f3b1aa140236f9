// Added: the template areas of low dose, written from its callers.
namespace Applications.Tomography.BusinessLogic.LowDoseBusinessLogic
{
    public enum LowDoseTemplateArea
    {
        Central,
        HighResolution
    }
}
