/*
 * Lays out its items as a joined group of buttons inside a StackPanel whose orientation and
 * alignment are bound to this control's properties. Each pass of OnApplyTemplate does four things:
 * it hides unsupported items, inserts Separator items between neighbouring visible items, and
 * gives every visible button a margin and a style. The style depends on the button's position
 * (single, first as left or top, last as right or bottom, or middle) and comes in a transparent or
 * opaque variant chosen by TransparencyMode. The pass runs again whenever the control's size
 * changes and whenever TransparencyMode changes, so styles and separators follow the current
 * items. The three style getters share one decision tree and differ only in the resource keys they
 * look up.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;

namespace UnifiedUI.Controls
{
    /// <summary>
    /// OnApplyTemplate inserts Separator objects into Items itself, so items must be added directly
    /// rather than through ItemsSource, which makes Items read-only.
    /// </summary>
    public class ButtonGroupPanel : ItemsControl
    {
        #region  resource keys

        /// <summary>
        /// Key of the brush used as the separator background; it is applied with
        /// SetResourceReference, so a later change of the resource repaints separators that already
        /// exist.
        /// </summary>
        private const string ListBorderBrushResourceKey = "ListBorderBrush";

        /// <summary>
        /// Style keys passed to FindResource: each button kind has one transparent key for a lone
        /// button plus left, top, right, bottom and center keys in transparent and opaque forms,
        /// and a key not found in reachable resources makes FindResource throw.
        /// </summary>
        private const string ButtonTransparentStyleResourceKey = "TransparentButtonStyle";
        private const string ButtonLeftTransparentStyleResourceKey = "LeftTransparentButtonStyle";
        private const string ButtonLeftStyleResourceKey = "LeftButtonStyle";
        private const string ButtonTopTransparentStyleResourceKey = "TopTransparentButtonStyle";
        private const string ButtonTopStyleResourceKey = "TopButtonStyle";
        private const string ButtonRightTransparentStyleResourceKey = "RightTransparentButtonStyle";
        private const string ButtonRightStyleResourceKey = "RightButtonStyle";
        private const string ButtonBottomTransparentStyleResourceKey = "BottomTransparentButtonStyle";
        private const string ButtonBottomStyleResourceKey = "BottomButtonStyle";
        private const string ButtonCenterTransparentStyleResourceKey = "CenterTransparentButtonStyle";
        private const string ButtonCenterStyleResourceKey = "CenterButtonStyle";

        /// <summary>
        /// Toggle-button keys, with the same layout as the Button keys above.
        /// </summary>
        private const string ToggleButtonTransparentStyleResourceKey = "TransparentToggleButtonStyle";
        private const string ToggleButtonLeftTransparentStyleResourceKey = "LeftTransparentToggleButtonStyle";
        private const string ToggleButtonLeftStyleResourceKey = "LeftToggleButtonStyle";
        private const string ToggleButtonTopTransparentStyleResourceKey = "TopTransparentToggleButtonStyle";
        private const string ToggleButtonTopStyleResourceKey = "TopToggleButtonStyle";
        private const string ToggleButtonRightTransparentStyleResourceKey = "RightTransparentToggleButtonStyle";
        private const string ToggleButtonRightStyleResourceKey = "RightToggleButtonStyle";
        private const string ToggleButtonBottomTransparentStyleResourceKey = "BottomTransparentToggleButtonStyle";
        private const string ToggleButtonBottomStyleResourceKey = "BottomToggleButtonStyle";
        private const string ToggleButtonCenterTransparentStyleResourceKey = "CenterTransparentToggleButtonStyle";
        private const string ToggleButtonCenterStyleResourceKey = "CenterToggleButtonStyle";

        /// <summary>
        /// Repeat-button keys; the lone transparent key has no Style suffix, unlike the others.
        /// </summary>
        private const string RepeatButtonTransparentResourceKey = "TransparentRepeatButton";
        private const string RepeatButtonLeftTransparentStyleResourceKey = "LeftTransparentRepeatButtonStyle";
        private const string RepeatButtonLeftStyleResourceKey = "LeftRepeatButtonStyle";
        private const string RepeatButtonTopTransparentStyleResourceKey = "TopTransparentRepeatButtonStyle";
        private const string RepeatButtonTopStyleResourceKey = "TopRepeatButtonStyle";
        private const string RepeatButtonRightTransparentStyleResourceKey = "RightTransparentRepeatButtonStyle";
        private const string RepeatButtonRightStyleResourceKey = "RightRepeatButtonStyle";
        private const string RepeatButtonBottomTransparentStyleResourceKey = "BottomTransparentRepeatButtonStyle";
        private const string RepeatButtonBottomStyleResourceKey = "BottomRepeatButtonStyle";
        private const string RepeatButtonCenterTransparentStyleResourceKey = "CenterTransparentRepeatButtonStyle";
        private const string RepeatButtonCenterStyleResourceKey = "CenterRepeatButtonStyle";

        #endregion

        #region DependencyProperties

        /// <summary>
        /// Dependency Property.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register(nameof(Orientation), typeof(Orientation), typeof(ButtonGroupPanel),
                new PropertyMetadata(Orientation.Vertical));

        /// <summary>
        /// Dependency Property.
        /// </summary>
        public static readonly DependencyProperty TransparencyModeProperty =
            DependencyProperty.Register(nameof(TransparencyMode), typeof(bool), typeof(ButtonGroupPanel),
                new PropertyMetadata(true, new PropertyChangedCallback(TransparencyModeChanged)));

        #endregion

        #region Fields

        /// <summary>
        /// Margin of 2 on every side, applied to each visible button in every pass.
        /// </summary>
        private Thickness buttonMargin = new Thickness(2);

        /// <summary>
        /// Used when Orientation is Vertical: 4 on the left and right of the flat separator line.
        /// </summary>
        private Thickness verticalSeparatorMargin = new Thickness(4, 0, 4, 0);
        /// <summary>
        /// Used when Orientation is Horizontal: 4 above and below the separator, which the pass
        /// rotates 90 degrees so it stands between side-by-side buttons.
        /// </summary>
        private Thickness horizontalSeparatorMargin = new Thickness(0, 4, 0, 4);
        #endregion

        #region Properties

        /// <summary>
        /// Gets/sets the orientation.
        /// </summary>
        public Orientation Orientation
        {
            get => (Orientation)GetValue(OrientationProperty);
            set => SetValue(OrientationProperty, value);
        }

        /// <summary>
        /// Gets/sets the transparency mode.
        /// </summary>
        public bool TransparencyMode
        {
            get => (bool)GetValue(TransparencyModeProperty);
            set => SetValue(TransparencyModeProperty, value);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Builds the ItemsPanel in code as a StackPanel whose Orientation, HorizontalAlignment and
        /// VerticalAlignment are bound to this control, so a later Orientation change, or the
        /// content alignment that OnApplyTemplate sets, reaches the panel without rebuilding the
        /// template.
        /// </summary>
        public ButtonGroupPanel() : base()
        {
            // SizeChanged also fires on the first layout, so the styling pass runs at least once
            // after the control is measured, and again on every later size change.
            SizeChanged += ButtonGroupPanel_SizeChanged;

            // Instantiate the UIElementAutomationPeer
            var _ = UIElementAutomationPeer.CreatePeerForElement(this);

            ItemsPanel = new ItemsPanelTemplate();

            // The factory only describes the panel; WPF creates the actual StackPanel when the
            // items panel template is instantiated.
            var factory = new FrameworkElementFactory(typeof(StackPanel));
            // set orientation
            factory.SetValue(StackPanel.OrientationProperty, Orientation);
            // bind orientation
            var orientationBinding = new Binding(nameof(Orientation))
            {
                Source = this,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            // This binding is set after SetValue and takes over the Orientation property, keeping
            // the panel in step with this control; its Source is this control, not the
            // DataContext.
            factory.SetBinding(StackPanel.OrientationProperty, orientationBinding);
            // bind horizontalAlignment to HorizontalContentAlignment 
            var horizontalBinding = new Binding(nameof(HorizontalContentAlignment))
            {
                Source = this,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            // OnApplyTemplate sets HorizontalContentAlignment from the orientation, and this
            // binding carries that value to the StackPanel itself.
            factory.SetBinding(StackPanel.HorizontalAlignmentProperty, horizontalBinding);
            // bind verticalAlignment to VerticalContentAlignment 
            var verticalBinding = new Binding(nameof(VerticalContentAlignment))
            {
                Source = this,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            factory.SetBinding(StackPanel.VerticalAlignmentProperty, verticalBinding);
            ItemsPanel.VisualTree = factory;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Occurs when the size of the panel changes.
        /// </summary>
        private void ButtonGroupPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Runs the whole styling pass again; separators already between two items are not
            // added a second time, because the insert loop skips positions next to a Separator.
            OnApplyTemplate();
        }

        #endregion

        #region Callbacks

        /// <summary>
        /// Occurs when TransparencyMode property is changed.
        /// </summary>
        private static void TransparencyModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as ButtonGroupPanel)?.OnApplyTemplate();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Chooses a Button style from the number of visible non-separator items and from the
        /// item's index in Items. Example with Items [A, Separator, B], horizontal, transparent
        /// mode: A at index 0 gets LeftTransparentButtonStyle, B at index 2, which equals Count -
        /// 1, gets RightTransparentButtonStyle, and any item between them gets the center key.
        /// Indexes count separators and collapsed items too, so only the item at index 0 can take
        /// the first-position style.
        /// </summary>
        private Style GetButtonStyle(bool isHorizontal, object item)
        {
            // only one button
            if (HasOnlyOneItem())
            {
                if (!TransparencyMode)
                {
                    // An opaque lone button uses the implicit style keyed by the Button type
                    // instead of a named key.
                    return (Style)FindResource(typeof(Button));
                }
                return (Style)FindResource(ButtonTransparentStyleResourceKey);
            }

            // left
            if (Items.IndexOf(item) == 0)
            {
                // isHorizontal picks between the left key and the top key; vertical groups give
                // their first item the top style.
                if (isHorizontal)
                {
                    if (!TransparencyMode)
                    {
                        return (Style)FindResource(ButtonLeftStyleResourceKey);
                    }
                    return (Style)FindResource(ButtonLeftTransparentStyleResourceKey);
                }
                else
                {
                    if (!TransparencyMode)
                    {
                        return (Style)FindResource(ButtonTopStyleResourceKey);
                    }
                    return (Style)FindResource(ButtonTopTransparentStyleResourceKey);
                }
            }

            // right
            if (Items.IndexOf(item) == Items.Count - 1)
            {
                // For the last item, horizontal groups use the right key and vertical groups use
                // the bottom key.
                if (isHorizontal)
                {
                    if (!TransparencyMode)
                    {
                        return (Style)FindResource(ButtonRightStyleResourceKey);
                    }
                    return (Style)FindResource(ButtonRightTransparentStyleResourceKey);
                }
                else
                {
                    if (!TransparencyMode)
                    {
                        return (Style)FindResource(ButtonBottomStyleResourceKey);
                    }
                    return (Style)FindResource(ButtonBottomTransparentStyleResourceKey);
                }
            }

            // middle stuff
            if (!TransparencyMode)
            {
                // Reached by every item that is neither first nor last in Items.
                return (Style)FindResource(ButtonCenterStyleResourceKey);
            }
            return (Style)FindResource(ButtonCenterTransparentStyleResourceKey);
        }

        /// <summary>
        /// Same decision tree as GetButtonStyle with the toggle-button keys; an opaque lone button
        /// uses the implicit ToggleButton style.
        /// </summary>
        private Style GetToggleButtonStyle(bool isHorizontal, object item)
        {
            // only one button
            if (HasOnlyOneItem())
            {
                if (!TransparencyMode)
                {
                    return (Style)FindResource(typeof(ToggleButton));
                }
                return (Style)FindResource(ToggleButtonTransparentStyleResourceKey);
            }

            // left
            if (Items.IndexOf(item) == 0)
            {
                if (isHorizontal)
                {
                    if (!TransparencyMode)
                    {
                        return (Style)FindResource(ToggleButtonLeftStyleResourceKey);
                    }
                    return (Style)FindResource(ToggleButtonLeftTransparentStyleResourceKey);
                }
                else
                {
                    if (!TransparencyMode)
                    {
                        return (Style)FindResource(ToggleButtonTopStyleResourceKey);
                    }
                    return (Style)FindResource(ToggleButtonTopTransparentStyleResourceKey);
                }
            }

            // right
            if (Items.IndexOf(item) == Items.Count - 1)
            {
                if (isHorizontal)
                {
                    if (!TransparencyMode)
                    {
                        return (Style)FindResource(ToggleButtonRightStyleResourceKey);
                    }
                    return (Style)FindResource(ToggleButtonRightTransparentStyleResourceKey);
                }
                else
                {
                    if (!TransparencyMode)
                    {
                        return (Style)FindResource(ToggleButtonBottomStyleResourceKey);
                    }
                    return (Style)FindResource(ToggleButtonBottomTransparentStyleResourceKey);
                }
            }

            // middle stuff
            if (!TransparencyMode)
            {
                return (Style)FindResource(ToggleButtonCenterStyleResourceKey);
            }
            return (Style)FindResource(ToggleButtonCenterTransparentStyleResourceKey);
        }

        /// <summary>
        /// Same decision tree again with the repeat-button keys; an opaque lone button uses the
        /// implicit RepeatButton style.
        /// </summary>
        private Style GetRepeatButtonStyle(bool isHorizontal, object item)
        {
            // only one button
            if (HasOnlyOneItem())
            {
                if (!TransparencyMode)
                {
                    return (Style)FindResource(typeof(RepeatButton));
                }
                return (Style)FindResource(RepeatButtonTransparentResourceKey);
            }

            // left
            if (Items.IndexOf(item) == 0)
            {
                if (isHorizontal)
                {
                    if (!TransparencyMode)
                    {
                        return (Style)FindResource(RepeatButtonLeftStyleResourceKey);
                    }
                    return (Style)FindResource(RepeatButtonLeftTransparentStyleResourceKey);
                }
                else
                {
                    if (!TransparencyMode)
                    {
                        return (Style)FindResource(RepeatButtonTopStyleResourceKey);
                    }
                    return (Style)FindResource(RepeatButtonTopTransparentStyleResourceKey);
                }
            }

            // right
            if (Items.IndexOf(item) == Items.Count - 1)
            {
                if (isHorizontal)
                {
                    if (!TransparencyMode)
                    {
                        return (Style)FindResource(RepeatButtonRightStyleResourceKey);
                    }
                    return (Style)FindResource(RepeatButtonRightTransparentStyleResourceKey);
                }
                else
                {
                    if (!TransparencyMode)
                    {
                        return (Style)FindResource(RepeatButtonBottomStyleResourceKey);
                    }
                    return (Style)FindResource(RepeatButtonBottomTransparentStyleResourceKey);
                }
            }

            // middle stuff
            if (!TransparencyMode)
            {
                return (Style)FindResource(RepeatButtonCenterStyleResourceKey);
            }
            return (Style)FindResource(RepeatButtonCenterTransparentStyleResourceKey);
        }

        /// <summary>
        /// Counts items that are visible and not a Separator, and returns true only when that count
        /// is exactly one, so zero or several visible buttons both give false. Every item must be a
        /// FrameworkElement for the Visibility read.
        /// </summary>
        private bool HasOnlyOneItem()
        {
            var visibleItemsCounter = 0;
            foreach (var item in Items)
            {
                if ((item as FrameworkElement).Visibility == Visibility.Visible && !(item is Separator))
                {
                    visibleItemsCounter++;
                }

            }
            return (visibleItemsCounter == 1);
        }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// The order of steps matters. Unsupported items are collapsed first, so they are not
        /// counted and get no separator after them. Separators are inserted next, and content
        /// alignment is set from Orientation. Last, each visible item is styled, with
        /// HasOnlyOneItem and the index tests seeing the final Items including the new separators.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // handle unsupported items
            foreach (var item in Items)
            {
                // CheckBox and RadioButton derive from ToggleButton and would pass the type test
                // below, so they are rejected here and collapsed before styling.
                if (item is CheckBox || item is RadioButton)
                {
                    (item as FrameworkElement).Visibility = Visibility.Collapsed;
                    // The item stays in Items, only collapsed; the warning goes to whatever trace
                    // listeners are configured.
                    Trace.TraceWarning(string.Format("'{0}' is not supported. " +
                        "Only System.Windows.Controls.Button, System.Windows.Controls.Primitives.ToogleButton, System.Windows.Controls.Primitives.RepeatButton, " +
                        "UnifiedUI.Controls.ImageButton, UnifiedUI.Controls.ImageToggleButton and UnifiedUI.Controls.FlowToggleButton are supported types.", item));
                }
                else if (!(item is Separator || item is ImageButton || item is ImageToggleButton || item is FlowToggleButton
                    || item is RepeatButton || item is ToggleButton || item is Button))
                {
                    (item as FrameworkElement).Visibility = Visibility.Collapsed;
                    Trace.TraceWarning(string.Format("'{0}' is not supported. " +
                        "Only System.Windows.Controls.Button, System.Windows.Controls.Primitives.ToogleButton, System.Windows.Controls.Primitives.RepeatButton, " +
                        "UnifiedUI.Controls.ImageButton, UnifiedUI.Controls.ImageToggleButton and UnifiedUI.Controls.FlowToggleButton are supported types.", item));
                }
            }

            // insert separators
            for (var i = Items.Count - 1; i >= 1; i--)
            {
                // Walks backwards so each insert at i shifts only items already visited. Example
                // with [A, B, C]: i=2 gives [A, B, S, C], then i=1 gives [A, S, B, S, C]. Pairs
                // already split by a separator are skipped, so later passes add nothing.
                if (Items[i - 1] is Separator || Items[i] is Separator)
                {
                    continue;
                }

                // No separator is inserted after a collapsed item. Example with [A, X, B] where X
                // is collapsed: only i=1 inserts, giving [A, S, X, B], which shows as A | B.
                if ((Items[i - 1] as FrameworkElement).Visibility != Visibility.Visible)
                {
                    continue;
                }

                Items.Insert(i, new Separator());
            }

            // The panel is centered along the stacking direction and stretched across it:
            // horizontal groups get Center and Stretch, vertical groups get Stretch and Center,
            // passed to the StackPanel through the constructor bindings.
            var isHorizontal = Orientation == Orientation.Horizontal;
            if (isHorizontal)
            {
                HorizontalContentAlignment = HorizontalAlignment.Center;
                VerticalContentAlignment = VerticalAlignment.Stretch;
            }
            else
            {
                HorizontalContentAlignment = HorizontalAlignment.Stretch;
                VerticalContentAlignment = VerticalAlignment.Center;
            }

            // Only visible items are restyled; collapsed items keep whatever style and margin they
            // had.
            foreach (var item in Items)
            {
                // skip not visible items
                if ((item as FrameworkElement).Visibility != Visibility.Visible)
                {
                    continue;
                }

                if (item is Separator separator)
                {
                    // With a single visible button no divider is wanted, so each visible separator
                    // is collapsed.
                    if (HasOnlyOneItem())
                    {
                        separator.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        // Set as a dynamic resource reference, so the separator follows later
                        // changes to ListBorderBrush.
                        separator.SetResourceReference(Control.BackgroundProperty, ListBorderBrushResourceKey);

                        if (isHorizontal)
                        {
                            separator.Margin = horizontalSeparatorMargin;
                            separator.HorizontalAlignment = HorizontalAlignment.Center;
                            separator.VerticalAlignment = VerticalAlignment.Stretch;
                            // Rotating by 90 turns the separator's horizontal line into a vertical
                            // divider; as a LayoutTransform, layout measures the rotated size
                            // rather than the original one.
                            separator.LayoutTransform = new RotateTransform(90);
                            separator.SnapsToDevicePixels = true;
                        }
                        else
                        {
                            separator.Margin = verticalSeparatorMargin;
                            separator.HorizontalAlignment = HorizontalAlignment.Stretch;
                            separator.VerticalAlignment = VerticalAlignment.Center;
                            // A zero rotation replaces any 90-degree rotation left from an earlier
                            // horizontal pass on the same separator.
                            separator.LayoutTransform = new RotateTransform(0);
                            separator.SnapsToDevicePixels = true;
                        }
                    }
                }
                else if (item is ImageButton || item is System.Windows.Controls.Button)
                {
                    (item as FrameworkElement).Margin = buttonMargin;
                    (item as FrameworkElement).Style = GetButtonStyle(isHorizontal, item);
                }
                else if (item is ImageToggleButton || item is ToggleButton)
                {
                    (item as FrameworkElement).Margin = buttonMargin;
                    (item as FrameworkElement).Style = GetToggleButtonStyle(isHorizontal, item);
                }
                else if (item is FlowToggleButton)
                {
                    // set margin only, since there are not dedicated styles for this type.
                    (item as FrameworkElement).Margin = buttonMargin;
                }
                else if (item is RepeatButton)
                {
                    (item as FrameworkElement).Margin = buttonMargin;
                    (item as FrameworkElement).Style = GetRepeatButtonStyle(isHorizontal, item);
                }
            }
        }

        #endregion
    }
}
