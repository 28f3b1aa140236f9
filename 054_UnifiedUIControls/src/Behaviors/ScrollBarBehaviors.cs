/*
 * Declares an attached IsMinimized flag for scroll bars, true unless set otherwise. No change
 * callback is registered, so setting it has an effect only through whatever reads the property.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace UnifiedUI.Controls.Behaviors
{
    public static class ScrollBarBehaviors
    {
        public static readonly DependencyProperty IsMinimizedProperty = DependencyProperty.RegisterAttached("IsMinimized",
            typeof(bool), typeof(ScrollBarBehaviors), new UIPropertyMetadata(true));

        public static bool GetIsMinimized(ScrollBar scrollBar)
        {
            // Typed to ScrollBar; a null argument throws NullReferenceException.
            return (bool)scrollBar.GetValue(IsMinimizedProperty);
        }

        public static void SetIsMinimized(ScrollBar scrollBar, bool value)
        {
            scrollBar.SetValue(IsMinimizedProperty, value);
        }
    }
}
