namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Utils;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Xaml.Behaviors;

/// <summary>
///     Attached behavior that may be attached to a frame to forward mouse wheel event to the parent window's scroll
///     viewer when
///     the frame's scroll viewer is at its max/min.
/// </summary>
public class ScrollParentWhenAtMaxBehavior : Behavior<FrameworkElement>
{
    /// <inheritdoc />
    protected override void OnAttached()
    {
        base.OnAttached();
        AssociatedObject.PreviewMouseWheel += PreviewMouseWheel;
    }

    /// <inheritdoc />
    protected override void OnDetaching()
    {
        AssociatedObject.PreviewMouseWheel -= PreviewMouseWheel;
        base.OnDetaching();
    }

    /// <summary>
    ///     Triggered when the mouse wheel scrolls. It will raise the same event on the parent window if the frame's scroll
    ///     viewer is already
    ///     at its max. (scrolling down)
    /// </summary>
    /// <param name="sender">The object.</param>
    /// <param name="e">The arguments.</param>
    private void PreviewMouseWheel(object sender, MouseWheelEventArgs e)
    {
        // Takes the first ScrollViewer found depth-first in the frame's visual tree.
        var scrollViewer = GetVisualChild<ScrollViewer>(AssociatedObject);
        if (scrollViewer == null)
        {
            return;
        }

        var offset = scrollViewer.ContentVerticalOffset;

        // we're not at max (going down) or min (going up)
        if ((offset != scrollViewer.ScrollableHeight || e.Delta >= 0)
            && (offset != 0 || e.Delta <= 0))
        {
            return;
        }

        // Handles the original event and raises a fresh MouseWheel event from the frame, which
        // bubbles to the parent scroll viewer.
        e.Handled = true;
        var newEvent = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
        {
            RoutedEvent = UIElement.MouseWheelEvent
        };
        AssociatedObject.RaiseEvent(newEvent);
    }

    /// <summary>
    ///     Gets the visual child.
    /// </summary>
    /// <typeparam name="T">The expected child type</typeparam>
    /// <param name="parent">The parent.</param>
    /// <returns>The child if found.</returns>
    private static T? GetVisualChild<T>(DependencyObject parent)
        where T : Visual
    {
        // Depth-first search that returns null when no visual of type T exists.
        T? child = default;
        var numVisuals = VisualTreeHelper.GetChildrenCount(parent);
        for (var i = 0; i < numVisuals; i++)
        {
            var v = (Visual)VisualTreeHelper.GetChild(parent, i);
            child = v as T;
            if (child == null)
            {
                child = GetVisualChild<T>(v);
            }

            if (child != null)
            {
                break;
            }
        }

        return child;
    }
}
