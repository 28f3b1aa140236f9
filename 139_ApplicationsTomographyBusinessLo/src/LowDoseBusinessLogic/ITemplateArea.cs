// Added: a template area of low dose (where it lies, and whether the stage or the image shift goes there), written from its callers.
using Rendario.Drawing;

namespace Applications.Tomography.BusinessLogic.LowDoseBusinessLogic
{
    public interface ITemplateArea
    {
        PointD Position { get; }

        bool UseStage { get; }
    }
}
