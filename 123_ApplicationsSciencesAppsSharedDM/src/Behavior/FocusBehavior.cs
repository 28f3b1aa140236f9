/*
 * Lets XAML move keyboard focus by binding a bool attached property. A change to true queues a
 * Focus call on the element's dispatcher. After focusing, the call resets the property to false,
 * so each later true is a new change.
 */
using System;
using System.Windows;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Behavior
{
    public static class FocusBehavior
    {
        public static readonly DependencyProperty IsFocusedProperty = DependencyProperty.RegisterAttached("IsFocused", typeof(bool), typeof(FocusBehavior), new UIPropertyMetadata(false, OnIsFocusedPropertyChanged));

        public static bool GetIsFocused(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsFocusedProperty);
        }

        public static void SetIsFocused(DependencyObject obj, bool value)
        {
            obj.SetValue(IsFocusedProperty, value);
        }

        private static void OnIsFocusedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The cast throws if the property is attached to an object that is not a UIElement.
            var uie = (UIElement)d;
            if ((bool)e.NewValue)
            {
                // hint from: https://stackoverflow.com/questions/33202058/wpf-focusmanager-setfocuseddepencyobject-doesnt-work
                // UIElement.Focus() didn't bring keyboard focus the first time.
                uie.Dispatcher.BeginInvoke(new Action(() =>
                {
                    uie.Focus();
                    // Without this reset, setting true a second time would not count as a change,
                    // and focus would not move again.
                    SetIsFocused(d, false);
                }));
            }
        }
    }
}
