using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace UnifiedUI.Utils.Helpers
{
    /// <summary>
    /// Walks the visual tree (and the logical tree where an element is not a visual).
    /// </summary>
    public static class TreeHelper
    {
        /// <summary>
        /// The nearest parent of the given type, or null.
        /// </summary>
        public static T FindAncestor<T>(DependencyObject child) where T : DependencyObject
        {
            DependencyObject parent = GetParent(child);
            while (parent != null && !(parent is T))
            {
                parent = GetParent(parent);
            }
            return parent as T;
        }

        /// <summary>
        /// The first descendant of the given type whose Name is childName (any name when childName
        /// is null or empty), searched depth first, or null.
        /// </summary>
        public static T FindChild<T>(this DependencyObject parent, string childName) where T : DependencyObject
        {
            if (parent == null)
            {
                return null;
            }
            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is T typed && (string.IsNullOrEmpty(childName) || (child is FrameworkElement element && element.Name == childName)))
                {
                    return typed;
                }
                T found = FindChild<T>(child, childName);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// The first visual descendant of the given type, or null.
        /// </summary>
        public static T FindVisualChild<T>(DependencyObject parent) where T : DependencyObject
        {
            return FindChild<T>(parent, null);
        }

        /// <summary>
        /// Every visual descendant of the given type, depth first.
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject parent) where T : DependencyObject
        {
            if (parent == null)
            {
                yield break;
            }
            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is T typed)
                {
                    yield return typed;
                }
                foreach (T descendant in FindVisualChildren<T>(child))
                {
                    yield return descendant;
                }
            }
        }

        private static DependencyObject GetParent(DependencyObject child)
        {
            if (child is Visual || child is System.Windows.Media.Media3D.Visual3D)
            {
                return VisualTreeHelper.GetParent(child) ?? LogicalTreeHelper.GetParent(child);
            }
            return LogicalTreeHelper.GetParent(child);
        }
    }
}
