using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Utils
{
    /// <summary>
    /// Finds elements of a type below an element in the visual tree, depth first.
    /// </summary>
    public static class VisualTreeHelperExtension
    {
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject parent) where T : DependencyObject
        {
            if (parent == null)
            {
                yield break;
            }

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is T found)
                {
                    yield return found;
                }

                foreach (var descendant in FindVisualChildren<T>(child))
                {
                    yield return descendant;
                }
            }
        }

        /// <summary>
        /// The first element of the type below the parent; null when there is none.
        /// </summary>
        public static T FindChild<T>(DependencyObject parent) where T : DependencyObject
        {
            foreach (var child in FindVisualChildren<T>(parent))
            {
                return child;
            }

            return null;
        }
    }
}
