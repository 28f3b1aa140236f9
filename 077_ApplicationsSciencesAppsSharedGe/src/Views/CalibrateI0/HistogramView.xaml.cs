/*
 * User control for the CalibrateI0 histogram; it binds to the CalibrateI0 task view model passed
 * in by the caller.
 */
using System.Windows.Controls;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.CalibrateI0;

/// <summary>
///     Interaction logic for HistogramView.xaml
/// </summary>
public partial class HistogramView : UserControl
{
    public HistogramView(CalibrateI0TaskViewModel vieModel)
    {
        // The parameter is spelled vieModel; it is still the view model that every binding here
        // uses.
        DataContext = vieModel;

        InitializeComponent();
    }
}
