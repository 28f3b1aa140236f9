/*
 * Stores an attached HeaderSize value for expanders, defaulting to Medium. Nothing in the class
 * acts on the value; it only keeps it, to be read by whatever queries the property.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;

namespace UnifiedUI.Controls.Behaviors
{
    public class ExpanderBehavior : Behavior<Expander>
    {

        /// <summary>
        /// Identifies the HeaderSize dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderSizeProperty =
            DependencyProperty.RegisterAttached("HeaderSize", typeof(HeaderSizeEnum), typeof(ExpanderBehavior),
                new UIPropertyMetadata(HeaderSizeEnum.Medium));

        public static HeaderSizeEnum GetHeaderSize(DependencyObject obj)
        {
            // A null object gives Medium, the same as the registered default, so callers never get
            // an unset value.
            return (obj == null)
                ? HeaderSizeEnum.Medium
                : (HeaderSizeEnum)obj.GetValue(HeaderSizeProperty);
        }

        public static void SetHeaderSize(DependencyObject obj, HeaderSizeEnum value)
        {
            obj?.SetValue(HeaderSizeProperty, value);
        }
    }
}
