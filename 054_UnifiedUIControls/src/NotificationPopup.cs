using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using UnifiedUI.Controls.Behaviors;
using UnifiedUI.Controls.Props;
using Media = System.Media;
using Microsoft.Xaml.Behaviors;
using UnifiedUI.Utils;

namespace UnifiedUI.Controls
{
    /// <summary>
    /// Represent a popup that work like a notification with and without an image.
    /// </summary>
    public class NotificationPopup : Window
    {
        #region Variables and constant
        /// <summary>
        /// Represent the button that close the <see cref="NotificationPopup"/>.
        /// </summary>
        private Button closeButton;
        
        /// <summary>
        /// Represent the timer that closed the <see cref="NotificationPopup"/> when it is released.
        /// </summary>
        private DispatcherTimer autoCloseTimer;
        
        /// <summary>
        /// Number of Click handlers currently attached.
        /// </summary>
        private int clickHandlerCount = 0;
        
        /// <summary>
        /// Represent the date when the <see cref="NotificationPopup"/> was opened
        /// </summary>
        private TextBlock dateMessage;
        
        /// <summary>
        /// Represent the border behind the <see cref="IconImage"/> that is represent the icon area of the <see cref="NotificationPopup"/>.
        /// </summary>
        private Border icon;
        
        /// <summary>
        /// Represent the content of the <see cref="NotificationPopup"/>.
        /// </summary>
        private TextBlock messageText;
        
        /// <summary>
        /// Represent the icon of the <see cref="NotificationPopup"/>.
        /// </summary>
        private Image iconImage;
        
        /// <summary>
        /// Represent the media of the <see cref="NotificationPopup"/> if its set.
        /// </summary>
        private Border image;
        
        /// <summary>
        /// Represent the title of the <see cref="NotificationPopup"/>.
        /// </summary>
        private Label titleLabel;

        /// <summary>
        /// Represent the animation's duration when the <see cref="NotificationPopup"/> display or hidden.
        /// </summary>
        private const double animationDuration = 0.35;

        private Grid notifComponent;
        
        private Border globalBorder;

        /// <summary>
        /// Represent the <see cref="NotificationPopup.closeButton"/> name.
        /// </summary>
        private const string closeButtonName = "PART_PopupClose";
        
        /// <summary>
        /// Represent the <see cref="NotificationPopup.dateMessage"/> name.
        /// </summary>
        private const string dateTextBoxName = "PART_DateMessage";

        /// <summary>
        /// Represent the <see cref="NotificationPopup.messageText"/> name.
        /// </summary>
        private const string messageTextBoxName = "PART_Message";

        /// <summary>
        /// Represent the <see cref="NotificationPopup.titleLabel"/> name.
        /// </summary>
        private const string titleLabelName = "PART_Title";

        /// <summary>
        /// Represent the <see cref="NotificationPopup.icon"/> name.
        /// </summary>
        private const string iconName = "Icon";

        /// <summary>
        /// Represent the <see cref="NotificationPopup.iconImage"/> name.
        /// </summary>
        private const string iconImageName = "IconImage";

        /// <summary>
        /// Represent the <see cref="NotificationPopup.image"/> name.
        /// </summary>
        private const string imageName = "Image";

        private const string notifComponentGridName = "NotifComponent";


        private const string globalBorderName = "GlobalBorder";

        private const string notificationWidthBaseStyle = "BaseNotificationWidthSize";
        private const string notificationWidthMediumStyle = "MediumNotificationWidthSize";
        private const string notificationWidthLargeStyle = "LargeNotificationWidthSize";

        private const string closeButtonBaseStyle = "BaseSquaredCloseButtonStyle";
        private const string closeButtonMediumStyle = "MediumSquaredCloseButtonStyle";
        private const string closeButtonLargeStyle = "LargeSquaredCloseButtonStyle";



        private Rect displayArea;
        #endregion

        #region Events

        /// <summary>
        /// Represent the click event.
        /// </summary>
        public static RoutedEvent ClickEvent = EventManager.RegisterRoutedEvent("Click", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(NotificationPopup));

