/*
 * Shows, hides and reports the visibility of an overlay on a microscope UI. Each call first uses
 * reflection to check that the IMicroscopeUI type can be found, then resolves an implementation
 * from the global ServiceLocator. If either step yields nothing, the call does nothing or reports
 * false.
 */
using System;

using System.Reflection;
using System.ServiceModel;
using Microsoft.Practices.ServiceLocation;
using Rendario.XTUI.Infrastructure.Interface.Applications;
using Rendario.Applications.xTUIServices;

namespace Rendario.XTUI.IFastModule
{
    /// <summary>
    /// WCF shares a single service instance and runs only one call at a time.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single, MaxItemsInObjectGraph = Int32.MaxValue)]
    public class EasyLiftUIService : IEasyLiftUI
    {
        public void HideEasyLiftUI()
        {
            if (MicroscopeUIExists())
            {
                if (ServiceLocator.Current.GetInstance<IMicroscopeUI>() is IMicroscopeUI microscopeUI)
                {
                    microscopeUI.HideEasyLiftOverlay();
                }
            }
        }

        public bool IsAvailable()
        {
            return MicroscopeUIExists();
        }

        public void ShowEasyLiftUI()
        {
            if (MicroscopeUIExists())
            {
                if (ServiceLocator.Current.GetInstance<IMicroscopeUI>() is IMicroscopeUI microscopeUI)
                {
                    microscopeUI.ShowEasyLiftOverlay();
                }
            }
        }

        /// <summary>
        /// Returns false both when the type is absent and when resolution gives no IMicroscopeUI.
        /// </summary>
        public bool IsEasyLiftUIVisible()
        {
            if (MicroscopeUIExists())
            {
                if (ServiceLocator.Current.GetInstance<IMicroscopeUI>() is IMicroscopeUI microscopeUI)
                {
                    return microscopeUI.IsEasyLiftOverlayVisible;
                }
            }
            return false;
        }

        /// <summary>
        /// Assembly.Load throws if the assembly cannot be loaded, while a missing type only gives
        /// null and so false.
        /// </summary>
        private bool MicroscopeUIExists()
        {
            return Assembly.Load("Rendario.XTUI.Infrastructure.Interface").GetType("Rendario.XTUI.Infrastructure.Interface.Applications.IMicroscopeUI") != null;
        }
    }
}
