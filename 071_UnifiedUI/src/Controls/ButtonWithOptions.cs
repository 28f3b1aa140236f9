/*
 * Implements a split button: the template supplies a main button and a drop-down button, and the
 * entries declared inside the control in XAML become the items of a ContextMenu that the drop-down
 * opens. EnsureContextMenuIsValid creates that menu lazily, on the first read of Items or the
 * first change to a placement property, and hooks its Opened and Closed events so
 * IsContextMenuOpen follows the menu. Setting IsContextMenuOpen opens or closes the menu, and the
 * placement, rectangle and offset properties are copied onto the menu whenever they change.
 * OnApplyTemplate wires the drop-down click and links the pressed, mouse-over and enabled states
 * of the two template buttons to properties of this control.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;

namespace UnifiedUI.Controls
{
    /// <summary>
    /// Because Items is the content property, child elements written inside the control in XAML are
    /// added to the context menu rather than becoming its Content.
    /// </summary>
    [TemplatePart(Name = "PART_DropDown", Type = typeof(ButtonWithOptions))]
    [ContentProperty("Items")]
    [DefaultProperty("Items")]
    public class ButtonWithOptions : ContentControl, ICommandSource
    {
        /// <summary>
        /// All of these are assigned in the static constructor; the four placement fields reuse the
        /// ContextMenuService attached properties through AddOwner instead of registering new ones.
        /// </summary>
        public static readonly DependencyProperty HorizontalOffsetProperty;
        public static readonly DependencyProperty IsContextMenuOpenProperty;
        public static readonly DependencyProperty PlacementProperty;
        public static readonly DependencyProperty PlacementRectangleProperty;
        public static readonly DependencyProperty VerticalOffsetProperty;
        public static readonly DependencyProperty IsDropDownButtonPressedProperty;
        public static readonly DependencyProperty IsDropDownButtonMouseOverProperty;
        public static readonly DependencyProperty IsMainButtonEnabledProperty;
        public static readonly DependencyProperty IsMainButtonPressedProperty;
        public static readonly DependencyProperty CommandProperty;
        public static readonly DependencyProperty CommandParameterProperty;
        public static readonly DependencyProperty CommandTargetProperty;

        static ButtonWithOptions()
        {
            CommandProperty = DependencyProperty.Register("Command", typeof(ICommand), typeof(ButtonWithOptions), new PropertyMetadata(null));
            CommandParameterProperty = DependencyProperty.Register("CommandParameter", typeof(object), typeof(ButtonWithOptions), new PropertyMetadata(null));
            CommandTargetProperty = DependencyProperty.Register("CommandTarget", typeof(IInputElement), typeof(ButtonWithOptions), new PropertyMetadata(null));
            // Makes WPF look up the theme style keyed by this type; that style's template must
            // contain the PART_DropDown and MainButton elements that OnApplyTemplate searches for.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ButtonWithOptions), new FrameworkPropertyMetadata(typeof(ButtonWithOptions)));

            IsContextMenuOpenProperty = DependencyProperty.Register("IsContextMenuOpen", typeof(bool), typeof(ButtonWithOptions), 
                new FrameworkPropertyMetadata(false, OnIsContextMenuOpenChanged));

            // A default value never raises its change callback, so the Bottom default reaches the
            // menu only because EnsureContextMenuIsValid copies Placement when it creates the
            // menu.
            PlacementProperty = ContextMenuService.PlacementProperty.AddOwner(typeof(ButtonWithOptions), new FrameworkPropertyMetadata(PlacementMode.Bottom, OnPlacementChanged));

            PlacementRectangleProperty = ContextMenuService.PlacementRectangleProperty.AddOwner(typeof(ButtonWithOptions),
                new FrameworkPropertyMetadata(Rect.Empty, OnPlacementRectangleChanged));

            HorizontalOffsetProperty = ContextMenuService.HorizontalOffsetProperty.AddOwner(typeof(ButtonWithOptions),
                new FrameworkPropertyMetadata((double)0, OnHorizontalOffsetChanged));

            VerticalOffsetProperty = ContextMenuService.VerticalOffsetProperty.AddOwner(typeof(ButtonWithOptions),
                new FrameworkPropertyMetadata((double)0, OnVerticalOffsetChanged));

            // These four are fed by bindings set in OnApplyTemplate, so triggers on this control
            // can react to the state of the inner buttons.
            IsDropDownButtonPressedProperty = DependencyProperty.Register("IsDropDownButtonPressed", typeof(bool), typeof(ButtonWithOptions), new PropertyMetadata(false));
            IsDropDownButtonMouseOverProperty = DependencyProperty.Register("IsDropDownButtonMouseOver", typeof(bool), typeof(ButtonWithOptions), new PropertyMetadata(false));
            IsMainButtonEnabledProperty = DependencyProperty.Register("IsMainButtonEnabled", typeof(bool), typeof(ButtonWithOptions), new PropertyMetadata(true));
            IsMainButtonPressedProperty = DependencyProperty.Register("IsMainButtonPressed", typeof(bool), typeof(ButtonWithOptions), new PropertyMetadata(false));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // If the template has no element by this name, or it is not a ButtonBase, the
            // drop-down click handler and the two state bindings are skipped.
            var dropdown = Template.FindName("PART_DropDown", this) as ButtonBase;
            if (dropdown != null)
            {
                // Reading Items creates the menu if needed. The count is checked only here, when
                // the template is applied, so the visibility chosen now is not revisited as items
                // are added or removed later.
                if (Items.Count == 0)
                {
                    dropdown.Visibility = Visibility.Collapsed;
                }
                dropdown.Click += Dropdown_Click;

                // The inner button is the source, so IsDropDownButtonPressed and
                // IsDropDownButtonMouseOver change whenever that button's own state does.
                var IsDropDownButtonPressedBinding = new Binding("IsPressed") { Source = dropdown, Mode = BindingMode.OneWay };
                SetBinding(IsDropDownButtonPressedProperty, IsDropDownButtonPressedBinding);
                var IsDropDownButtonMouseOverBiding = new Binding("IsMouseOver") { Source = dropdown, Mode = BindingMode.OneWay };
                SetBinding(IsDropDownButtonMouseOverProperty, IsDropDownButtonMouseOverBiding);
            }

            var main = Template.FindName("MainButton", this) as ButtonBase;
            if (main != null)
            {
                // Binds the main button's IsEnabled to IsMainButtonEnabled, so the main part can
                // be disabled while the drop-down part stays usable.
                var IsMainButtonEnabledBiding = new Binding("IsMainButtonEnabled") { Source = this, Mode = BindingMode.TwoWay };
                main.SetBinding(IsEnabledProperty, IsMainButtonEnabledBiding);
                var IsMainButtonPressedBinding = new Binding("IsPressed") { Source = main, Mode = BindingMode.OneWay };
                SetBinding(IsMainButtonPressedProperty, IsMainButtonPressedBinding);
            }
        }


        /// <summary>
        /// Never returns null: the getter creates the menu first, so even a read such as
        /// Items.Count leaves a ContextMenu attached to the control.
        /// </summary>
        public ItemCollection Items
        {
            get
            {
                EnsureContextMenuIsValid();
                return ContextMenu.Items;
            }
        }

        public bool IsContextMenuOpen
        {
            get { return (bool)GetValue(IsContextMenuOpenProperty); }
            set { SetValue(IsContextMenuOpenProperty, value); }
        }

        public bool IsDropDownButtonPressed
        {
            get { return (bool)GetValue(IsDropDownButtonPressedProperty); }
        }

        public bool IsMainButtonEnabled
        {
            get { return (bool)GetValue(IsMainButtonEnabledProperty); }
            set { SetValue(IsMainButtonEnabledProperty, value); }
        }

        public bool IsDropDownButtonMouseOver
        {
            get { return (bool)GetValue(IsDropDownButtonMouseOverProperty); }
        }

        public bool IsMainButtonPressed
        {
            get { return (bool)GetValue(IsMainButtonPressedProperty); }
        }

        public PlacementMode Placement
        {
            get { return (PlacementMode)GetValue(PlacementProperty); }
            set { SetValue(PlacementProperty, value); }
        }

        public Rect PlacementRectangle
        {
            get { return (Rect)GetValue(PlacementRectangleProperty); }
            set { SetValue(PlacementRectangleProperty, value); }
        }

        public double HorizontalOffset
        {
            get { return (double)GetValue(HorizontalOffsetProperty); }
            set { SetValue(HorizontalOffsetProperty, value); }
        }

        public double VerticalOffset
        {
            get { return (double)GetValue(VerticalOffsetProperty); }
            set { SetValue(VerticalOffsetProperty, value); }
        }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        public IInputElement CommandTarget
        {
            get { return (IInputElement)GetValue(CommandTargetProperty); }
            set { SetValue(CommandTargetProperty, value); }
        }

        /// <summary>
        /// Does nothing while the menu is empty, so setting IsContextMenuOpen to true with no items
        /// leaves the menu closed. The IsOpen comparisons stop a loop: when the drop-down opens the
        /// menu directly, the Opened handler sets IsContextMenuOpen to true, this callback runs,
        /// finds the menu already open and changes nothing.
        /// </summary>
        private static void OnIsContextMenuOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var button = (ButtonWithOptions)d;

            button.EnsureContextMenuIsValid();

            if (!button.ContextMenu.HasItems)
                return;

            bool isOpen = (bool)e.NewValue;
            if (isOpen && !button.ContextMenu.IsOpen)
            {
                button.ContextMenu.IsOpen = true;
            }
            else if (!isOpen && button.ContextMenu.IsOpen)
            {
                button.ContextMenu.IsOpen = false;
            }
        }

        private static void OnPlacementChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ButtonWithOptions fe = d as ButtonWithOptions;

            if (fe == null)
                return;

            // Creating the menu here copies Placement, which already holds the new value, so for a
            // new menu the assignment below only repeats it.
            fe.EnsureContextMenuIsValid();

            fe.ContextMenu.Placement = (PlacementMode)e.NewValue;
        }

        private static void OnPlacementRectangleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ButtonWithOptions fe = d as ButtonWithOptions;

            if (fe == null)
                return;

            fe.EnsureContextMenuIsValid();

            fe.ContextMenu.PlacementRectangle = (Rect)e.NewValue;
        }

        private static void OnHorizontalOffsetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ButtonWithOptions fe = d as ButtonWithOptions;

            if (fe == null)
                return;

            fe.EnsureContextMenuIsValid();

            fe.ContextMenu.HorizontalOffset = (double)e.NewValue;
        }

        private static void OnVerticalOffsetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var fe = d as ButtonWithOptions;

            if (fe == null)
                return;

            fe.EnsureContextMenuIsValid();

            fe.ContextMenu.VerticalOffset = (double)e.NewValue;
        }

        /// <summary>
        /// Only a missing menu is created; a ContextMenu assigned from outside is used as it is,
        /// without the PlacementTarget or the Opened and Closed handlers set below.
        /// </summary>
        private void EnsureContextMenuIsValid()
        {
            if (ContextMenu == null)
            {
                ContextMenu = new ContextMenu();
                ContextMenu.PlacementTarget = this;
                ContextMenu.Placement = this.Placement;
                // These handlers keep IsContextMenuOpen in step with the menu, including when the
                // menu closes on its own, such as after an item is chosen or a click lands
                // elsewhere.
                ContextMenu.Opened += (sender, routedEventArgs) => IsContextMenuOpen = true;
                ContextMenu.Closed += (sender, routedEventArgs) => IsContextMenuOpen = false;
            }
        }

        /// <summary>
        /// Toggles from IsContextMenuOpen rather than from the menu: with it false, the menu opens
        /// and the Opened handler sets it true; the next click then sets IsOpen to false.
        /// </summary>
        private void OnDropdown()
        {
            EnsureContextMenuIsValid();

            if (!ContextMenu.HasItems)
                return;

            ContextMenu.IsOpen = !IsContextMenuOpen;
        }

        private void Dropdown_Click(object sender, RoutedEventArgs e)
        {
            OnDropdown();
            // Marking the click handled stops it from bubbling to ancestors of the control.
            e.Handled = true;
        }
    }
}
