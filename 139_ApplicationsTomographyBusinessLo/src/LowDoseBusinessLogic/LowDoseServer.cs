// Added: the low dose server as the tomography tasks call it, over the instrument that OmpFactory holds. Focus, defocus
// and image shift are the projection's; the total image shift is the reference image shift (where the tracked feature
// lies) plus the shift of the current template area, when that area is reached by image shift rather than the stage.
using System.Drawing;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Drawing;

namespace Applications.Tomography.BusinessLogic.LowDoseBusinessLogic
{
    public class LowDoseServer : ILowDoseServer
    {
        private SizeD _referenceImageShift;
        private ITemplateArea _templateArea;

        private static IProjection Projection => OmpFactory.Instrument.Column.Optics.Projection;

        public void AddReferenceImageShift(SizeD shift)
        {
            _referenceImageShift = new SizeD(_referenceImageShift.Width + shift.Width, _referenceImageShift.Height + shift.Height);
        }

        public void ApplyTotalShift()
        {
            var areaShift = _templateArea != null && !_templateArea.UseStage ? _templateArea.Position : PointD.Empty;
            SetImageShift(new SizeD(_referenceImageShift.Width + areaShift.X, _referenceImageShift.Height + areaShift.Y));
        }

        public SizeD GetReferenceImageShift() => _referenceImageShift;

        public void SetReferenceImageShift(SizeD shift) => _referenceImageShift = shift;

        public SizeD GetImageShift()
        {
            var shift = Projection.ImageShift;
            return new SizeD(shift.Width, shift.Height);
        }

        public void SetImageShift(SizeD shift) => Projection.ImageShift = new SizeF((float)shift.Width, (float)shift.Height);

        public double GetDefocus() => Projection.Defocus;

        public void SetDefocus(double defocus) => Projection.Defocus = defocus;

        public double GetFocus() => Projection.Focus;

        public void SetFocus(double focus) => Projection.Focus = focus;

        /// <summary>Selects the area whose shift the total shift holds; true when it is another area than before.</summary>
        public bool SetTemplateArea(ITemplateArea templateArea)
        {
            var changed = !ReferenceEquals(_templateArea, templateArea);
            _templateArea = templateArea;
            return changed;
        }
    }
}
