using UnifiedUI.Assets;
using UnifiedUI.Controls.Behaviors;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using Microsoft.Xaml.Behaviors;
using UnifiedUI.Theme;

namespace UnifiedUI.Controls
{
    /// <summary>
    /// Class for the Notification Popup. It has multiple styles for multiple sizes.
    /// </summary>
    [TemplatePart(Name = closeButtonName, Type = typeof(Button))]
    [TemplatePart(Name = dateTextBoxName, Type = typeof(TextBlock))]
    [TemplatePart(Name = iconName, Type = typeof(Border))]
    [TemplatePart(Name = iconImageName, Type = typeof(Image))]
    [TemplatePart(Name = imageName, Type = typeof(Border))]
    [TemplatePart(Name = messageTextBoxName, Type = typeof(TextBlock))]
    [TemplatePart(Name = titleLabelName, Type = typeof(Label))]
    [TemplatePart(Name = notifComponentGridName, Type = typeof(Grid))]
    public class Notification : UserControl
    {
        #region private const string

        /// <summary>
        /// Template parts stay null until OnApplyTemplate finds them by name. SetSize does nothing
        /// unless every one of them was found.
        /// </summary>
        private Button closeButton;
        private TextBlock dateMessage;
        private Border icon;
        private Image iconImage;
        private Border image;
        private TextBlock messageText;
        private Label titleLabel;
        private Grid notifComponent;

        /// <summary>
        /// Set while a Click handler is attached. Notification_Initialized reads it, so the popup's
        /// click is forwarded only for handlers added before Initialized fires.
        /// </summary>
        private bool IsClickInit = false;

        /// <summary>
        /// Number of Click handlers currently attached.
        /// </summary>
        private int clickHandlerCount = 0;

        /// <summary>
        /// Seconds, shared by the fade-in in OnApplyTemplate and by the height and opacity
        /// animations in CloseNotification.
        /// </summary>
        private const double animationDuration = 0.35;
        private const string closeButtonName = "PART_PopupClose";
        private const string dateTextBoxName = "PART_DateMessage";
        private const string messageTextBoxName = "PART_Message";
        private const string titleLabelName = "PART_Title";
        private const string iconName = "Icon";
        private const string iconImageName = "IconImage";
        private const string imageName = "Image";
        private const string notifComponentGridName = "NotifComponent";
        private const string notificationWidthBaseStyle = "BaseNotificationWidthSize";
        private const string notificationWidthMediumStyle = "MediumNotificationWidthSize";
        private const string notificationWidthLargeStyle = "LargeNotificationWidthSize";
        private const string closeButtonBaseStyle = "BaseSquaredCloseButtonStyle";
        private const string closeButtonMediumStyle = "MediumSquaredCloseButtonStyle";
        private const string closeButtonLargeStyle = "LargeSquaredCloseButtonStyle";
        #endregion

        #region public property

        public static RoutedEvent ClickEvent;

        public event RoutedEventHandler Click
        {
            add
            {
                // Looks up the template parts now, because Notification_Click reads
                // closeButton.IsMouseOver on the first mouse down.
                OnApplyTemplate();
                AddHandler(ClickEvent, value);
                if (clickHandlerCount++ == 0)
                {
                    Interaction.GetBehaviors(this).Add(new CursorBehaviors());
                    CursorBehaviors.SetCursor(this, Cursors.Hand.ToString());
                    // The card has no click of its own, so a mouse down anywhere on it is turned into
                    // the routed Click event.
                    MouseDown += Notification_Click;
                }
                IsClickInit = true;
            }
            remove
            {
                RemoveHandler(ClickEvent, value);
                if (clickHandlerCount > 0)
                {
                    clickHandlerCount--;
                }
                if (clickHandlerCount > 0)
                {
                    return;
                }
                
                // Iterates over a copy so behaviors can be removed from the live collection inside
                // the loop. Every CursorBehaviors is removed, not just one.
                foreach (var behavior in Interaction.GetBehaviors(this).ToList())
                {
                    if (behavior is CursorBehaviors)
                    {
                        Interaction.GetBehaviors(this).Remove(behavior);
                    }
                }
                MouseDown -= Notification_Click;
                IsClickInit = false;
            }
        }

