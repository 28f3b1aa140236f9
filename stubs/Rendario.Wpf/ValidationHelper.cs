// Stand-in for Rendario.Wpf.ViewModels.ValidationHelper of the host's WPF library: argument checks.
using System;

namespace Rendario.Wpf.ViewModels
{
    public static class ValidationHelper
    {
        public static void ValidateNonNull(object value, string name)
        {
            if (value == null)
            {
                throw new ArgumentNullException(name);
            }
        }
    }
}
