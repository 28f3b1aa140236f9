/*
 * Lets a remote caller change the display area's selected display by its position in the Displays
 * collection. One shared service instance handles calls one at a time.
 */
using System.ServiceModel;

using Rendario.Applications.xTUIServices;
using Rendario.Sdb.ShellInterfaces.ViewModels.Displays;

using Microsoft.Practices.ServiceLocation;

namespace Rendario.XTUI.IFastModule
{
    #region IXtQuadUI Implementation

    [ServiceBehavior(
        InstanceContextMode = InstanceContextMode.Single,
        ConcurrencyMode = ConcurrencyMode.Single,
        MaxItemsInObjectGraph = int.MaxValue)]
    public class XtQuadUIService : IXtQuadUI
    {
        public bool IsAvailable()
        {
            return true;
        }

        public void SetQuad(int index)
        {
            var displayArea = ServiceLocator.Current.GetInstance<IDisplayAreaViewModel>();

            if (displayArea != null)
            {
                // The index goes to the Displays indexer as given. Making that display the
                // SelectedItem changes which display PatterningUIService reads its graphics from.
                IImageDisplayViewModel image = displayArea.Displays[index];
                displayArea.Displays.SelectedItem = image;
            }
        }
    }

    #endregion IXtQuadUI Implementation
}
