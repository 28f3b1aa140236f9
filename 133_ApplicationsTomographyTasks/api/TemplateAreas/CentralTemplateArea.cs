// Added: the central template area of low dose, written from MoveToCentralTemplateAreaActivity: it lies at the centre
// and is reached by image shift, so moving there takes the image shift of the other areas away.
using Applications.Tomography.BusinessLogic.LowDoseBusinessLogic;
using Rendario.Drawing;

namespace Applications.Tomography.Tasks.TemplateAreas
{
    public sealed class CentralTemplateArea : ITemplateArea
    {
        public static CentralTemplateArea Instance { get; } = new CentralTemplateArea();

        private CentralTemplateArea()
        {
        }

        public PointD Position => PointD.Empty;

        public bool UseStage => false;
    }
}
