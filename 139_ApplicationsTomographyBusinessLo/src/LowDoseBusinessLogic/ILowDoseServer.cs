using Rendario.Drawing;

namespace Applications.Tomography.BusinessLogic.LowDoseBusinessLogic
{
    /// <summary>
    /// The low dose server: it keeps a reference image shift and applies the total shift to the deflectors.
    /// </summary>
    public interface ILowDoseServer
    {
        void AddReferenceImageShift(SizeD shift);

        void ApplyTotalShift();
    }
}