        /// <summary>
        /// Event for user able to click on the full <see cref="NotificationPopup"/>.
        /// </summary>
        public event RoutedEventHandler Click
        {
            add
            {
                // OnApplyTemplate is forced here so closeButton is resolved before any click
                // arrives. NotificationPopup_Click reads closeButton.IsMouseOver without a null
                // check.
                this.OnApplyTemplate();
                this.AddHandler(ClickEvent, value);
                clickHandlerCount++;
                // Every added handler adds another CursorBehaviors instance, while MouseDown is
                // subscribed only once. Removing the last handler strips all CursorBehaviors and
                // the MouseDown subscription at once.
                Interaction.GetBehaviors(this).Add(new CursorBehaviors());
                CursorBehaviors.SetCursor(this, Cursors.Hand.ToString());
                this.MouseDown -= NotificationPopup_Click;
                this.MouseDown += NotificationPopup_Click;
            }

            remove
            {
                this.RemoveHandler(ClickEvent, value);
                if (clickHandlerCount > 0)
                {
                    clickHandlerCount--;
                }
                if (clickHandlerCount > 0)
                {
                    return;
                }
                // The list is copied with ToList so that items can be removed while it is being
                // iterated.
                foreach (Behavior b in Interaction.GetBehaviors(this).ToList())
                {
                    if (b is CursorBehaviors)
                    {
                        Interaction.GetBehaviors(this).Remove(b);
                    }
                }

                this.MouseDown -= NotificationPopup_Click;
            }
        }

        #endregion

        #region Control Properties

        /// <summary>
        /// Property that set and get the date when the <see cref="NotificationPopup"/> display.
        /// </summary>
        /// <exclude/>
        /// <value><inheritdoc cref="DateProperty "/></value>
        /// <remarks>This property be should used instead of <see cref="DateProperty "/>.</remarks>
        public DateTime Date
        {
            get { return (DateTime)this.GetValue(DateProperty); }
            set { SetValue(DateProperty, value); }
        }

        /// <summary>
        /// The <see cref="Date"/> <see cref="DependencyProperty "/>.
        /// </summary>
        /// <remarks>Default value is <see cref="DateTime.Now "/>.</remarks>
        public static readonly DependencyProperty DateProperty = DependencyProperty.Register("Date", typeof(DateTime), typeof(NotificationPopup), new PropertyMetadata(DateTime.Now));

        /// <summary>
        /// Property that set and get the size of the <see cref="NotificationPopup"/>.
        /// </summary>
        /// <value><inheritdoc cref="SizeProperty "/></value>
        /// <remarks>
        /// <para>The possible values are:</para>
        /// <para>- Medium</para>
        /// <para>- Base</para>
        /// <para>- Large</para>
        /// <para>This property be should used instead of <see cref="SizeProperty "/>.</para>
        /// </remarks>
        public NotificationPopupSizeEnum Size
        {
            get { return (NotificationPopupSizeEnum)this.GetValue(SizeProperty); }
            set { SetValue(SizeProperty, value); }
        }

        /// <summary>
        /// The <see cref="Size"/> <see cref="DependencyProperty "/>.
        /// </summary>
        /// <remarks>
        /// <para>The possible values are: <see cref="NotificationPopupSizeEnum.Base"/>, <see cref="NotificationPopupSizeEnum.Medium"/>, <see cref="NotificationPopupSizeEnum.Large"/>.</para>
        /// <para>Default value is <see cref="NotificationPopupSizeEnum.Base"/>.</para>
        /// </remarks>
        public static readonly DependencyProperty SizeProperty = DependencyProperty.Register("Size", typeof(NotificationPopupSizeEnum), typeof(NotificationPopup), new PropertyMetadata(NotificationPopupSizeEnum.Base));

        /// <summary>
        /// Property that set and get the duration when the <see cref="NotificationPopup"/> closed if its not closed by the user.
        /// </summary>
        /// <value><inheritdoc cref="DisplayTimeProperty "/></value>
        /// <remarks>
        /// <para>The possible values are:</para>
        /// <para>- Short</para>
        /// <para>- Default</para>
        /// <para>- Long</para>
        /// <para>- Always</para>
        /// <para>This property be should used instead of <see cref="DisplayTimeProperty "/>.</para>
        /// </remarks> 
        public NotificationPopupDurationEnum DisplayTime
        {
            get { return (NotificationPopupDurationEnum)this.GetValue(DisplayTimeProperty); }
            set { SetValue(DisplayTimeProperty, value); }
        }

        /// <summary>
        /// The <see cref="DisplayTime"/> <see cref="DependencyProperty "/>.
        /// </summary>
        /// <remarks>
        /// <para>The possible values are: <see cref="NotificationPopupDurationEnum.Short"/>, <see cref="NotificationPopupDurationEnum.Default"/>, <see cref="NotificationPopupDurationEnum.Long"/>, <see cref="NotificationPopupDurationEnum.Always"/>.</para>
        /// <para>Default value is <see cref="NotificationPopupDurationEnum.Default"/>.</para>
        /// </remarks>
        public static readonly DependencyProperty DisplayTimeProperty = DependencyProperty.Register("DisplayTime", typeof(NotificationPopupDurationEnum), typeof(NotificationPopup), new PropertyMetadata(NotificationPopupDurationEnum.Default));

