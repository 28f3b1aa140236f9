/*
 * Declares an attached IsMinimized flag for scroll viewers, true by default, with typed accessors.
 * No change callback is registered, so any effect comes from whatever reads the flag.
 */
using System.Windows;
using System.Windows.Controls;

namespace UnifiedUI.Controls.Behaviors
{
    public static class ScrollViewerBehaviors
    {

        public static readonly DependencyProperty IsMinimizedProperty = DependencyProperty.RegisterAttached("IsMinimized",
            typeof(bool), typeof(ScrollViewerBehaviors), new UIPropertyMetadata(true));

        public static bool GetIsMinimized(ScrollViewer scrollViewer)
        {
            // A null argument throws NullReferenceException; there is no null default as in
            // ExpanderBehavior.
            return (bool)scrollViewer.GetValue(IsMinimizedProperty);
        }

        public static void SetIsMinimized(ScrollViewer scrollViewer, bool value)
        {
            scrollViewer.SetValue(IsMinimizedProperty, value);
        }
    }
}
