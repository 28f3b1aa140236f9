// Stand-in for Rendario.Sdb.ShellInterfaces.ViewModels.Displays.IDisplayAreaViewModel of the host's
// shell: the display area with its image displays (the quads), one of them selected.
using Rendario.Wpf.Collections;

namespace Rendario.Sdb.ShellInterfaces.ViewModels.Displays
{
    public interface IDisplayAreaViewModel
    {
        INotifyingSelectableKeyedList<IImageDisplayViewModel, string> Displays { get; }
    }
}
