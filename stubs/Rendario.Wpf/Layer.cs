// Stand-in for Rendario.Wpf.DisplayControls.Layers.Layer of the host's WPF library: a named layer
// control of a display, bound to its layer view model.
using System.Windows.Controls;

namespace Rendario.Wpf.DisplayControls.Layers
{
    public class Layer : ContentControl
    {
        public string LayerName { get; set; }

        public void BindTo<TDisplay>(object viewModel)
        {
            DataContext = viewModel;
        }
    }
}
