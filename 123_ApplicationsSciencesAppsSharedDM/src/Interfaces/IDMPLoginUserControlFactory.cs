/*
 * Builds a login user control, optionally with a data context for it.
 */
using System.Windows.Controls;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interfaces
{
    public interface IDMPLoginUserControlFactory
    {
        UserControl CreateLoginControl(object dataContext = null);
    }
}
