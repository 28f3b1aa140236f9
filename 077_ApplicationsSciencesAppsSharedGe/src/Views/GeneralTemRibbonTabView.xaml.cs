/*
 * Ribbon tab bound to the GeneralTemViewModel that reports a fixed position through
 * IRibbonTabOrder.
 */
using System.Windows.Controls.Ribbon;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;
using Applications.SciencesAppsShared.UserInterfaceWpf.Common.Models;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views
{
  /// <summary>
  /// Interaction logic for GeneralTemRibbonTabView.xaml
  /// </summary>
  public partial class GeneralTemRibbonTabView : RibbonTab, IRibbonTabOrder
  {
    public GeneralTemRibbonTabView(GeneralTemViewModel viewModel)
    {
      DataContext = viewModel;
      InitializeComponent();
      // Order has no setter, so this constructor is the only place it can be assigned, and every
      // instance reports the same value.
      Order = OrderTab.GeneralTemRibbonTab;
    }

    public OrderTab Order { get; }
  }
}
