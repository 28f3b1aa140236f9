// Stand-in for Rendario.XTUI.Infrastructure.Interface.Utilities.DisplayHelper of the xT
// user-interface host: keeps, for each layer view model, the factory that builds its view.
using System;
using System.Collections.Generic;

namespace Rendario.XTUI.Infrastructure.Interface.Utilities
{
    public static class DisplayHelper
    {
        private static readonly Dictionary<object, Func<object>> viewFactories = new Dictionary<object, Func<object>>();

        public static void RegisterViewFactory(object viewModel, Func<object> viewFactory)
        {
            lock (viewFactories)
            {
                viewFactories[viewModel] = viewFactory;
            }
        }
    }
}
