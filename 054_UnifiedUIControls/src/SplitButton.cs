/*
 * A WPF button with a main part and a drop-down part, whose drop-down items live in a ContextMenu
 * that the control creates itself the first time it needs one. Items, IsContextMenuOpen,
 * Placement, PlacementRectangle and the two offsets are forwarded to that menu by property-changed
 * callbacks, and each callback first calls EnsureContextMenuIsValid so that the menu exists. The
 * menu's Opened and Closed events write IsContextMenuOpen back, so the flag and the menu stay in
 * step whichever side changes first. OnApplyTemplate finds the MainButton and PART_DropDown
 * template parts, hooks their Click events and binds their pressed and mouse-over state into this
 * control's properties. A click on the main part is raised again as this control's Click event,
 * while a click on the drop-down part toggles the menu.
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
    [ContentProperty("Items")]
    [DefaultProperty("Items")]
    [TemplatePart(Name = "PART_DropDown", Type = typeof(SplitButton))]
    public class SplitButton : ContentControl, ICommandSource
    {
        /// <summary>
        /// A bubbling routed event, raised by SplitButton_Click with the event args of the main
        /// part's click.
        /// </summary>
        public static RoutedEvent ClickEvent = EventManager.RegisterRoutedEvent("Click", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SplitButton));
        public event RoutedEventHandler Click
        {
            add
            {
                AddHandler(ClickEvent, value);
            }
            remove
            {
                RemoveHandler(ClickEvent, value);
            }
        }

        #region ContentMenu :: copies from ContextMenu

        /// <summary>
        /// Reading Items creates the context menu if needed. Because Items is the content property,
        /// child elements written in XAML go straight into the menu's item collection.
        /// </summary>
        public ItemCollection Items
        {
            get
            {
                EnsureContextMenuIsValid();
                return ContextMenu.Items;
            }
        }

        /// <summary>
        /// Setting this opens or closes the menu through OnIsContextMenuOpenChanged. The menu's own
        /// Opened and Closed events set it back, so it can be bound in either direction.
        /// </summary>
        public static readonly DependencyProperty IsContextMenuOpenProperty =
            DependencyProperty.Register("IsContextMenuOpen", typeof(bool), typeof(SplitButton), new FrameworkPropertyMetadata(false, OnIsContextMenuOpenChanged));

        public bool IsContextMenuOpen
        {
            get => (bool)GetValue(IsContextMenuOpenProperty);
            set => SetValue(IsContextMenuOpenProperty, value);
        }

        /// <summary>
        /// Has only a getter. Its value comes from the one-way binding to the drop-down part's
        /// IsPressed, which is set in OnApplyTemplate.
        /// </summary>
        public static readonly DependencyProperty IsDropDownButtonPressedProperty =
            DependencyProperty.Register("IsDropDownButtonPressed", typeof(bool), typeof(SplitButton), new PropertyMetadata(false));

        public bool IsDropDownButtonPressed => (bool)GetValue(IsDropDownButtonPressedProperty);

        /// <summary>
        /// Two-way bound to the main part's IsEnabled in OnApplyTemplate. It enables or disables
        /// only that part; the drop-down part is left alone.
        /// </summary>
        public static readonly DependencyProperty IsMainButtonEnabledProperty =
            DependencyProperty.Register("IsMainButtonEnabled", typeof(bool), typeof(SplitButton), new PropertyMetadata(true));

        public bool IsMainButtonEnabled
        {
            get => (bool)GetValue(IsMainButtonEnabledProperty);
            set => SetValue(IsMainButtonEnabledProperty, value);
        }

        /// <summary>
        /// Has only a getter. OnApplyTemplate binds it one-way to the drop-down part's IsMouseOver.
        /// </summary>
        public static readonly DependencyProperty IsDropDownButtonMouseOverProperty =
            DependencyProperty.Register("IsDropDownButtonMouseOver", typeof(bool), typeof(SplitButton), new PropertyMetadata(false));

        public bool IsDropDownButtonMouseOver => (bool)GetValue(IsDropDownButtonMouseOverProperty);

        /// <summary>
        /// Has only a getter. OnApplyTemplate binds it one-way to the main part's IsPressed.
        /// </summary>
        public static readonly DependencyProperty IsMainButtonPressedProperty =
            DependencyProperty.Register("IsMainButtonPressed", typeof(bool), typeof(SplitButton), new PropertyMetadata(false));

        public bool IsMainButtonPressed => (bool)GetValue(IsMainButtonPressedProperty);

        /// <summary>
        /// Reuses ContextMenuService.Placement with a default of Bottom. OnPlacementChanged copies
        /// changes to the menu and swaps the menu's style.
        /// </summary>
        public static readonly DependencyProperty PlacementProperty = ContextMenuService.PlacementProperty.AddOwner
            (typeof(SplitButton), new FrameworkPropertyMetadata(System.Windows.Controls.Primitives.PlacementMode.Bottom, new PropertyChangedCallback(OnPlacementChanged)));

        public System.Windows.Controls.Primitives.PlacementMode Placement
        {
            get => (System.Windows.Controls.Primitives.PlacementMode)GetValue(PlacementProperty);
            set => SetValue(PlacementProperty, value);
        }

        /// <summary>
        /// Defaults to Rect.Empty. Changes are copied to the menu's PlacementRectangle.
        /// </summary>
        public static readonly DependencyProperty PlacementRectangleProperty = ContextMenuService.PlacementRectangleProperty.AddOwner
            (typeof(SplitButton), new FrameworkPropertyMetadata(Rect.Empty, new PropertyChangedCallback(OnPlacementRectangleChanged)));

        public Rect PlacementRectangle
        {
            get
            {
                return (Rect)GetValue(PlacementRectangleProperty);
            }
            set
            {
                SetValue(PlacementRectangleProperty, value);
            }
        }

        /// <summary>
        /// Defaults to 0. Each change is copied to the menu's HorizontalOffset.
        /// </summary>
        public static readonly DependencyProperty HorizontalOffsetProperty = ContextMenuService.HorizontalOffsetProperty.AddOwner
            (typeof(SplitButton), new FrameworkPropertyMetadata(0.0, new PropertyChangedCallback(OnHorizontalOffsetChanged)));

        public double HorizontalOffset
        {
            get => (double)GetValue(HorizontalOffsetProperty);
            set => SetValue(HorizontalOffsetProperty, value);
        }

        /// <summary>
        /// Defaults to 0. Each change is copied to the menu's VerticalOffset.
        /// </summary>
        public static readonly DependencyProperty VerticalOffsetProperty = ContextMenuService.VerticalOffsetProperty.AddOwner
            (typeof(SplitButton), new FrameworkPropertyMetadata(0.0, new PropertyChangedCallback(OnVerticalOffsetChanged)));

        public double VerticalOffset
        {
            get => (double)GetValue(VerticalOffsetProperty);
            set => SetValue(VerticalOffsetProperty, value);
        }
        #endregion ContentMenu

        public static readonly DependencyProperty CommandProperty
            = DependencyProperty.Register("Command", typeof(ICommand), typeof(SplitButton),
                                          new PropertyMetadata((ICommand)null));

        public ICommand Command
        {
            get
            {
                return (ICommand)GetValue(CommandProperty);
            }
            set
            {
                SetValue(CommandProperty, value);
            }
        }

        public static readonly DependencyProperty CommandParameterProperty
            = DependencyProperty.Register("CommandParameter", typeof(object), typeof(SplitButton),
                                          new PropertyMetadata((object)null));

        public object CommandParameter
        {
            get
            {
                return GetValue(CommandParameterProperty);
            }
            set
            {
                SetValue(CommandParameterProperty, value);
            }
        }

        public static readonly DependencyProperty CommandTargetProperty
            = DependencyProperty.Register("CommandTarget", typeof(IInputElement), typeof(SplitButton),
                                          new PropertyMetadata((IInputElement)null));

        public IInputElement CommandTarget
        {
            get
            {
                return (IInputElement)GetValue(CommandTargetProperty);
            }
            set
            {
                SetValue(CommandTargetProperty, value);
            }
        }

        /// <summary>
        /// Points the default style key at SplitButton, so the theme style keyed by this type
        /// supplies the template with its named parts.
        /// </summary>
        static SplitButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SplitButton),
                                                     new FrameworkPropertyMetadata(typeof(SplitButton)));
        }

        public SplitButton()
        {
            // Creates the UI Automation peer for the element as it is constructed.
            System.Windows.Automation.Peers.UIElementAutomationPeer.CreatePeerForElement(this);
        }

        #region ContextMenu
        public static readonly DependencyProperty SizeProperty =
            DependencyProperty.Register("Size", typeof(ButtonSizeEnum), typeof(SplitButton), new PropertyMetadata(ButtonSizeEnum.Base));

        public ButtonSizeEnum Size
        {
            get { return (ButtonSizeEnum)GetValue(SizeProperty); }
            set { SetValue(SizeProperty, value); }
        }

        /// <summary>
        /// Returns early when the menu has no items, so IsContextMenuOpen can be true while the
        /// menu stays closed.
        /// </summary>
        private static void OnIsContextMenuOpenChanged(
           DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var menuButton = (SplitButton)d;
            menuButton.EnsureContextMenuIsValid();

            if (!menuButton.ContextMenu.HasItems)
                return;

            // Pass property value down to context menu
            bool value = (bool)e.NewValue;

            // Each branch first compares against the menu's current state. When the Opened or
            // Closed handler writes the flag back, the menu already matches, so nothing is
            // assigned again and the two updates do not loop.
            if (value && !menuButton.ContextMenu.IsOpen)
                menuButton.ContextMenu.IsOpen = true;

            else if (!value && menuButton.ContextMenu.IsOpen)
                menuButton.ContextMenu.IsOpen = false;
        }

        /// <summary>
        /// Besides copying the mode, this swaps the menu's style on change. Top uses the resource
        /// "ContextMenuTopStyle", Bottom uses the style keyed by the ContextMenu type, and any
        /// other mode keeps whatever style the menu has.
        /// </summary>
        private static void OnPlacementChanged(
            DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var button = d as SplitButton;

            if (button is not null)
            {
                // Ensure context menu availability
                button.EnsureContextMenuIsValid();

                // Distribute property to context menu
                if (e.NewValue is System.Windows.Controls.Primitives.PlacementMode mode)
                {
                    // Example: setting Placement to Top sets the menu's Placement to Top and its
                    // style to "ContextMenuTopStyle". Setting it back to Bottom restores the
                    // default ContextMenu style.
                    button.ContextMenu.Placement = mode;
                    if (mode == System.Windows.Controls.Primitives.PlacementMode.Bottom)
                        button.ContextMenu.SetResourceReference(StyleProperty, typeof(ContextMenu));
                    else if (mode == System.Windows.Controls.Primitives.PlacementMode.Top)
                        button.ContextMenu.SetResourceReference(StyleProperty, "ContextMenuTopStyle");
                }
            }
        }

        private static void OnPlacementRectangleChanged(
            DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Any object other than a SplitButton is ignored.
            if (d is not SplitButton control) return;

            // Ensure context menu availability
            control.EnsureContextMenuIsValid();

            // Distribute property to context menu
            control.ContextMenu.PlacementRectangle = (Rect)e.NewValue;
        }

        private static void OnHorizontalOffsetChanged(
            DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var button = d as SplitButton;
            if (button is null) return;

            // Ensure context menu availability
            button.EnsureContextMenuIsValid();

            // Distribute property to context menu
            button.ContextMenu.HorizontalOffset = (double)e.NewValue;
        }

        private static void OnVerticalOffsetChanged(
            DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var button = d as SplitButton;
            if (button is null) return;

            // Ensure context menu availability
            button.EnsureContextMenuIsValid();

            // Distribute property to context menu
            button.ContextMenu.VerticalOffset = (double)e.NewValue;
        }

        // Utility method
        private void EnsureContextMenuIsValid()
        {
            // The setup runs only when no ContextMenu is assigned. A menu created here targets
            // this control, takes the current Placement and reports Opened and Closed into
            // IsContextMenuOpen. A ContextMenu assigned from outside gets none of this wiring.
            if (ContextMenu is null)
            {
                ContextMenu = new ContextMenu();
                ContextMenu.PlacementTarget = this;
                ContextMenu.Placement = Placement;

                // Opened and Closed events update IsContextMenuOpen
                ContextMenu.Opened += (sender, routedEventArgs) => IsContextMenuOpen = true;
                // Closing the menu by any route, such as clicking elsewhere, resets the flag
                // through this handler.
                ContextMenu.Closed += (sender, routedEventArgs) => IsContextMenuOpen = false;
            }
        }

        private void OnDropdown()
        {

            // OnDropdown does nothing when the menu has no items.
            EnsureContextMenuIsValid();

            if (!ContextMenu.HasItems)
                return;

            // Stretches the menu, and each item, to at least the button's current width. Example:
            // with an ActualWidth of 120, the menu and every item get a MinWidth of 120. Each item
            // is cast to FrameworkElement, so this expects element items such as MenuItem.
            ContextMenu.MinWidth = ActualWidth;
            foreach (var item in ContextMenu.Items)
            {
                ((FrameworkElement)item).MinWidth = ActualWidth;
            }
            // Toggles the menu against the tracked flag: it opens when IsContextMenuOpen is false
            // and closes when it is true. The Opened or Closed handler then updates the flag.
            ContextMenu.IsOpen = !IsContextMenuOpen;
        }

        #endregion ContextMenu

        // Dropdown button click event handler
        private void Dropdown_Click(object sender, RoutedEventArgs e)
        {
            OnDropdown();
            // Marks the drop-down part's click as handled, so it stops bubbling past this control.
            e.Handled = true;
        }

        // Handlers for split button click
        private void SplitButton_Click(object sender, RoutedEventArgs e)
        {
            // Renames the main part's click args to this control's ClickEvent and raises them from
            // here, so handlers attached to SplitButton.Click run.
            e.RoutedEvent = ClickEvent;
            RaiseEvent(e);
        }

        #region Template
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The wiring below happens only when the template has a ButtonBase named
            // PART_DropDown.
            if (Template.FindName("PART_DropDown", this) is ButtonBase dropDownButton)
            {
                // Derives the part's name from the control's name. Example: a button named "Save"
                // gets a part named "Save_PART_DropDown".
                if (!string.IsNullOrEmpty(Name))
                    dropDownButton.Name = Name + "_PART_DropDown";
                // Reading Items here creates the menu. The drop-down part is collapsed when there
                // are no items at the time the template is applied, and this is the only place its
                // visibility is set.
                if (Items.Count == 0)
                    dropDownButton.Visibility = Visibility.Collapsed;

                dropDownButton.Click += new RoutedEventHandler(Dropdown_Click);

                // One-way bindings from the part into this control, so triggers on the SplitButton
                // can react to the drop-down part's state.
                var isPressedBinding = new Binding("IsPressed");
                isPressedBinding.Source = dropDownButton;
                isPressedBinding.Mode = BindingMode.OneWay;
                SetBinding(IsDropDownButtonPressedProperty, isPressedBinding);

                var isMouseOverBinding = new Binding("IsMouseOver");
                isMouseOverBinding.Source = dropDownButton;
                isMouseOverBinding.Mode = BindingMode.OneWay;
                SetBinding(IsDropDownButtonMouseOverProperty, isMouseOverBinding);
            }

            // The same wiring for the main part, which must be a ButtonBase named MainButton.
            if (Template.FindName("MainButton", this) is ButtonBase mainButton)
            {
                if (!string.IsNullOrEmpty(Name))
                    mainButton.Name = Name + "_MainButton";

                // Two-way binding, so IsMainButtonEnabled drives the main part's IsEnabled.
                var isEnabledBinding = new Binding("IsMainButtonEnabled");
                isEnabledBinding.Source = this;
                isEnabledBinding.Mode = BindingMode.TwoWay;
                mainButton.SetBinding(ButtonBase.IsEnabledProperty, isEnabledBinding);

                var isPressedBinding = new Binding("IsPressed");
                isPressedBinding.Source = mainButton;
                isPressedBinding.Mode = BindingMode.OneWay;
                SetBinding(IsMainButtonPressedProperty, isPressedBinding);

                // Main-part clicks are re-raised by SplitButton_Click as this control's Click
                // event.
                mainButton.Click += new RoutedEventHandler(SplitButton_Click);
            }
        }
        #endregion
    }
}
