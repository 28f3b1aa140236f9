// Stand-in for UnifiedUI.Ribbon.Core of the UnifiedUI ribbon library, which loads the ribbon's theme into an application.
// The theme's XAML is in no part, so nothing is merged: the ribbon keeps the WPF default look.
using System;
using System.Windows;

namespace UnifiedUI.Ribbon
{
    public static class Core
    {
        public static void LoadStyle(Application application)
        {
            if (application == null)
            {
                throw new ArgumentNullException(nameof(application));
            }
        }
    }
}
