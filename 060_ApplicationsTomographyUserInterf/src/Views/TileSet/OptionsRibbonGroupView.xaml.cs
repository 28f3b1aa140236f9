/*
 * Code-behind for a tile set ribbon group view bound to the tile set main view model.
 */
using Applications.Tomography.UserInterfaceWpf.ViewModels.TileSet;

namespace Applications.Tomography.UserInterfaceWpf.Views.TileSet
{
    /// <summary>
    /// Interaction logic for OptionsRibbonGroupView.xaml
    /// </summary>
    public partial class OptionsRibbonGroupView
    {
        public OptionsRibbonGroupView(ITileSetMainViewModel viewModel)
        {
            // Assigned before InitializeComponent, so bindings find it as they are created.
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
