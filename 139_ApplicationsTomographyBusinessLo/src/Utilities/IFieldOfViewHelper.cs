using System.Windows;
using Rendario.SharedObjects;

namespace Applications.Tomography.BusinessLogic.Utilities
{
    /// <summary>
    /// Works out the field of view of an image taken with the given optics and acquisition settings.
    /// </summary>
    public interface IFieldOfViewHelper
    {
        Size GetFieldOfView(Optics optics, Acquisition acquisition);
    }
}
