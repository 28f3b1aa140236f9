/*
 * Task main view whose XAML binds to the GeneralTemViewModel; the view model is assigned before
 * InitializeComponent runs.
 */
using System.Windows.Controls;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views
{
  /// <summary>
  /// Interaction logic for TaskMainView.xaml
  /// </summary>
  public partial class TaskMainView : UserControl
  {
    public TaskMainView(GeneralTemViewModel viewModel)
    {
      DataContext = viewModel;
      InitializeComponent();
    }
  }
}
