/*
 * Implements a toggle button that opens a WPF Popup beside itself and closes it again. Checking
 * the button picks a custom placement callback and margin offsets from PopUpPosition and
 * PopUpMargin, then opens the popup; unchecking closes it. The popup's child is built in the
 * Loaded handler as a UserControl bound to PopUpContent and PopUpStyle, optionally wrapped in a
 * ScrollViewer as wide as the button. While the popup is open, handlers on the hosting window
 * uncheck the button when that window is deactivated, moved, resized or clicked outside both popup
 * and button, and ClosePopup detaches them again. When no Image is given, a chevron pointing
 * toward the popup is chosen and kept in step with position, size and checked state.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using UnifiedUI.Assets;

namespace UnifiedUI.Controls
{
    public class PopUpButton : ImageToggleButton
    {
        #region Resource keys
        private const string PopupStyleResourceKey = "PopUpButtonPopUpStyle";
        private const string PopupButtonErrorTemplateResourceKey = "PopUpButtonErrorAdornerTemplate";
        #endregion

        /// <summary>
        /// Host for the popup content, replaced by a new UserControl on every Loaded event; the
        /// previous one is kept only so its content binding can be cleared first.
        /// </summary>
        UserControl content;

        #region Public properties
        /// <summary>
        /// Created once in the constructor, where its Opened and Closed handlers are attached;
        /// assigning a different Popup here leaves those handlers on the old instance.
        /// </summary>
        public Popup Popup { get; set; }
        /// <summary>
        /// Set to true only in the Loaded handler when Image was null, and never reset afterwards.
        /// PopUpPositionChanged, OnChecked and OnUnchecked swap the chevron only while it is true,
        /// so a position change made before the first Loaded does nothing and Loaded picks the
        /// image instead.
        /// </summary>
        public bool UseDefaultImage { get; private set; }
        #endregion

        /// <summary>
        /// The element shown inside the popup. It reaches the popup through a binding on the
        /// UserControl built in Loaded, so changes made after loading still appear. Defaults to
        /// null, giving an empty popup.
        /// </summary>
        public static readonly DependencyProperty PopUpContentProperty = DependencyProperty.Register("PopUpContent", typeof(Control), typeof(PopUpButton), new PropertyMetadata(null));

        public Control PopUpContent
        {
            get { return (Control)GetValue(PopUpContentProperty); }
            set { SetValue(PopUpContentProperty, value); }
        }

        /// <summary>
        /// Which side of the button the popup appears on and which edge or centre it lines up with.
        /// Defaults to BottomAlignLeft. The callback only refreshes the default chevron; the
        /// placement itself is read again each time the button is checked, so a change takes effect
        /// on the next opening.
        /// </summary>
        public static readonly DependencyProperty PopUpPositionProperty = DependencyProperty.Register("PopUpPosition", typeof(PopUpPositionEnum), typeof(PopUpButton), new PropertyMetadata(PopUpPositionEnum.BottomAlignLeft, new PropertyChangedCallback(PopUpPositionChanged)));

        public PopUpPositionEnum PopUpPosition
        {
            get { return (PopUpPositionEnum)GetValue(PopUpPositionProperty); }
            set { SetValue(PopUpPositionProperty, value); }
        }

        /// <summary>
        /// Gap between button and popup. Each position reads only the sides facing away from the
        /// button's edge it uses: Top for bottom positions, Bottom for top positions, Left for
        /// right positions and Right for left positions, plus Left or Right, or Top or Bottom, for
        /// the aligned edge.
        /// </summary>
        public static readonly DependencyProperty PopUpMarginProperty = DependencyProperty.Register("PopUpMargin", typeof(Thickness), typeof(PopUpButton), new PropertyMetadata(new Thickness(0)));

        public Thickness PopUpMargin
        {
            get { return (Thickness)GetValue(PopUpMarginProperty); }
            set { SetValue(PopUpMarginProperty, value); }
        }

        /// <summary>
        /// When false, a mouse press elsewhere in the window closes the popup (see
        /// Window_MouseDown); when true, it also makes OnChecked and OnUnchecked flip the default
        /// chevron to show the open state. Deactivating, moving or resizing the window closes the
        /// popup either way.
        /// </summary>
        public static readonly DependencyProperty PopUpStaysOpenProperty = DependencyProperty.Register("PopUpStaysOpen", typeof(bool), typeof(PopUpButton), new PropertyMetadata(false, new PropertyChangedCallback(StaysOpenChanged)));

        public bool PopUpStaysOpen
        {
            get { return (bool)GetValue(PopUpStaysOpenProperty); }
            set { SetValue(PopUpStaysOpenProperty, value); }
        }

        /// <summary>
        /// Read only in the Loaded handler, so changing it after the button has loaded has no
        /// effect until the next Loaded event.
        /// </summary>
        public static readonly DependencyProperty ForcePopUpWidthProperty = DependencyProperty.Register("ForcePopUpWidth", typeof(bool), typeof(PopUpButton), new PropertyMetadata(false));

        public bool ForcePopUpWidth
        {
            get { return (bool)GetValue(ForcePopUpWidthProperty); }
            set { SetValue(ForcePopUpWidthProperty, value); }
        }

        /// <summary>
        /// Bound to the Style of the UserControl that hosts PopUpContent, not to the Popup itself.
        /// </summary>
        public static readonly DependencyProperty PopUpStyleProperty = DependencyProperty.Register("PopUpStyle", typeof(Style), typeof(PopUpButton), new PropertyMetadata(null));

        public Style PopUpStyle
        {
            get { return (Style)GetValue(PopUpStyleProperty); }
            set { SetValue(PopUpStyleProperty, value); }
        }

        /// <summary>
        /// Sharing the position callback with the inherited Size property means a size change also
        /// refreshes the default chevron, since small and normal sizes use different up and down
        /// templates.
        /// </summary>
        static PopUpButton()
        {
            SizeProperty.OverrideMetadata(typeof(PopUpButton), new FrameworkPropertyMetadata(new PropertyChangedCallback(PopUpPositionChanged)));
        }

        public PopUpButton()
        {
            // This assignment runs PopUpPositionChanged through the Size override, but
            // UseDefaultImage is still false here, so it leaves Image alone.
            Size = ButtonSizeEnum.Auto;
            Checked += new RoutedEventHandler(PopUpButton_Checked);
            Unchecked += new RoutedEventHandler(PopUpButton_Unchecked);
            Loaded += new RoutedEventHandler(PopUpButton_Loaded);
            IsVisibleChanged += new DependencyPropertyChangedEventHandler(PopUpButton_IsVisibleChanged);
            // Snapping and layout rounding keep the popup's edges on whole device pixels so its
            // border lines up with the button's.
            Popup = new Popup
            {
                SnapsToDevicePixels = true,
                UseLayoutRounding = true
            };
            Popup.Opened += new System.EventHandler(Popup_Opened);
            Popup.Closed += new System.EventHandler(Popup_Closed);
            // Any change in the button's own size unchecks it, which closes the popup through the
            // Unchecked handler.
            SizeChanged += new SizeChangedEventHandler(PopUpButton_SizeChanged);//to close popup when button size is changed in designer
            // Creates the UI Automation peer for this element at construction; the returned peer
            // is not stored.
            System.Windows.Automation.Peers.UIElementAutomationPeer.CreatePeerForElement(this);
        }

        /// <summary>
        /// Builds the popup's child and, if no image was supplied, picks a chevron for the current
        /// position. Loaded can fire more than once for the same button, so every call builds a
        /// fresh host and attaches it to the popup. FindResource throws when a chevron template is
        /// not in scope, unlike the TryFindResource calls in PopUpPositionChanged.
        /// </summary>
        void PopUpButton_Loaded(object sender, RoutedEventArgs e)
        {
            if (Image == null)
            {
                //if no image was set, use the default one
                switch (PopUpPosition)
                {
                    case PopUpPositionEnum.RightAlignTop:
                    case PopUpPositionEnum.RightAlignCenter:
                    case PopUpPositionEnum.RightAlignBottom:
                        Image = (ControlTemplate)FindResource(UUIImages.ChevronRightTemplate);
                        break;
                    case PopUpPositionEnum.LeftAlignTop:
                    case PopUpPositionEnum.LeftAlignCenter:
                    case PopUpPositionEnum.LeftAlignBottom:
                        Image = (ControlTemplate)FindResource(UUIImages.ChevronLeftTemplate);
                        break;
                    case PopUpPositionEnum.TopAlignLeft:
                    case PopUpPositionEnum.TopAlignCenter:
                    case PopUpPositionEnum.TopAlignRight:
                        // Up and down chevrons have a separate small template; left and right use
                        // one template for every size.
                        Image = Size == ButtonSizeEnum.Small ? (ControlTemplate)FindResource(UUIImages.ChevronUpSmallTemplate) : (ControlTemplate)FindResource(UUIImages.ChevronUpTemplate);
                        break;
                    default://in all other cases use the default image (including position = BottomAlignLeft)
                        Image = Size == ButtonSizeEnum.Small ? (ControlTemplate)FindResource(UUIImages.ChevronDownSmallTemplate) : (ControlTemplate)FindResource(UUIImages.ChevronDownTemplate);
                        break;
                }
                // Marks the image as chosen here so later position, size and checked-state changes
                // may replace it.
                UseDefaultImage = true;
            }
            // Clearing the old host's binding releases the PopUpContent element before the new
            // host binds to it, so the element is not left as content of two UserControls.
            if (content != null)
            {
                BindingOperations.ClearBinding(content, ContentControl.ContentProperty);
            }
            content = new UserControl();
            // The popup's child is not inside this button's element tree, so it does not inherit
            // the font size from there; it is copied once from the application's main window when
            // there is one.
            Window window = System.Windows.Application.Current.MainWindow;//to be used in the PopUpButtonDock without specifying MainWindow if exists
            if (window != null)
            {
                content.FontSize = window.FontSize;
            }

            // With Source set to this button, the host follows later changes to PopUpContent;
            // UpdateSourceTrigger matters only for two-way bindings and has no effect on this
            // one-way binding.
            Binding myContentBinding = new Binding("PopUpContent")
            {
                Source = this,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            content.SetBinding(ContentControl.ContentProperty, myContentBinding);
            Binding stleResourceBinding = new Binding("PopUpStyle")
            {
                Source = this,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            content.SetBinding(StyleProperty, stleResourceBinding);
            PopUpButton inputInstance = sender as PopUpButton;
            // The sender is this same button for its own Loaded event; the cast only guards
            // against a different sender.
            if (inputInstance != null && inputInstance.ForcePopUpWidth)
            {
                // Wraps the host so the popup takes exactly the button's width: horizontal
                // overflow scrolls and the vertical bar stays hidden. FlowDirection is fixed to
                // left-to-right for the scroll viewer regardless of the button's direction.
                ScrollViewer scrolView = new ScrollViewer
                {
                    CanContentScroll = true,
                    Content = content,
                    FlowDirection = FlowDirection.LeftToRight,
                    HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
                    VerticalScrollBarVisibility = ScrollBarVisibility.Hidden
                };
                Binding myActualWidth = new Binding("ActualWidth")
                {
                    Source = inputInstance,
                    UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                };
                // Binding both Width and MaxWidth to the button's ActualWidth keeps the popup from
                // growing past the button even when the content asks for more, and makes it follow
                // the button as it resizes.
                scrolView.SetBinding(WidthProperty, myActualWidth);
                scrolView.SetBinding(MaxWidthProperty, myActualWidth);
                Popup.Child = scrolView;
            }
            else
            {
                Popup.Child = content;
            }
        }
        /// <summary>
        /// Unchecking is the single path that closes the popup; ClosePopup, the size handler and
        /// the visibility handler all close it by setting IsChecked to false.
        /// </summary>
        void PopUpButton_Unchecked(object sender, RoutedEventArgs e)
        {
            this.Popup.IsOpen = false;
        }

        /// <summary>
        /// Sets placement afresh on every opening, so PopUpPosition, PopUpMargin and FlowDirection
        /// are read at the moment of checking. Offsets are reset to zero first so a margin used by
        /// the previous position does not carry over. With Custom placement, WPF adds
        /// HorizontalOffset and VerticalOffset to the point the callback returns, which is how each
        /// position applies its margin sides.
        /// </summary>
        void PopUpButton_Checked(object sender, RoutedEventArgs e)
        {
            Popup.Placement = PlacementMode.Custom;
            Popup.PlacementTarget = this;
            Popup.VerticalOffset = 0;
            Popup.HorizontalOffset = 0;
            switch (PopUpPosition)
            {
                case PopUpPositionEnum.BottomAlignCenter:
                    Popup.VerticalOffset = PopUpMargin.Top;
                    Popup.CustomPopupPlacementCallback = new CustomPopupPlacementCallback(PlacePopupBottomAlignCenter);
                    break;
                case PopUpPositionEnum.BottomAlignRight:
                    Popup.VerticalOffset = PopUpMargin.Top;
                    // Negated so a Right margin moves the popup leftward, inward from the button's
                    // right edge.
                    Popup.HorizontalOffset = -PopUpMargin.Right;
                    Popup.CustomPopupPlacementCallback = new CustomPopupPlacementCallback(PlacePopupBottomAlignRight);
                    break;
                case PopUpPositionEnum.RightAlignBottom:
                    Popup.HorizontalOffset = PopUpMargin.Left;
                    // Negated so a Bottom margin lifts the popup upward from the button's bottom
                    // edge.
                    Popup.VerticalOffset = -PopUpMargin.Bottom;
                    Popup.CustomPopupPlacementCallback = new CustomPopupPlacementCallback(PlacePopupRightAlignBottom);
                    break;
                case PopUpPositionEnum.RightAlignCenter:
                    Popup.HorizontalOffset = PopUpMargin.Left;
                    Popup.CustomPopupPlacementCallback = new CustomPopupPlacementCallback(PlacePopupRightAlignCenter);
                    break;
                case PopUpPositionEnum.RightAlignTop:
                    Popup.HorizontalOffset = PopUpMargin.Left;
                    Popup.VerticalOffset = PopUpMargin.Top;
                    Popup.CustomPopupPlacementCallback = new CustomPopupPlacementCallback(PlacePopupRightAlignTop);
                    break;
                case PopUpPositionEnum.LeftAlignBottom:
                    // Negated so the Right margin pushes the popup further left, away from the
                    // button.
                    Popup.HorizontalOffset = -PopUpMargin.Right;
                    Popup.VerticalOffset = -PopUpMargin.Bottom;
                    Popup.CustomPopupPlacementCallback = new CustomPopupPlacementCallback(PlacePopupLeftAlignBottom);
                    break;
                case PopUpPositionEnum.LeftAlignCenter:
                    Popup.HorizontalOffset = -PopUpMargin.Right;
                    Popup.CustomPopupPlacementCallback = new CustomPopupPlacementCallback(PlacePopupLeftAlignCenter);
                    break;
                case PopUpPositionEnum.LeftAlignTop:
                    Popup.HorizontalOffset = -PopUpMargin.Right;
                    Popup.VerticalOffset = PopUpMargin.Top;
                    Popup.CustomPopupPlacementCallback = new CustomPopupPlacementCallback(PlacePopupLeftAlignTop);
                    break;
                case PopUpPositionEnum.TopAlignLeft:
                    // Negated so the Bottom margin raises the popup further above the button.
                    Popup.VerticalOffset = -PopUpMargin.Bottom;
                    Popup.HorizontalOffset = PopUpMargin.Left;
                    Popup.CustomPopupPlacementCallback = new CustomPopupPlacementCallback(PlacePopupTopAlignLeft);
                    break;
                case PopUpPositionEnum.TopAlignCenter:
                    Popup.VerticalOffset = -PopUpMargin.Bottom;
                    Popup.CustomPopupPlacementCallback = new CustomPopupPlacementCallback(PlacePopupTopAlignCenter);
                    break;
                case PopUpPositionEnum.TopAlignRight:
                    Popup.VerticalOffset = -PopUpMargin.Bottom;
                    Popup.HorizontalOffset = -PopUpMargin.Right;
                    Popup.CustomPopupPlacementCallback = new CustomPopupPlacementCallback(PlacePopupTopAlignRight);
                    break;
                case PopUpPositionEnum.BottomAlignLeft:
                default:
                    Popup.VerticalOffset = PopUpMargin.Top;
                    Popup.HorizontalOffset = PopUpMargin.Left;
                    // Bottom-left placement is the only position with a separate callback for
                    // right-to-left flow.
                    if (FlowDirection == FlowDirection.LeftToRight)
                    {
                        Popup.CustomPopupPlacementCallback = new CustomPopupPlacementCallback(PlacePopupBottomAlignLeft);
                    }
                    else
                    {
                        Popup.CustomPopupPlacementCallback = new CustomPopupPlacementCallback(PlacePopupBottomAlignLeftRevert);
                    }
                    break;
            }
            // StaysOpen is forced to true on every opening, overriding the value StaysOpenChanged
            // copied from PopUpStaysOpen, so the popup never closes itself on outside clicks;
            // closing goes through the window handlers attached in Popup_Opened instead.
            Popup.StaysOpen = true;
            // Transparency is switched on before IsOpen so a popup style with rounded or
            // transparent edges renders without a solid backdrop.
            Popup.AllowsTransparency = true;
            Popup.IsOpen = true;
        }

        #region Popup placement callbacks*****************************************************************************
        /// <summary>
        /// Each callback returns one candidate point relative to the button's top-left corner,
        /// before the offsets from PopUpButton_Checked are added. Here the popup's top-left sits at
        /// the button's bottom-left. The vertical primary axis is passed to WPF as the axis for
        /// repositioning when the popup does not fit on screen.
        /// </summary>
        CustomPopupPlacement[] PlacePopupBottomAlignLeft(Size popupSize, Size targetSize, Point offset)
        {
            CustomPopupPlacement placement1 =
              new CustomPopupPlacement(new Point(0, targetSize.Height), PopupPrimaryAxis.Vertical);
            return new CustomPopupPlacement[] { placement1 };
        }
        /// <summary>
        /// Used when FlowDirection is not LeftToRight; the popup still opens below the button, but
        /// its x is moved back by the full button width.
        /// </summary>
        CustomPopupPlacement[] PlacePopupBottomAlignLeftRevert(Size popupSize, Size targetSize, Point offset)
        {
            CustomPopupPlacement placement1 =
              new CustomPopupPlacement(new Point(-targetSize.Width, targetSize.Height), PopupPrimaryAxis.Vertical);
            return new CustomPopupPlacement[] { placement1 };
        }
        /// <summary>
        /// Both branches give the same value, x = target/2 − popup/2, so the two centres line up.
        /// Popup 200 wide, button 80: x = −(100 − 40) = −60, spanning −60 to 140 with centre 40.
        /// Popup 50, button 80: x = 40 − 25 = 15, centre again 40.
        /// </summary>
        CustomPopupPlacement[] PlacePopupBottomAlignCenter(Size popupSize, Size targetSize, Point offset)
        {
            double x = 0;
            if (popupSize.Width > targetSize.Width)
            {
                x = x - (popupSize.Width / 2 - targetSize.Width / 2);
            }
            else
            {
                x = x + (targetSize.Width / 2 - popupSize.Width / 2);
            }
            CustomPopupPlacement placement1 =
              new CustomPopupPlacement(new Point(x, targetSize.Height), PopupPrimaryAxis.Vertical);
            return new CustomPopupPlacement[] { placement1 };
        }
        /// <summary>
        /// Both branches give x = target − popup, so the right edges match. Popup 200 wide, button
        /// 80: x = −120, and the popup ends at 80, the button's right edge.
        /// </summary>
        CustomPopupPlacement[] PlacePopupBottomAlignRight(Size popupSize, Size targetSize, Point offset)
        {
            double x = 0;
            if (popupSize.Width > targetSize.Width)
            {
                x = x - (popupSize.Width - targetSize.Width);
            }
            else
            {
                x = x + (targetSize.Width - popupSize.Width);
            }
            CustomPopupPlacement placement1 =
              new CustomPopupPlacement(new Point(x, targetSize.Height), PopupPrimaryAxis.Vertical);
            return new CustomPopupPlacement[] { placement1 };
        }
        /// <summary>
        /// Popup placed right of the button with bottom edges aligned: y = target height − popup
        /// height. Button 30 high, popup 100: y = −70, so the popup rises above the button and ends
        /// at 30.
        /// </summary>
        CustomPopupPlacement[] PlacePopupRightAlignBottom(Size popupSize, Size targetSize, Point offset)
        {
            double y = 0;
            if (popupSize.Height > targetSize.Height)
            {
                y = y - (popupSize.Height - targetSize.Height);
            }
            else
            {
                y = y + (targetSize.Height - popupSize.Height);
            }
            CustomPopupPlacement placement1 =
              new CustomPopupPlacement(new Point(targetSize.Width, y), PopupPrimaryAxis.Vertical);

            return new CustomPopupPlacement[] { placement1 };
        }
        /// <summary>
        /// Right of the button, vertical centres aligned: y = target/2 − popup/2. Button 30 high,
        /// popup 100: y = 15 − 50 = −35, centre at 15.
        /// </summary>
        CustomPopupPlacement[] PlacePopupRightAlignCenter(Size popupSize, Size targetSize, Point offset)
        {
            double y = 0;
            if (popupSize.Height > targetSize.Height)
            {
                y = y - (popupSize.Height / 2 - targetSize.Height / 2);
            }
            else
            {
                y = y + (targetSize.Height / 2 - popupSize.Height / 2);
            }
            CustomPopupPlacement placement1 =
              new CustomPopupPlacement(new Point(targetSize.Width, y), PopupPrimaryAxis.Vertical);
            return new CustomPopupPlacement[] { placement1 };
        }
        CustomPopupPlacement[] PlacePopupRightAlignTop(Size popupSize, Size targetSize, Point offset)
        {
            CustomPopupPlacement placement1 =
              new CustomPopupPlacement(new Point(targetSize.Width, 0), PopupPrimaryAxis.Vertical);
            return new CustomPopupPlacement[] { placement1 };
        }
        /// <summary>
        /// Left of the button: x = −popup width puts the popup's right edge on the button's left
        /// edge; y aligns bottoms as in PlacePopupRightAlignBottom.
        /// </summary>
        CustomPopupPlacement[] PlacePopupLeftAlignBottom(Size popupSize, Size targetSize, Point offset)
        {
            double y = 0;
            if (popupSize.Height > targetSize.Height)
            {
                y = y - (popupSize.Height - targetSize.Height);
            }
            else
            {
                y = y + (targetSize.Height - popupSize.Height);
            }
            CustomPopupPlacement placement1 =
              new CustomPopupPlacement(new Point(-popupSize.Width, y), PopupPrimaryAxis.Vertical);
            return new CustomPopupPlacement[] { placement1 };
        }
        /// <summary>
        /// Left of the button with vertical centres aligned; y follows the same arithmetic as
        /// PlacePopupRightAlignCenter.
        /// </summary>
        CustomPopupPlacement[] PlacePopupLeftAlignCenter(Size popupSize, Size targetSize, Point offset)
        {
            double y = 0;
            if (popupSize.Height > targetSize.Height)
            {
                y = y - (popupSize.Height / 2 - targetSize.Height / 2);
            }
            else
            {
                y = y + (targetSize.Height / 2 - popupSize.Height / 2);
            }
            CustomPopupPlacement placement1 =
              new CustomPopupPlacement(new Point(-popupSize.Width, y), PopupPrimaryAxis.Vertical);
            return new CustomPopupPlacement[] { placement1 };
        }
        CustomPopupPlacement[] PlacePopupLeftAlignTop(Size popupSize, Size targetSize, Point offset)
        {
            CustomPopupPlacement placement1 =
              new CustomPopupPlacement(new Point(-popupSize.Width, 0), PopupPrimaryAxis.Vertical);
            return new CustomPopupPlacement[] { placement1 };
        }
        /// <summary>
        /// Above the button: y = −popup height puts the popup's bottom on the button's top edge,
        /// with left edges aligned.
        /// </summary>
        CustomPopupPlacement[] PlacePopupTopAlignLeft(Size popupSize, Size targetSize, Point offset)
        {
            CustomPopupPlacement placement1 =
              new CustomPopupPlacement(new Point(0, -popupSize.Height), PopupPrimaryAxis.Vertical);
            return new CustomPopupPlacement[] { placement1 };
        }
        /// <summary>
        /// Above the button, horizontally centred; x follows PlacePopupBottomAlignCenter.
        /// </summary>
        CustomPopupPlacement[] PlacePopupTopAlignCenter(Size popupSize, Size targetSize, Point offset)
        {
            double x = 0;
            if (popupSize.Width > targetSize.Width)
            {
                x = x - (popupSize.Width / 2 - targetSize.Width / 2);
            }
            else
            {
                x = x + (targetSize.Width / 2 - popupSize.Width / 2);
            }
            CustomPopupPlacement placement1 =
              new CustomPopupPlacement(new Point(x, -popupSize.Height), PopupPrimaryAxis.Vertical);
            return new CustomPopupPlacement[] { placement1 };
        }
        /// <summary>
        /// Above the button with right edges aligned; x follows PlacePopupBottomAlignRight.
        /// </summary>
        CustomPopupPlacement[] PlacePopupTopAlignRight(Size popupSize, Size targetSize, Point offset)
        {
            double x = 0;
            if (popupSize.Width > targetSize.Width)
            {
                x = x - (popupSize.Width - targetSize.Width);
            }
            else
            {
                x = x + (targetSize.Width - popupSize.Width);
            }
            CustomPopupPlacement placement1 =
              new CustomPopupPlacement(new Point(x, -popupSize.Height), PopupPrimaryAxis.Vertical);
            return new CustomPopupPlacement[] { placement1 };
        }
        #endregion*****************************************************************************

        /// <summary>
        /// Subscribes the closing handlers to the window holding the popup each time it opens;
        /// ClosePopup removes them, so they stay attached only while the popup is open. If no
        /// window is found, only unchecking the button or hiding or resizing it closes the popup.
        /// </summary>
        void Popup_Opened(object sender, System.EventArgs e)
        {
            Popup popup = sender as Popup;
            if (popup != null)
            {
                Window window = Window.GetWindow(popup);
                if (window != null)
                {
                    window.Deactivated += new System.EventHandler(Popup_Closed);//if press on window outside popup
                    window.LocationChanged += new System.EventHandler(Popup_Closed);//if move window
                    window.SizeChanged += new SizeChangedEventHandler(Popup_Closed);//if resize/maximize window
                    window.PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(Window_MouseDown);//only this will catch the mouse down events; otherwise deactivate event catches only mouse down events on other windows
                }
            }
        }

        /// <summary>
        /// A press on the popup or on this button is ignored here, so a click on the button is left
        /// to the toggle itself instead of closing and then reopening the popup.
        /// </summary>
        void Window_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            //if popup still open on mouse down in the window
            if (!PopUpStaysOpen && Popup != null && !Popup.IsMouseOver && !IsMouseOver)
                ClosePopup();//this will close popup when mouse button goes down above the background and hides other button on mouse up if this button was pressed
            //Mouse.Capture not used because it disables other windows, mouse moves and because when releasing a click on the title bar after mouse move too fast the Popup is left opened.
        }
        /// <summary>
        /// Handles both the popup's own Closed event and the window's Deactivated, LocationChanged
        /// and SizeChanged events; it acts only when a window raised the event, so a Closed event
        /// from the popup changes nothing.
        /// </summary>
        void Popup_Closed(object sender, System.EventArgs e)
        {
            if (sender is Window)//if popup still open on window deactivate, move or resize, closes
            {
                ClosePopup();
            }
        }
        /// <summary>
        /// Setting IsChecked to false raises Unchecked, which sets IsOpen to false; the window
        /// handlers are then removed. Removing a handler that was never attached does nothing, so
        /// calling this twice is harmless.
        /// </summary>
        void ClosePopup()
        {
            IsChecked = false;
            if (Popup != null)
            {
                Window window = Window.GetWindow(Popup);
                if (window != null)
                {
                    window.Deactivated -= Popup_Closed;
                    window.LocationChanged -= Popup_Closed;
                    window.SizeChanged -= Popup_Closed;
                    window.PreviewMouseDown -= Window_MouseDown;
                }
            }
        }

        /// <summary>
        /// Hiding the button, or an ancestor, closes the popup so it is not left open over a
        /// control that is no longer shown.
        /// </summary>
        void PopUpButton_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            PopUpButton inputInstance = sender as PopUpButton;
            if (inputInstance != null && !inputInstance.IsVisible)
            {
                inputInstance.ClosePopup();
            }
        }
        /// <summary>
        /// Runs for changes to PopUpPosition and, through the static constructor, to Size. It uses
        /// TryFindResource, which gives null instead of throwing when a template is not found, so
        /// Image may become null here.
        /// </summary>
        static void PopUpPositionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PopUpButton inputInstance = d as PopUpButton;
            if (inputInstance != null && inputInstance.UseDefaultImage)
            {
                switch (inputInstance.PopUpPosition)
                {
                    case PopUpPositionEnum.RightAlignTop:
                    case PopUpPositionEnum.RightAlignCenter:
                    case PopUpPositionEnum.RightAlignBottom:
                        inputInstance.Image = (ControlTemplate)inputInstance.TryFindResource(UUIImages.ChevronRightTemplate);
                        break;
                    case PopUpPositionEnum.LeftAlignTop:
                    case PopUpPositionEnum.LeftAlignCenter:
                    case PopUpPositionEnum.LeftAlignBottom:
                        inputInstance.Image = (ControlTemplate)inputInstance.TryFindResource(UUIImages.ChevronLeftTemplate);
                        break;
                    case PopUpPositionEnum.TopAlignLeft:
                    case PopUpPositionEnum.TopAlignCenter:
                    case PopUpPositionEnum.TopAlignRight:
                        //when position is top put up arrow
                        inputInstance.Image = inputInstance.Size == ButtonSizeEnum.Small ? (ControlTemplate)inputInstance.TryFindResource(
                            UUIImages.ChevronUpSmallTemplate) : (ControlTemplate)inputInstance.TryFindResource(UUIImages.ChevronUpTemplate);
                        break;
                    default:
                        inputInstance.Image = inputInstance.Size == ButtonSizeEnum.Small ? (ControlTemplate)inputInstance.TryFindResource(
                            UUIImages.ChevronDownSmallTemplate) : (ControlTemplate)inputInstance.TryFindResource(UUIImages.ChevronDownTemplate);
                        break;
                }
            }
        }
        /// <summary>
        /// Copies the flag into the popup, though PopUpButton_Checked sets Popup.StaysOpen to true
        /// again on each opening.
        /// </summary>
        static void StaysOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PopUpButton inputInstance = d as PopUpButton;
            if (inputInstance != null)
            {
                inputInstance.Popup.StaysOpen = inputInstance.PopUpStaysOpen;
            }
        }
        /// <summary>
        /// The sender is this same button; unchecking closes the popup through the Unchecked
        /// handler.
        /// </summary>
        void PopUpButton_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            PopUpButton inputInstance = sender as PopUpButton;
            if (inputInstance != null)
            {
                inputInstance.IsChecked = false;
            }
        }
        /// <summary>
        /// base.OnChecked raises the Checked event, so PopUpButton_Checked has already opened the
        /// popup before the chevron is flipped. The flip happens only for the default image with
        /// PopUpStaysOpen, pointing the arrow back toward the button while the popup is open.
        /// </summary>
        protected override void OnChecked(RoutedEventArgs e)
        {
            base.OnChecked(e);
            //change default image to opposite when popup stays open
            if (UseDefaultImage && PopUpStaysOpen)
            {
                switch (PopUpPosition)
                {
                    case PopUpPositionEnum.RightAlignTop:
                    case PopUpPositionEnum.RightAlignCenter:
                    case PopUpPositionEnum.RightAlignBottom:
                        Image = (ControlTemplate)FindResource(UUIImages.ChevronLeftTemplate);
                        break;
                    case PopUpPositionEnum.LeftAlignTop:
                    case PopUpPositionEnum.LeftAlignCenter:
                    case PopUpPositionEnum.LeftAlignBottom:
                        Image = (ControlTemplate)FindResource(UUIImages.ChevronRightTemplate);
                        break;
                    case PopUpPositionEnum.TopAlignLeft:
                    case PopUpPositionEnum.TopAlignCenter:
                    case PopUpPositionEnum.TopAlignRight:
                        //when position is top put down arrow if is active to signal state change, and revert on unchecked event
                        Image = Size == ButtonSizeEnum.Small ? (ControlTemplate)FindResource(UUIImages.ChevronDownSmallTemplate) :
                            (ControlTemplate)FindResource(UUIImages.ChevronDownTemplate);
                        break;
                    default:
                        Image = Size == ButtonSizeEnum.Small ? (ControlTemplate)FindResource(UUIImages.ChevronUpSmallTemplate) :
                            (ControlTemplate)FindResource(UUIImages.ChevronUpTemplate);
                        break;
                }
            }
        }
        /// <summary>
        /// Restores the chevron OnChecked flipped, matching the choice in the Loaded handler for
        /// each position and size.
        /// </summary>
        protected override void OnUnchecked(RoutedEventArgs e)
        {
            base.OnUnchecked(e);
            //revert change
            if (UseDefaultImage && PopUpStaysOpen)
            {
                switch (PopUpPosition)
                {
                    case PopUpPositionEnum.RightAlignTop:
                    case PopUpPositionEnum.RightAlignCenter:
                    case PopUpPositionEnum.RightAlignBottom:
                        Image = (ControlTemplate)FindResource(UUIImages.ChevronRightTemplate);
                        break;
                    case PopUpPositionEnum.LeftAlignTop:
                    case PopUpPositionEnum.LeftAlignCenter:
                    case PopUpPositionEnum.LeftAlignBottom:
                        Image = (ControlTemplate)FindResource(UUIImages.ChevronLeftTemplate);
                        break;
                    case PopUpPositionEnum.TopAlignLeft:
                    case PopUpPositionEnum.TopAlignCenter:
                    case PopUpPositionEnum.TopAlignRight:
                        Image = Size == ButtonSizeEnum.Small ? (ControlTemplate)FindResource(UUIImages.ChevronUpSmallTemplate) :
                            (ControlTemplate)FindResource(UUIImages.ChevronUpTemplate);
                        break;
                    default:
                        Image = Size == ButtonSizeEnum.Small ? (ControlTemplate)FindResource(UUIImages.ChevronDownSmallTemplate) :
                            (ControlTemplate)FindResource(UUIImages.ChevronDownTemplate);
                        break;
                }
            }
        }
    }
}
