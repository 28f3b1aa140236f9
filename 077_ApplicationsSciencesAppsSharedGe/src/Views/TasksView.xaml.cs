/*
 * Task list view that keeps the TasksList selection across unload and reload: Unloaded stores the
 * index and clears it, and Loaded puts it back.
 */
using System.Windows;
using System.Windows.Controls;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views
{
  /// <summary>
  /// Interaction logic for TasksView.xaml
  /// </summary>
  public partial class TasksView : UserControl
  {
    /// <summary>
    /// Starts at 0, so the first Loaded with items selects the first task.
    /// </summary>
    private int lastSelectedIndex;

    public TasksView(GeneralTemViewModel viewModel)
    {
      DataContext = viewModel;
      InitializeComponent();

      TasksList.Loaded += TaskList_Loaded;
      TasksList.Unloaded += TaskList_Unloaded;
    }

    private void TaskList_Loaded(object sender, RoutedEventArgs e)
    {
      if (TasksList.HasItems)
      {
        TasksList.SelectedIndex = lastSelectedIndex;
      }
    }

    private void TaskList_Unloaded(object sender, RoutedEventArgs e)
    {
      if (TasksList.HasItems)
      {
        lastSelectedIndex = TasksList.SelectedIndex;
        // Example: index 2 is saved and the selection cleared to -1; the next Loaded sets 2 again.
        TasksList.SelectedIndex = -1;
      }
    }
  }
}