        /// <summary>
        /// Property that set and get the <see cref="NotificationPopup"/> icon.
        /// </summary>
        /// <value><inheritdoc cref="IconMessageProperty "/></value>
        /// <remarks>This property be should used instead of <see cref="IconMessageProperty "/>.</remarks>
        public DrawingImage IconMessage
        {
            get { return (DrawingImage)this.GetValue(IconMessageProperty); }
            set { SetValue(IconMessageProperty, value); }
        }

        /// <summary>
        /// The <see cref="IconMessage"/> <see cref="DependencyProperty "/>.
        /// </summary>
        /// <remarks><inheritdoc cref="IconControl.FullColorDrawingImageProperty "/></remarks>
        public static readonly DependencyProperty IconMessageProperty = DependencyProperty.Register("IconMessage", typeof(DrawingImage), typeof(NotificationPopup), new PropertyMetadata(null));

        /// <summary>
        /// Property that set and get the <see cref="NotificationPopup"/> content.
        /// </summary>
        /// <value><inheritdoc cref="MessageProperty "/></value>
        /// <remarks>This property be should used instead of <see cref="MessageProperty "/>.</remarks>
        public string Message
        {
            get { return (string)this.GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }

        /// <summary>
        /// The <see cref="Message"/> <see cref="DependencyProperty "/>.
        /// </summary>
        public static readonly DependencyProperty MessageProperty = DependencyProperty.Register("Message", typeof(string), typeof(NotificationPopup), new PropertyMetadata(null));

        /// <summary>
        /// Property that set and get the <see cref="NotificationPopup"/> media URL.
        /// </summary>
        /// <value><inheritdoc cref="ImageMessageProperty "/></value>
        /// <remarks>This property be should used instead of <see cref="ImageMessageProperty "/>.</remarks>
        public string ImageMessage
        {
            get { return (string)this.GetValue(ImageMessageProperty); }
            set { SetValue(ImageMessageProperty, value); }
        }

        /// <summary>
        /// The <see cref="ImageMessage"/> <see cref="DependencyProperty "/>.
        /// </summary>
        public static readonly DependencyProperty ImageMessageProperty = DependencyProperty.Register("ImageMessage", typeof(string), typeof(NotificationPopup), new PropertyMetadata(null));

        /// <summary>
        /// Property that set and get if the <see cref="NotificationPopup"/> is binding to application or screen.
        /// </summary>
        /// <value><inheritdoc cref="IsAttachedToApplicationProperty "/></value>
        /// <remarks>This property be should used instead of <see cref="IsAttachedToApplicationProperty "/>.</remarks>
        public bool IsAttachedToApplication
        {
            get { return (bool)this.GetValue(IsAttachedToApplicationProperty); }
            set { SetValue(IsAttachedToApplicationProperty, value); }
        }

        /// <summary>
        /// The <see cref="IsAttachedToApplication"/> <see cref="DependencyProperty "/>.
        /// </summary>
        /// <remarks>Default value is false.</remarks>
        public static readonly DependencyProperty IsAttachedToApplicationProperty = DependencyProperty.Register("IsAttachedToApplication", typeof(bool), typeof(NotificationPopup), new PropertyMetadata(false));

        /// <summary>
        /// Property that set and get the command the <see cref="NotificationPopup"/> execute when the user click on its.
        /// </summary>
        /// <value><inheritdoc cref="CommandProperty "/></value>
        /// <remarks>This property be should used instead of <see cref="CommandProperty "/>.</remarks>
        public ICommand Command
        {
            get { return (ICommand)this.GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>
        /// The <see cref="Command"/> <see cref="DependencyProperty "/>.
        /// </summary>
        /// <remarks><inheritdoc cref="ButtonBase.CommandProperty "/></remarks>
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command", typeof(ICommand), typeof(NotificationPopup), new PropertyMetadata(null));

        /// <summary>
        /// Property that set and get the parameter of command the <see cref="NotificationPopup"/> execute when the user click on its.
        /// </summary>
        /// <value><inheritdoc cref="CommandParameterProperty "/></value>
        /// <remarks>This property be should used instead of <see cref="CommandParameterProperty "/>.</remarks>
        public object CommandParameter
        {
            get { return this.GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        /// <summary>
        /// The <see cref="CommandParameter"/> <see cref="DependencyProperty "/>.
        /// </summary>
        /// <remarks><inheritdoc cref="ButtonBase.CommandParameterProperty "/></remarks>
        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register("CommandParameter", typeof(object), typeof(NotificationPopup), new PropertyMetadata(null));

        /// <summary>
        /// Property that set and get the target of the command the <see cref="NotificationPopup"/> execute when the user click on its.
        /// </summary>
        /// <value><inheritdoc cref="CommandTargetProperty "/></value>
        /// <remarks>This property be should used instead of <see cref="CommandTargetProperty "/>.</remarks>
        public IInputElement CommandTarget
        {
            get { return (IInputElement)this.GetValue(CommandTargetProperty); }
            set { SetValue(CommandTargetProperty, value); }
        }

        /// <summary>
        /// The <see cref="CommandTarget"/> <see cref="DependencyProperty "/>.
        /// </summary>
        /// <remarks><inheritdoc cref="ButtonBase.CommandTargetProperty "/></remarks>
        public static readonly DependencyProperty CommandTargetProperty = DependencyProperty.Register("CommandTarget", typeof(IInputElement), typeof(NotificationPopup), new PropertyMetadata(null));

        /// <summary>
        /// Property that set and get the <see cref="NotificationPopup"/> horizontal offset for the right alignment.
        /// </summary>
        /// <value><inheritdoc cref="HorizontalOffsetProperty "/></value>
        /// <remarks>This property be should used instead of <see cref="HorizontalOffsetProperty "/>.</remarks>
        public double HorizontalOffset
        {
            get { return (double)this.GetValue(HorizontalOffsetProperty); }
            set { SetValue(HorizontalOffsetProperty, value); }
        }

        /// <summary>
        /// The <see cref="HorizontalOffset"/> <see cref="DependencyProperty "/>.
        /// </summary>
        /// <remarks>Default value is 0</remarks>
        public static readonly DependencyProperty HorizontalOffsetProperty = DependencyProperty.Register("HorizontalOffset", typeof(double), typeof(NotificationPopup), new PropertyMetadata(0.0));

        /// <summary>
        /// Property that set and get the <see cref="NotificationPopup"/> offset for the bottom alignment.
        /// </summary>
        /// <value><inheritdoc cref="VerticalOffsetProperty "/></value>
        /// <remarks>This property be should used instead of <see cref="VerticalOffsetProperty "/>.</remarks>
        public double VerticalOffset
        {
            get { return (double)this.GetValue(VerticalOffsetProperty); }
            set { SetValue(VerticalOffsetProperty, value); }
        }

        /// <summary>
        /// The <see cref="VerticalOffset"/> <see cref="DependencyProperty "/>.
        /// </summary>
        /// <remarks>Default value is 0</remarks>
        public static readonly DependencyProperty VerticalOffsetProperty = DependencyProperty.Register("VerticalOffset", typeof(double), typeof(NotificationPopup), new PropertyMetadata(0.0));

        /// <summary>
        /// Property that set and get the <see cref="NotificationPopup"/> to display in silent mode.
        /// </summary>
        /// <value><inheritdoc cref="IsSilentModeProperty "/></value>
        /// <remarks>This property be should used instead of <see cref="IsSilentModeProperty "/>.</remarks>
        public bool IsSilentMode
        {
            get { return (bool)this.GetValue(IsSilentModeProperty); }
            set { SetValue(IsSilentModeProperty, value); }
        }

        /// <summary>
        /// The <see cref="IsSilentMode"/> <see cref="DependencyProperty "/>.
        /// </summary>
        /// <remarks>Default value is false.</remarks>
        public static readonly DependencyProperty IsSilentModeProperty = DependencyProperty.Register("IsSilentMode", typeof(bool), typeof(NotificationPopup), new PropertyMetadata(false));

        /// <summary>
        /// Property that get the <see cref="NotificationPopup"/> Media brush.
        /// </summary>
        internal ImageBrush ImageBrushMessage
        {
            get { return (ImageBrush)this.GetValue(ImageBrushMessageProperty); }
            set { SetValue(ImageBrushMessageProperty, value); }
        }

        /// <summary>
        /// The <see cref="ImageBrushMessage"/> <see cref="DependencyProperty "/>.
        /// </summary>
        internal static readonly DependencyProperty ImageBrushMessageProperty = DependencyProperty.Register("ImageBrushMessage", typeof(ImageBrush), typeof(NotificationPopup), new PropertyMetadata(null));
        #endregion

        /// <summary>
        /// Initialize a new instance of <see cref="NotificationPopup"/>.
        /// </summary>
        public NotificationPopup()
        {
            // Ownership puts the popup in MainWindow.OwnedWindows, which is the list used for
            // stacking and restacking. This requires that a main window already exists.
            this.Owner = System.Windows.Application.Current.MainWindow;
            Loaded += new RoutedEventHandler(NotificationPopup_Loaded);
            Closed += NotificationPopup_Closed;
            Closing += Window_Closing;
            AllowsTransparency = true;
            WindowStyle = WindowStyle.None;
            // The registered default is captured once at type initialization, so each popup
            // takes the time it was created unless Date is set.
            SetCurrentValue(DateProperty, DateTime.Now);
            // The constructor subscribes to the owner's moves. Any move of the main window
            // therefore closes every popup, and the handler is removed in Window_Closing.
            Owner.LocationChanged += NotificationPopup_OwnerLocationChanged;

            System.Windows.Automation.Peers.UIElementAutomationPeer.CreatePeerForElement(this);
        }

        #region Methods

        #region Event
        /// <summary>
        /// Event fire when the window is displayed to execute all function for the basic component.
        /// </summary>
        /// <param name="sender"><inheritdoc cref="Control.Loaded"/></param>
        /// <param name="e"><inheritdoc cref="Control.Loaded"/></param>
        private void NotificationPopup_Loaded(object sender, RoutedEventArgs e)
        {
            // Show the window smoothly
            DoubleAnimation opacityAnimation = new DoubleAnimation(1, TimeSpan.FromSeconds(animationDuration))
            {
                EasingFunction = new CubicEase
                {
                    EasingMode = EasingMode.EaseOut
                }
            };
            // The opacity animation has no From value, so it starts from whatever the current
            // opacity is. The local value of 0 set right after it is masked by the running
            // animation, and once the animation ends it holds the value at 1.
            this.BeginAnimation(OpacityProperty, opacityAnimation);
            this.Opacity = 0;

            // Start the close timer
            StartCloseTimer();

            // Check if the image URL is not null and generate the ImageBrush if its true
            if (this.ImageMessage != null)
            {
                this.ImageBrushMessage = new ImageBrush();
                // The Uri constructor needs an absolute URI. A relative or malformed ImageMessage
                // throws here, inside Loaded.
                this.ImageBrushMessage.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(this.ImageMessage));
                this.ImageBrushMessage.Stretch = Stretch.UniformToFill;
            }
            else
            {
                this.ImageBrushMessage = null;
            }

            // notifComponent and globalBorder are only assigned in OnApplyTemplate. If the
            // template lacks either part, this line throws a NullReferenceException.
            this.Width = notifComponent.Width + globalBorder.BorderThickness.Left + globalBorder.BorderThickness.Right;
            // DesiredSize comes from the last measure pass. That height is later used as the
            // target of the grow animation and for the stack offsets.
            this.Height = this.DesiredSize.Height;


            // Stack height of every popup owned by the main window that shares this
            // IsAttachedToApplication mode. This popup is already in OwnedWindows, so it is
            // counted here too and taken back out further down. Example: two other popups 80 high
            // with no margins plus this one at 80 give 240, and 160 once this one is removed.
            double nextMargin = 0;
            foreach (Window w in System.Windows.Application.Current.MainWindow.OwnedWindows)
            {
                if (w is NotificationPopup popup && popup.IsAttachedToApplication == this.IsAttachedToApplication)
                {
                    // Height is NaN until it is set explicitly, so such a window adds only its
                    // margins to the stack.
                    nextMargin += w.Margin.Top + (double.IsNaN(w.Height) ? 0 : w.Height) + w.Margin.Bottom;
                }
            }

            // Set the window position where the current window size is taken account
            this.Left = displayArea.Right - (double.IsNaN(this.Width) ? 0 : this.Width) - this.Margin.Right - this.HorizontalOffset;
            // Top starts from the same Right/Bottom formula but with Margin.Right and
            // HorizontalOffset in place of the vertical values, so it only holds until the Top
            // animation below replaces it as soon as it begins.
            this.Top = displayArea.Bottom - (double.IsNaN(this.Height) ? 0 : this.Height) - this.Margin.Right - this.HorizontalOffset;

            // Take account of the total size of all the other notification and their position previously calculated
            nextMargin -= this.Margin.Top + (double.IsNaN(this.Height) ? 0 : this.Height) + this.Margin.Bottom;

            // Bottom of the free slot above the popups that are already stacked. With
            // displayArea.Bottom at 1040 and a remaining stack of 160, top is 880.
            double top = displayArea.Bottom - nextMargin;

            // Then ajust the current position by taking the size of the current window and all the other notification
            double topNotification = top - (double.IsNaN(this.Height) ? 0 : this.Height) - this.Margin.Bottom - this.VerticalOffset;

            // Slides from the slot bottom up to its final Top. With top 880, height 80, no bottom
            // margin and VerticalOffset 10, it moves from 880 to 790 while Height grows from 0 to
            // 80, so the popup appears to rise out of the stack.
            DoubleAnimation topAnimation = new DoubleAnimation(top, topNotification, TimeSpan.FromSeconds(animationDuration));
            this.BeginAnimation(Window.TopProperty, topAnimation);

            DoubleAnimation heightAnimation = new DoubleAnimation(0, this.Height, TimeSpan.FromSeconds(animationDuration));
            this.BeginAnimation(Window.HeightProperty, heightAnimation);
        }

        /// <summary>
        /// Event fire when the window is moved.
        /// </summary>
        /// <param name="sender"><inheritdoc cref="Window.LocationChanged"/></param>
        /// <param name="e"><inheritdoc cref="Window.LocationChanged"/></param>
        private void NotificationPopup_OwnerLocationChanged(object sender, EventArgs e)
        {
            // Prevent a bug when notification need to be closed when the window is moved
            this.Close();
        }

        /// <summary>
        /// Event fire when the window is closed to replace all notification.
        /// </summary>
        /// <param name="sender"><inheritdoc cref="Window.Closed"/></param>
        /// <param name="e"><inheritdoc cref="Window.Closed"/></param>
        private void NotificationPopup_Closed(object sender, EventArgs e)
        {
            // Define the size to move the other notification
            double sizeComponentToMove = this.Margin.Top + this.Height + this.Margin.Bottom;

            // Smoothly move the other notification after the current window is close
            CubicEase notificationMoveEasing = new CubicEase()
            {
                EasingMode = EasingMode.EaseOut

            };

            // Every popup in the same mode that was stacked above the closed one moves down by
            // its height. Their Top animation starts from their current Top.
            foreach (Window w in System.Windows.Application.Current.MainWindow.OwnedWindows)
            {
                if (w is NotificationPopup popup && popup.IsAttachedToApplication == this.IsAttachedToApplication && w.Top < this.Top)
                {
                    DoubleAnimation anim = new DoubleAnimation(w.Top, w.Top + sizeComponentToMove, TimeSpan.FromSeconds(animationDuration))
                    {
                        EasingFunction = notificationMoveEasing
                    };

                    w.BeginAnimation(Window.TopProperty, anim);
                }
            }
        }

        /// <summary>
        /// Event fire when user click on the close button to close the <see cref="NotificationPopup"/> window.
        /// </summary>
        /// <param name="sender"><inheritdoc cref="ButtonBase.Click"/></param>
        /// <param name="e"><inheritdoc cref="ButtonBase.Click"/></param>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            // Only the Tick handler is detached; the timer itself keeps running. A later Tick
            // finds no handler, so it cannot call Close a second time.
            this.autoCloseTimer.Tick -= TimerTick;
            this.Close();
        }
        #endregion

        /// <summary>
        /// Set the window to close after the time define in the <see cref="NotificationPopupDurationEnum"/>.
        /// </summary>
        private void StartCloseTimer()
        {
            // Set a closeTimer
            this.autoCloseTimer = new DispatcherTimer();
            // The interval is the enum's description text parsed as seconds. double.Parse uses the
            // current culture, so a description such as "2.5" is read differently on a culture
            // that uses a decimal comma, and a description that is not a number throws.
            this.autoCloseTimer.Interval = TimeSpan.FromSeconds(double.Parse(this.DisplayTime.GetDescription()));
            this.autoCloseTimer.Tick += TimerTick;
            this.autoCloseTimer.Start();
        }

        /// <summary>
        /// Action to execute when the <see cref="DispatcherTimer"/> is close to close notification window.
        /// </summary>
        /// <param name="sender"><inheritdoc cref="DispatcherTimer"/></param>
        /// <param name="e"><inheritdoc cref="DispatcherTimer"/></param>
        private void TimerTick(object sender, EventArgs e)
        {
            // Set the autoCloseTimer to the current DispatcherTimer to prevent trigger error
            autoCloseTimer = (DispatcherTimer)sender;
            autoCloseTimer.Stop();
            autoCloseTimer.Tick -= TimerTick;

            // Close the notification popup
            this.Close();
        }

        /// <summary>
        /// Event fire when the window is closed to prevent closing and to start a smoothly closing.
        /// </summary>
        /// <param name="sender"><inheritdoc cref="Window.Closing"/></param>
        /// <param name="e"><inheritdoc cref="Window.Closing"/></param>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // The owner handler is removed first. Otherwise another owner move during the fade
            // would call Close again on a window that is already fading out.
            this.Owner.LocationChanged -= NotificationPopup_OwnerLocationChanged;
            this.Closing -= Window_Closing;

            // The first Closing is cancelled and a fade runs instead. The handler is unhooked just
            // before this, so when Completed calls Close the second time, nothing cancels it and
            // the window really closes.
            e.Cancel = true;

            // Hide the window smoothly
            DoubleAnimation opacityAnimation = new DoubleAnimation(0, TimeSpan.FromSeconds(0.5));
            // The fade lasts 0.5 s, which is longer than animationDuration. Closed, and with it
            // the restacking of the other popups, fires only after the fade ends.
            opacityAnimation.Completed += (s, _) =>
            {
                this.Close();
            };
            this.BeginAnimation(OpacityProperty, opacityAnimation);
        }

        /// <summary>
        /// Event fire when the user click on the window execpt the close button to close the window and execute the action.
        /// </summary>
        /// <param name="sender"><inheritdoc cref="NotificationPopup"/></param>
        /// <param name="e"><inheritdoc cref="Control.MouseDown"/></param>
        private void NotificationPopup_Click(object sender, MouseButtonEventArgs e)
        {
            NotificationPopup popup = sender as NotificationPopup;
            // A click on the close button is left to CloseButton_Click, so that one click does not
            // also raise Click.
            if (popup != null && !popup.closeButton.IsMouseOver)
            {
                // Close is only cancelled into a fade by Window_Closing, so the window is still
                // alive when the Click event is raised right after this.
                popup.Close();
  
                RoutedEventArgs routedEventArgs = new RoutedEventArgs(ClickEvent);
                this.RaiseEvent(routedEventArgs);
            }
        }

        /// <summary>
        /// Set the <see cref="NotificationPopup"/> to the appropriaty size and change there props to match to the display size style.
        /// </summary>
        /// <param name="NewSize"></param>
        private void SetSize(NotificationPopupSizeEnum NewSize)
        {
            // Sizing is skipped until every template part is found. globalBorder is not part of
            // this check and is used directly.
            if (this.notifComponent != null && this.icon != null && this.iconImage != null && this.image != null && this.dateMessage != null && this.closeButton != null && this.messageText != null && this.titleLabel != null)
            {
                switch (NewSize)
                {
                    case NotificationPopupSizeEnum.Base:
                        this.globalBorder.BorderThickness = new Thickness(1);
                        // The width resources are cast to double. A missing key makes
                        // TryFindResource return null, and unboxing null throws.
                        this.notifComponent.Width = (double)this.TryFindResource(notificationWidthBaseStyle);
                        this.icon.Width = 30;
                        this.icon.Height = 30;
                        this.icon.Margin = new Thickness(10, 7, 10, 0);
                        this.iconImage.Margin = new Thickness(7);
                        this.image.Width = 70;
                        this.image.Height = 70;
                        this.image.Margin = new Thickness(7);
                        this.messageText.FontSize = (double)this.TryFindResource("BaseFontSize");
                        this.titleLabel.FontSize = (double)this.TryFindResource("BaseFontSize");
                        this.dateMessage.FontSize = (double)this.TryFindResource("SmallFontSize");
                        this.closeButton.Style = (Style)this.TryFindResource(closeButtonBaseStyle);
                        break;
                    case NotificationPopupSizeEnum.Medium:
                        this.globalBorder.BorderThickness = new Thickness(1);
                        this.notifComponent.Width = (double)this.TryFindResource(notificationWidthMediumStyle);
                        this.icon.Width = 40;
                        this.icon.Height = 40;
                        this.icon.Margin = new Thickness(10, 9, 10, 0);
                        this.iconImage.Margin = new Thickness(9);
                        this.image.Width = 100;
                        this.image.Height = 100;
                        this.image.Margin = new Thickness(9);
                        this.messageText.FontSize = (double)this.TryFindResource("MediumFontSize");
                        this.titleLabel.FontSize = (double)this.TryFindResource("MediumFontSize");
                        this.dateMessage.FontSize = (double)this.TryFindResource("BaseFontSize");
                        this.closeButton.Style = (Style)this.TryFindResource(closeButtonMediumStyle);
                        break;
                    case NotificationPopupSizeEnum.Large:
                        this.globalBorder.BorderThickness = new Thickness(2);
                        this.notifComponent.Width = (double)this.TryFindResource(notificationWidthLargeStyle);
                        // Only Large turns wrapping on, and no other case resets it. Changing from
                        // Large back to a smaller size keeps the text wrapping.
                        this.messageText.TextWrapping = TextWrapping.Wrap;
                        this.icon.Width = 55;
                        this.icon.Height = 55;
                        this.icon.Margin = new Thickness(10, 12, 10, 0);
                        this.iconImage.Margin = new Thickness(12);
                        this.image.Width = 120;
                        this.image.Height = 120;
                        this.image.Margin = new Thickness(12);
                        this.messageText.FontSize = (double)this.TryFindResource("LargeFontSize");
                        this.titleLabel.FontSize = (double)this.TryFindResource("LargeFontSize");
                        this.dateMessage.FontSize = (double)this.TryFindResource("MediumFontSize");
                        this.closeButton.Style = (Style)this.TryFindResource(closeButtonLargeStyle);
                        break;
                }
            }
        }
        #endregion

        #region override methods
        /// <summary>
        /// <inheritdoc cref="FrameworkElement.OnApplyTemplate"/>
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The style is reapplied from the type-keyed resource. FindResource throws if no such
            // style is found.
            this.Style = (Style)this.FindResource(typeof(NotificationPopup));
            
            // Set the closeButton properties
            this.closeButton = (Button)this.Template.FindName(closeButtonName, this);
            if (this.closeButton != null)
            {
                this.closeButton.Click += CloseButton_Click;
            }

            // Get the display area
            if (this.IsAttachedToApplication && Application.Current.MainWindow.WindowState != WindowState.Maximized)
            {
                this.displayArea = new Rect()
                {
                    Size = new System.Windows.Size(Application.Current.MainWindow.Width, Application.Current.MainWindow.Height),
                    Location = new System.Windows.Point(Application.Current.MainWindow.Left, Application.Current.MainWindow.Top)
                };
            }
            else if (this.IsAttachedToApplication && Application.Current.MainWindow.WindowState == WindowState.Maximized)
            {
                // For a maximized window, the screen is found by the window's centre point. Its
                // working area in device pixels is then scaled by the thin border sizes to get the
                // display area.
                System.Drawing.Rectangle rect = System.Windows.Forms.Screen.FromPoint(new System.Drawing.Point((int)Application.Current.MainWindow.Left + (int)Application.Current.MainWindow.Width / 2, (int)Application.Current.MainWindow.Top + (int)Application.Current.MainWindow.Height / 2)).WorkingArea;
                this.displayArea = new Rect
                {
                    Size = new System.Windows.Size(rect.Width * SystemParameters.ThinVerticalBorderWidth, rect.Height * SystemParameters.ThinHorizontalBorderHeight),
                    Location = new System.Windows.Point(rect.X * SystemParameters.ThinVerticalBorderWidth, rect.Y * SystemParameters.ThinHorizontalBorderHeight)
                };
            }
            else
            {
                // When not attached, the popups stack in the primary work area.
                this.displayArea = SystemParameters.WorkArea;
            }

            // Play the notification sound
            if (!this.IsSilentMode && RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                Media.SystemSounds.Asterisk.Play();
            }

            // Set the date
            this.dateMessage = (TextBlock)this.Template.FindName(dateTextBoxName, this);
            if (this.dateMessage != null)
            {
                // A popup that does not set Date shows the time the constructor stored.
                this.dateMessage.Text = this.Date.ToString();
            }

            // Set the message
            this.messageText = (TextBlock)this.Template.FindName(messageTextBoxName, this);
            if (this.messageText != null)
            {
                this.messageText.ToolTip = this.Message;
            }

            // Set the icon
            this.icon = (Border)this.Template.FindName(iconName, this);
            this.iconImage = (Image)this.Template.FindName(iconImageName, this);
            this.image = (Border)this.Template.FindName(imageName, this);
            this.notifComponent = (Grid)this.Template.FindName(notifComponentGridName, this);
            this.globalBorder = (Border)this.Template.FindName(globalBorderName, this);

            this.titleLabel = (Label)this.Template.FindName(titleLabelName, this);

            this.SetSize(this.Size);
        }
        #endregion
    }
}
