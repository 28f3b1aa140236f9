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

        SizeD GetReferenceImageShift();

        void SetReferenceImageShift(SizeD shift);

        SizeD GetImageShift();

        void SetImageShift(SizeD shift);

        double GetDefocus();

        void SetDefocus(double defocus);

        double GetFocus();

        void SetFocus(double focus);

        /// <summary>
        /// Makes the given area the current one; false when it already was.
        /// </summary>
        bool SetTemplateArea(ITemplateArea templateArea);
    }
}
