// Stand-in for Rendario.Sdb.ShellInterfaces.ViewModels.Displays.IImageDisplayViewModel of the host's
// shell: one image display, its layers and the layer that takes all input while it is set.
using System.Collections.Generic;
using System.ComponentModel;
using Rendario.Sdb.ShellInterfaces.ViewModels.Displays.Layers;

namespace Rendario.Sdb.ShellInterfaces.ViewModels.Displays
{
    public interface IImageDisplayViewModel : INotifyPropertyChanged
    {
        IList<ILayerViewModel> Layers { get; }

        ILayerViewModel ExclusiveInputLayer { get; set; }
    }
}