        /// <summary>
        /// Define the Date Property to display on the class. It should always be the date the notification was sent to the user.
        /// </summary>
        public DateTime Date
        {
            get { return (DateTime)GetValue(DateProperty); }
            set { SetValue(DateProperty, value); }
        }

        /// <summary>
        /// Define the size of the Notification it can be Base, Medium or Large otherwise it will use the BaseFontSize for the size
        /// </summary>
        public NotificationSizeEnum Size
        {
            get { return (NotificationSizeEnum)GetValue(SizeProperty); }
            set { SetValue(SizeProperty, value); }
        }

        /// <summary>
        /// Define if the Notification Popup is silent (true) or creates a sound (false).
        /// </summary>
        public bool IsSilentMode
        {
            get { return (bool)GetValue(IsSilentModeProperty); }
            set { SetValue(IsSilentModeProperty, value); }
        }

        /// <summary>
        /// Define if the Notification Popup is bind to the application (true) or not (false).
        /// if true then the window the notification was push to is visible from the taskbar.
        /// </summary>
        public bool IsAttachedToApplication
        {
            get { return (bool)GetValue(IsAttachedToApplicationProperty); }
            set { SetValue(IsAttachedToApplicationProperty, value); }
        }

        /// <summary>
        /// Define if the FlashInPopup should be display above the notification list (true) or
        /// if it should only display to the user the icon, title and message of the notification (false).
        /// </summary>
        public bool DisplaysPopup
        {
            get { return (bool)GetValue(DisplaysPopupProperty); }
            set { SetValue(DisplaysPopupProperty, value); }
        }

        /// <summary>
        /// Define the title of the Notification Popup.
        /// </summary>
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        /// <summary>
        /// Define the icon on the message yet.
        /// The icon should be a DrawingImage. If not, the class attribute will be the default base one.
        /// </summary>
        public DrawingImage IconMessage
        {
            get { return (DrawingImage)GetValue(IconMessageProperty); }
            set { SetValue(IconMessageProperty, value); }
        }

        /// <summary>
        /// Define the message of the Notification Popup
        /// </summary>
        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }

        /// <summary>
        /// Define the image in the message yet.
        /// </summary>
        public string ImageMessage
        {
            get { return (string)GetValue(ImageMessageProperty); }
            set { SetValue(ImageMessageProperty, value); }
        }

