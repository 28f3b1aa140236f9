/*
 * Lets outside callers reach the editable graphics of the currently selected display: it reports
 * how many graphics that layer holds, or selects all of them. Both operations get the display area
 * view model from the service locator, take the selected display, and use its first layer that is
 * an EditableGraphicsLayerViewModel. The service attribute keeps one shared instance that handles
 * calls one at a time.
 */
using System.Linq;
using System.ServiceModel;
using Rendario.Sdb.ShellInterfaces.ViewModels.Displays;
using Rendario.Wpf.DisplayControls.ViewModels.Displays.Layers.EditableGraphics;
using Rendario.Wpf.Collections;
using Microsoft.Practices.ServiceLocation;
using Rendario.Wpf.DisplayControls.ViewModels.Displays.Layers.EditableGraphics.Graphics;
using Rendario.Sdb.ViewModels.Displays.Layers.EditableGraphics;


namespace Rendario.XTUI.IFastModule
{
    [ServiceBehavior(
        InstanceContextMode = InstanceContextMode.Single,
        ConcurrencyMode = ConcurrencyMode.Single,
        MaxItemsInObjectGraph = int.MaxValue)]
    public class PatterningUIService : IPatterningUI
    {
        public bool IsAvailable()
        {
            return true;
        }

        public int GetGraphicsCount()
        {
            var displayArea = ServiceLocator.Current.GetInstance<IDisplayAreaViewModel>();

            if (displayArea != null)
            {
                // Only the first editable graphics layer of the selected display is used, even if
                // that display has more than one.
                var viewModel = displayArea.Displays.SelectedItem
                    .Layers.FirstOrDefault(vm => vm is EditableGraphicsLayerViewModel)
                    as EditableGraphicsLayerViewModel;
                if (viewModel != null)
                {
                    return viewModel.Graphics.Count;
                }
            }
            // Returns -1 when no display area is registered or the selected display has no
            // editable graphics layer. This lets callers tell that case apart from an empty layer,
            // which returns 0.
            return -1;
        }

        public void SelectAllPatterns()
        {
            var displayArea = ServiceLocator.Current.GetInstance<IDisplayAreaViewModel>();

            if (displayArea != null)
            {
                var viewModel = displayArea.Displays.SelectedItem
                    .Layers.FirstOrDefault(vm => vm is EditableGraphicsLayerViewModel)
                    as EditableGraphicsLayerViewModel;
                if (viewModel != null)
                {
                    CollectionHelper.SelectAll(viewModel.Graphics);
                }
            }
        }
    }
}