        /// <summary>
        /// Define the command associated with a Notification Popup.
        /// </summary>
        public System.Windows.Input.ICommand Command
        {
            get { return (System.Windows.Input.ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>
        /// Define the parameter of the command associated with a Notification Popup.
        /// </summary>
        public Object CommandParameter
        {
            get { return (Object)GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        /// <summary>
        /// Define the command target associated with a Notification Popup.
        /// </summary>
        public System.Windows.IInputElement CommandTarget
        {
            get { return (System.Windows.IInputElement)GetValue(CommandTargetProperty); }
            set { SetValue(CommandTargetProperty, value); }
        }

        /// <summary>
        /// Define the image in the message yet.
        /// </summary>
        internal ImageBrush ImageBrushMessage
        {
            get { return (ImageBrush)GetValue(ImageBrushMessageProperty); }
            set { SetValue(ImageBrushMessageProperty, value); }
        }
        #endregion

        #region dependency property

        public static readonly DependencyProperty DateProperty;
        public static readonly DependencyProperty SizeProperty;
        public static readonly DependencyProperty IsSilentModeProperty;
        public static readonly DependencyProperty IsAttachedToApplicationProperty;
        public static readonly DependencyProperty DisplaysPopupProperty;
        public static readonly DependencyProperty TitleProperty;
        public static readonly DependencyProperty IconMessageProperty;
        public static readonly DependencyProperty MessageProperty;
        public static readonly DependencyProperty ImageMessageProperty;

        public static readonly DependencyProperty CommandProperty;
        public static readonly DependencyProperty CommandParameterProperty;
        public static readonly DependencyProperty CommandTargetProperty;

        internal static readonly DependencyProperty ImageBrushMessageProperty;

        #endregion

        #region event

        static Notification()
        {
            // Bubble routing lets the Click raised here, or forwarded from the popup, reach
            // handlers on ancestors such as the panel.
            ClickEvent = EventManager.RegisterRoutedEvent(nameof(Click), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Notification));
            // The default is evaluated once, when the type is initialized, so each card takes the
            // time it was created in its constructor unless Date is set.
            DateProperty = DependencyProperty.Register(nameof(Date), typeof(DateTime), typeof(Notification), new PropertyMetadata(DateTime.Now));
            // Auto is the default, so SetSize derives the layout from the inherited FontSize
            // unless a fixed size is chosen.
            SizeProperty = DependencyProperty.Register(nameof(Size), typeof(NotificationSizeEnum), typeof(Notification), new PropertyMetadata(NotificationSizeEnum.Auto, new PropertyChangedCallback(PropertyChanged)));
            IsSilentModeProperty = DependencyProperty.Register(nameof(IsSilentMode), typeof(bool), typeof(Notification), new PropertyMetadata(false));
            IsAttachedToApplicationProperty = DependencyProperty.Register(nameof(IsAttachedToApplication), typeof(bool), typeof(Notification), new PropertyMetadata(false));
            DisplaysPopupProperty = DependencyProperty.Register(nameof(DisplaysPopup), typeof(bool), typeof(Notification), new PropertyMetadata(false));
            TitleProperty = DependencyProperty.Register(nameof(Title), typeof(string), typeof(Notification), new PropertyMetadata(string.Empty));
            IconMessageProperty = DependencyProperty.Register(nameof(IconMessage), typeof(DrawingImage), typeof(Notification));
            MessageProperty = DependencyProperty.Register(nameof(Message), typeof(string), typeof(Notification));
            ImageMessageProperty = DependencyProperty.Register(nameof(ImageMessage), typeof(string), typeof(Notification));

            CommandProperty = DependencyProperty.Register(nameof(Command), typeof(System.Windows.Input.ICommand), typeof(Notification));
            CommandParameterProperty = DependencyProperty.Register(nameof(CommandParameter), typeof(object), typeof(Notification));
            CommandTargetProperty = DependencyProperty.Register(nameof(CommandTarget), typeof(System.Windows.IInputElement), typeof(Notification));

            ImageBrushMessageProperty = DependencyProperty.Register(nameof(ImageBrushMessage), typeof(System.Windows.Media.ImageBrush), typeof(Notification));

            // FontSize is inherited from the NotificationStack, so a change pushed there also
            // reaches PropertyChanged on every card that has no local value.
            FontSizeProperty.OverrideMetadata(typeof(Notification), new FrameworkPropertyMetadata(new PropertyChangedCallback(PropertyChanged)));
        }
        
        #endregion

        public Notification()
        {
            // Loaded is where the image brush and size are applied, because the template parts
            // exist by then.
            Loaded += MessagePopup_Loaded;
            // Initialized fires once, after the properties set at creation. DisplaysPopup is only
            // read there.
            Initialized += Notification_Initialized;
            SetCurrentValue(DateProperty, DateTime.Now);
            System.Windows.Automation.Peers.UIElementAutomationPeer.CreatePeerForElement(this);
        }

        /// <summary>
        /// Constructor used to transfer the popup to a Notification in the notification panel
        /// </summary>
        /// <param name="popup">The popup whose values are copied into the notification.</param>
        public Notification(NotificationPopup popup) : this()
        {
            // Converts by member name, so the two size enums only line up on matching names. On no
            // match newSize keeps the zero value of NotificationSizeEnum.
            System.Enum.TryParse(popup.Size.ToString(), out NotificationSizeEnum newSize);
            IconMessage = popup.IconMessage;
            Message = popup.Message;
            Title = popup.Title;
            ImageMessage = popup.ImageMessage;
            Size = newSize;
            Date = popup.Date;
        }

        private void Notification_Initialized(object sender, EventArgs e)
        {
            // DisplaysPopup has no change callback, so setting it after initialization never shows
            // a popup.
            if (DisplaysPopup)
            {
                var popup = ToPopup();
                if (IsClickInit)
                {
                    popup.Click += NotificationPopup_Click;
                }
                popup.Show();
            }
        }

        /// <summary>
        /// Re-raises the popup's click as this card's Click, so one handler covers both the card
        /// and its popup.
        /// </summary>
        private void NotificationPopup_Click(object sender, RoutedEventArgs e)
        {
            if(sender is NotificationPopup)
            {
                var popup = new RoutedEventArgs(ClickEvent);
                RaiseEvent(popup);
            }
        }

        /// <summary>
        /// Event to generate the animation of the notification when it's first created and add the picture to the notification.
        /// </summary>
        /// <param name="sender">The object the event came from.</param>
        /// <param name="e">Base class for the routed events argument</param>
        private void MessagePopup_Loaded(object sender, RoutedEventArgs e)
        {
            // A To-only animation starts from the base value. Opacity 0 makes the fade-in to 1
            // start from fully transparent.
            Opacity = 0;
            // ImageMessage must be an absolute URI string. A relative or malformed string throws
            // from the Uri constructor.
            if (ImageMessage != null)
            {
                ImageBrushMessage = new ImageBrush();
                ImageBrushMessage.ImageSource = new BitmapImage(new Uri(ImageMessage));
                ImageBrushMessage.Stretch = Stretch.UniformToFill;
            }
            else
            {
                // Cleared explicitly because Loaded can run again, for example when the panel
                // re-adds the card.
                ImageBrushMessage = null;
            }
            // Runs on every Loaded, so the layout is re-evaluated each time the card is attached.
            SetSize(Size);
        }

        /// <summary>
        /// Event to launch the animation of closing the notification.
        /// </summary>
        /// <param name="sender">The object the event came from.</param>
        /// <param name="e">Base class for the routed events argument</param>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            // Closes the card whose template owns the button, not simply this instance.
            if (sender is Button button && button.TemplatedParent is Notification popup)
            {
                popup.CloseNotification();
            }
        }

        /// <summary>
        /// Animation of closing the Notification.
        /// </summary>
        private void CloseNotification()
        {
            // Shrinks from the current rendered height to 0 over 0.35 s. While it runs, the
            // animation overrides any Height set on the card.
            DoubleAnimation animation = new DoubleAnimation(ActualHeight, 0, TimeSpan.FromSeconds(animationDuration));
            CubicEase easing = new CubicEase() { EasingMode = EasingMode.EaseOut };
            animation.EasingFunction = easing;
            animation.Completed += (s, _) =>
            {
                // Removal waits for the shrink to finish. A card that is not inside a
                // NotificationPanel stays in place at zero height and opacity.
                RemoveItem();
            };
            BeginAnimation(HeightProperty, animation);

            DoubleAnimation opacity = new DoubleAnimation(0, TimeSpan.FromSeconds(animationDuration));
            opacity.EasingFunction = easing;
            BeginAnimation(OpacityProperty, opacity);
        }

        /// <summary>
        /// Remove a notification of the notification list.
        /// </summary>
        private void RemoveItem()
        {
            NotificationPanel itemscontrol = GetNotificationPanel();
            if (itemscontrol != null)
            {
                itemscontrol.RemoveNotification(this);
                // UpdateFooterFontSize replaced the footer bindings with local values. Once the
                // list is empty, the footer is bound back to the stack's font size.
                if (itemscontrol.GetNotificationCounter() == 0)
                {
                    itemscontrol.SetFontSizeBinding();
                }
            }
        }

        private NotificationPanel GetNotificationPanel()
        {
            // Matches the layout built by NotificationPanel: the card is a direct item of the
            // ItemsControl, which is the ScrollViewer's content, which is a child of the panel.
            // Any other placement yields null.
            if (Parent is ItemsControl item && item.Parent is ScrollViewer sp && sp.Parent is NotificationPanel scrollbar)
            {
                return scrollbar;
            }
            return null;
        }

        /// <summary>
        /// Event to prevent the user from closing the notification.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }

        private void Notification_Click(object sender, MouseButtonEventArgs e)
        {
            // A mouse down on the close button closes the card and must not also raise Click.
            if (sender is Notification popup && !popup.closeButton.IsMouseOver)
            {
                var newEventArgs = new RoutedEventArgs(ClickEvent);
                RaiseEvent(newEventArgs);
            }
        }

        /// <summary>
        /// Size and FontSize changes land here. Re-applying the template re-finds the parts,
        /// refreshes the date and tooltip text and replays the fade-in; the size is then applied.
        /// </summary>
        private static void PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is Notification notif)
            {
                notif.OnApplyTemplate();
                notif.SetSize(notif.Size);
            }
        }

        /// <summary>
        /// Change the size of the notification based on a style
        /// </summary>
        /// <param name="NewSize">The size to apply.</param>
        private void SetSize(NotificationSizeEnum NewSize)
        {
            // All parts must be present. Before the template is applied, this call changes
            // nothing.
            if (notifComponent != null && icon != null && iconImage != null && image != null && dateMessage != null && closeButton != null && messageText != null && titleLabel != null)
            {
                switch (NewSize)
                {
                    case NotificationSizeEnum.Base:
                        // These keys must resolve to doubles. TryFindResource returns null for a
                        // missing key, and the cast then throws.
                        notifComponent.Width = (double)TryFindResource(notificationWidthBaseStyle);
                        icon.Width = 30;
                        icon.Height = 30;
                        icon.Margin = new Thickness(10, 7, 10, 0);
                        iconImage.Margin = new Thickness(7);
                        image.Width = 70;
                        image.Height = 70;
                        image.Margin = new Thickness(10, 7, 10, 0);
                        messageText.FontSize = (double)TryFindResource("BaseFontSize");
                        titleLabel.FontSize = (double)TryFindResource("BaseFontSize");
                        // The date is always one font step below the message: Small under Base,
                        // Base under Medium, Medium under Large.
                        dateMessage.FontSize = (double)TryFindResource("SmallFontSize");
                        closeButton.Style = (Style)TryFindResource(closeButtonBaseStyle);
                        // The panel footer follows the text size of the card, so the card sized
                        // last decides the footer font.
                        GetNotificationPanel()?.UpdateFooterFontSize((double)TryFindResource("BaseFontSize"));
                        break;
                    case NotificationSizeEnum.Medium:
                        notifComponent.Width = (double)TryFindResource(notificationWidthMediumStyle);
                        icon.Width = 40;
                        icon.Height = 40;
                        icon.Margin = new Thickness(10, 9, 10, 0);
                        iconImage.Margin = new Thickness(9);
                        image.Width = 100;
                        image.Height = 100;
                        image.Margin = new Thickness(10, 7, 10, 0);
                        messageText.FontSize = (double)TryFindResource("MediumFontSize");
                        titleLabel.FontSize = (double)TryFindResource("MediumFontSize");
                        dateMessage.FontSize = (double)TryFindResource("BaseFontSize");
                        closeButton.Style = (Style)TryFindResource(closeButtonMediumStyle);
                        GetNotificationPanel()?.UpdateFooterFontSize((double)TryFindResource("MediumFontSize"));
                        break;
                    case NotificationSizeEnum.Large:
                        notifComponent.Width = (double)TryFindResource(notificationWidthLargeStyle);
                        messageText.TextWrapping = TextWrapping.Wrap;
                        icon.Width = 55;
                        icon.Height = 55;
                        icon.Margin = new Thickness(10, 12, 10, 0);
                        iconImage.Margin = new Thickness(12);
                        image.Width = 120;
                        image.Height = 120;
                        image.Margin = new Thickness(10, 12, 10, 0);
                        messageText.FontSize = (double)TryFindResource("LargeFontSize");
                        titleLabel.FontSize = (double)TryFindResource("LargeFontSize");
                        dateMessage.FontSize = (double)TryFindResource("MediumFontSize");
                        closeButton.Style = (Style)TryFindResource(closeButtonLargeStyle);
                        GetNotificationPanel()?.UpdateFooterFontSize((double)TryFindResource("LargeFontSize"));
                        break;
                    case NotificationSizeEnum.Auto:
                        // Auto sizing only acts when the application has fonts registered with
                        // UnifiedUIStyle. Otherwise the layout is left unchanged.
                        if(UnifiedUIStyle.GetCurrentFonts(Application.Current) != null)
                        {
                            // Pushes the panel's stored size onto the stack first, so FontSize
                            // below reads the inherited value.
                            GetNotificationPanel()?.UpdateAllNotificationAutoFontSize();
                            double currentFont = FontSize;
                            // Exact match against the font resources: Small or Base gives Base,
                            // Medium gives Medium, and any other value gives Large. The recursion
                            // ends because those three cases never return to Auto.
                            if (currentFont == (double)TryFindResource("SmallFontSize") || currentFont == (double)TryFindResource("BaseFontSize"))
                            {
                                SetSize(NotificationSizeEnum.Base);
                            }
                            else if (currentFont == (double)TryFindResource("MediumFontSize"))
                            {
                                SetSize(NotificationSizeEnum.Medium);
                            }
                            else
                            {
                                SetSize(NotificationSizeEnum.Large);
                            }
                        }
                        break;
                    default:
                        // An enum value without a case leaves the layout unchanged.
                        return;
                }
            }
        }

        /// <summary>
        /// Give the default template to the Notification Popup.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Forces the style keyed by this type on every call. FindResource throws if that style
            // is missing.
            Style = (Style)FindResource(typeof(Notification));
            closeButton = (Button)Template.FindName(closeButtonName, this);
            if (closeButton != null)
            {
                closeButton.Click += CloseButton_Click;
            }
            // Replays the fade-in to 1 on each call, which includes every Size or FontSize change
            // and every Click subscription.
            DoubleAnimation animation = new DoubleAnimation(1, TimeSpan.FromSeconds(animationDuration));
            CubicEase easing = new CubicEase() { EasingMode = EasingMode.EaseOut };
            animation.EasingFunction = easing;
            BeginAnimation(OpacityProperty, animation);
            dateMessage = (TextBlock)Template.FindName(dateTextBoxName, this);
            if (dateMessage != null)
            {
                // Date has no change callback. A new Date only shows after the next template
                // application, formatted with the current culture.
                dateMessage.Text = Date.ToString();
            }
            messageText = (TextBlock)Template.FindName(messageTextBoxName, this);

            if (messageText != null)
            {
                // Tooltip copy of Message, refreshed only here like the date text.
                messageText.ToolTip = Message;
            }
            icon = (Border)Template.FindName(iconName, this);
            iconImage = (Image)Template.FindName(iconImageName, this);
            image = (Border)Template.FindName(imageName, this);
            notifComponent = (Grid)Template.FindName(notifComponentGridName, this);
            titleLabel = (Label)Template.FindName(titleLabelName, this);
        }

        /// <summary>
        /// Take the value of the notification and put it into a popup. Normaly called when user deletes the notification from the notificationpanel
        /// </summary>
        /// <returns>A NotificationPopup object that hold's an instance of a notification</returns>
        public NotificationPopup ToPopup()
        {
            // Falls back to the default message icon only when there is neither an image nor an
            // icon.
            DrawingImage icon = IconMessage;
            if (ImageMessage == null && icon == null)
            {
                icon = (DrawingImage)TryFindResource(UUIImages.MessageImage);
            }

            // Size, DisplaysPopup and the command properties are not carried over to the popup.
            var popup = new NotificationPopup
            {
                Title = Title,
                Message = Message,
                ImageMessage = ImageMessage,
                IconMessage = icon,
                IsSilentMode = IsSilentMode,
                IsAttachedToApplication = IsAttachedToApplication,
                Date = Date
            };
            return popup;
        }
    }
}
