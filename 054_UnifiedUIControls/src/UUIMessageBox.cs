/*
 * Shows a themed modal message box with the same arguments as the WPF MessageBox.Show API and
 * returns the button the user chose. Show is the only way to create one, since the constructor is
 * private. It builds the window, picks an owner, copies the arguments into dependency properties,
 * hooks keyboard and Loaded handlers, and then blocks in ShowDialog. OnApplyTemplate looks up the
 * four named template buttons and wires their clicks; until it has run, the button fields are
 * null, so DefaultResult and SetButtonVisibility only store or skip their work and the Loaded
 * handlers apply visibility again later. A click, Escape or the title-bar close button sets
 * MessageBoxResult, whose setter assigns DialogResult and so ends ShowDialog.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Media;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using UnifiedUI.Theme.Palettes;
using UnifiedUI.Utils.Helpers;

namespace UnifiedUI.Controls
{
    public class UUIMessageBox : UUIWindowBase
    {
        #region Constant Fields

        /// <summary>
        /// Resource keys for the icon images chosen in OnApplyTemplate; FindResource throws when a
        /// key cannot be resolved from this window.
        /// </summary>
        private const string questionIconKey = "status.help.circular.colored.img";

        private const string dangerIconKey = "status.danger.circular.colored.img";

        private const string warningIconKey = "status.warning.circular.colored.img";

        private const string infoIconKey = "status.info.circular.colored.img";

        /// <summary>
        /// Brush key put back on a button's inner border when it loses the focus highlight; it is
        /// looked up in the application resources, so a missing key gives a null brush.
        /// </summary>
        private const string normalButtonBorderResourceKey = "ButtonUncheckedBorderBrush";

        /// <summary>
        /// Names of the buttons the template must contain. A missing one leaves its field null, and
        /// then DefaultResult and SetButtonVisibility do nothing, because both require all four.
        /// </summary>
        private const string okButtonName = "_ok";

        private const string yesButtonName = "_yes";

        private const string noButtonName = "_no";

        private const string cancelButtonName = "_cancel";

        #endregion

        #region Fields

        /// <summary>
        /// Backing value of MessageBoxResult. It stays at None, the enum's zero value, if the
        /// window closes by any path that never assigns the property, and Show then returns None.
        /// </summary>
        private MessageBoxResult _result;

        /// <summary>
        /// Template buttons, assigned in OnApplyTemplate and null before then.
        /// </summary>
        private Button okButton;

        private Button yesButton;

        private Button noButton;

        private Button cancelButton;

        #endregion

        #region Constructors

        private UUIMessageBox()
        {
            // Binding the window to itself lets bindings in the template resolve against Message,
            // MessageBoxImage and the other properties of this control.
            DataContext = this;
            // FindResource throws when the key is not found, so the MessageBoxStyle resource must
            // be reachable from here.
            Style = FindResource("MessageBoxStyle") as Style;
            // Each layout pass re-centres the window until it becomes active; see
            // UUIMessageBox_LayoutUpdated.
            LayoutUpdated += UUIMessageBox_LayoutUpdated;
            Loaded += UUIMessageBox_Loaded;

            UIElementAutomationPeer.CreatePeerForElement(this);
        }



        #endregion

        #region Public Properties
        /// <summary>Gets or sets an explicit caption or title to be displayed by the message box. </summary>
        /// <returns>The caption or title displayed by the message box. The default is <see cref="F:System.String.Empty" /> (the empty string).</returns>
        public string Caption
        {
            get => Title;
            set => Title = value;
        }

        /// <summary>
        /// Gets or sets <see cref="T:System.Windows.MessageBoxResult"/> value that should be retrieved when the user closes the message box.
        /// </summary>
        public MessageBoxResult MessageBoxResult
        {
            get => _result;
            // The only callers are the button, Escape and close handlers. Assigning DialogResult
            // closes a window shown with ShowDialog, so every assignment ends the dialog. Cancel
            // maps to false and every other value to true; for example, No gives DialogResult
            // true. Setting DialogResult on a window that was not opened as a dialog throws, and
            // Show always uses ShowDialog.
            private set
            {
                _result = value;
                DialogResult = MessageBoxResult.Cancel != _result;
            }
        }

        /// <summary>Gets or sets the value for the default result of the message box. </summary>
        /// <returns>One of the enumeration values that specifies the default result of the message box. The default is <see cref="F:System.Windows.MessageBoxResult.None" />.</returns>
        public static readonly DependencyProperty DefaultResultProperty =
            DependencyProperty.Register("DefaultResult", typeof(MessageBoxResult),
            typeof(UUIMessageBox), new UIPropertyMetadata(MessageBoxResult.None));

        /// <summary>
        /// The button flags are applied only once all four template buttons exist; a value set
        /// before OnApplyTemplate, as Show does in its initializer, is stored and applied once
        /// OnApplyTemplate has found the buttons.
        /// </summary>
        public MessageBoxResult DefaultResult
        {
            get => (MessageBoxResult)GetValue(DefaultResultProperty);
            // Only this CLR setter applies IsDefault, so a value written through SetValue or a
            // binding is stored but makes no button the default. None leaves every button
            // non-default, and any value outside the four named results makes OK the default.
            set
            {
                SetValue(DefaultResultProperty, value);
                if (okButton != null && cancelButton != null && noButton != null && yesButton != null)
                {
                    switch (value)
                    {
                        case MessageBoxResult.None:
                            break;
                        case MessageBoxResult.OK:
                            okButton.IsDefault = true;
                            break;
                        case MessageBoxResult.Cancel:
                            cancelButton.IsDefault = true;
                            break;
                        case MessageBoxResult.Yes:
                            yesButton.IsDefault = true;
                            break;
                        case MessageBoxResult.No:
                            noButton.IsDefault = true;
                            break;
                        default:
                            okButton.IsDefault = true;
                            break;
                    }
                }
            }
        }

        /// <summary>Gets or sets an explicit text to be displayed in the message box.</summary>
        /// <returns>The text displayed in the message box. The default is <see cref="F:System.String.Empty" /> (the empty string).</returns>
        /// <remarks>
        /// There is no length limitation is made for the message text.
        /// </remarks>
        public static readonly DependencyProperty MessageProperty =
                DependencyProperty.Register("Message", typeof(string),
                typeof(UUIMessageBox), new UIPropertyMetadata(string.Empty));

        public string Message
        {
            get => (string)GetValue(MessageProperty);
            set => SetValue(MessageProperty, value);
        }

        /// <summary>Gets or sets a button or buttons to be displayed by the message box. </summary>
        /// <returns>One of the enumeration values that specifies which button or buttons to display on the message box. The default is <see cref="F:System.Windows.MessageBoxButton.OK" />.</returns>
        public static readonly DependencyProperty MessageBoxButtonProperty =
            DependencyProperty.Register("MessageBoxButton", typeof(MessageBoxButton),
            typeof(UUIMessageBox), new UIPropertyMetadata(MessageBoxButton.OK));

        public MessageBoxButton MessageBoxButton
        {
            get => (MessageBoxButton)GetValue(MessageBoxButtonProperty);
            set
            {
                // Before the template is applied this only stores the value, because
                // SetButtonVisibility returns early until all four buttons exist.
                SetValue(MessageBoxButtonProperty, value);
                SetButtonVisibility();
            }
        }

        /// <summary>Gets or sets an image to be displayed by the message box.</summary>
        /// <returns>One of the enumeration values that specifies which icon to display on the message box. The default is <see cref="F:System.Windows.MessageBoxImage.None" />.</returns>
        public static readonly DependencyProperty MessageBoxImageProperty =
            DependencyProperty.Register("MessageBoxImage", typeof(MessageBoxImage),
            typeof(UUIMessageBox), new UIPropertyMetadata(MessageBoxImage.None));

        public MessageBoxImage MessageBoxImage
        {
            get => (MessageBoxImage)GetValue(MessageBoxImageProperty);
            set => SetValue(MessageBoxImageProperty, value);
        }

        #endregion

        #region Nonpublic Methods

        /// <summary>
        /// Makes visible the buttons that match MessageBoxButton and gives keyboard focus to the
        /// first one, OK or Yes. It never hides a button, so any button not listed keeps the
        /// visibility the template gave it. For example, with OKCancel, OK and Cancel become
        /// visible and OK takes focus. It does nothing until OnApplyTemplate has found all four
        /// buttons.
        /// </summary>
        private void SetButtonVisibility()
        {
            if (okButton != null && cancelButton != null && noButton != null && yesButton != null)
            {
                switch (MessageBoxButton)
                {
                    case MessageBoxButton.OK:
                        okButton.Visibility = Visibility.Visible;
                        // Both Keyboard.Focus and Focus are called; UpdateLayout then runs a
                        // layout pass at once instead of waiting for the dispatcher.
                        Keyboard.Focus(okButton);
                        okButton.Focus();
                        okButton.UpdateLayout();
                        break;

                    case MessageBoxButton.OKCancel:
                        okButton.Visibility = Visibility.Visible;
                        cancelButton.Visibility = Visibility.Visible;
                        Keyboard.Focus(okButton);
                        okButton.Focus();
                        okButton.UpdateLayout();
                        break;

                    case MessageBoxButton.YesNo:
                        yesButton.Visibility = Visibility.Visible;
                        noButton.Visibility = Visibility.Visible;
                        Keyboard.Focus(yesButton);
                        yesButton.Focus();
                        yesButton.UpdateLayout();
                        break;

                    case MessageBoxButton.YesNoCancel:
                        yesButton.Visibility = Visibility.Visible;
                        noButton.Visibility = Visibility.Visible;
                        cancelButton.Visibility = Visibility.Visible;
                        Keyboard.Focus(yesButton);
                        yesButton.Focus();
                        yesButton.UpdateLayout();

                        break;
                }
            }
        }

        /// <summary>
        /// Sets or clears the highlight border on the first button of the current set: OK for OK
        /// and OKCancel, Yes for YesNo and YesNoCancel. This is the same button SetButtonVisibility
        /// focuses. It does not check the fields for null itself; both callers check okButton and
        /// yesButton first.
        /// </summary>
        private void SetButtonFocus(bool isFocus)
        {
            switch (MessageBoxButton)
            {
                case MessageBoxButton.OK:
                    ChangeButtonBorderBrush(okButton, isFocus);
                    break;

                case MessageBoxButton.OKCancel:
                    ChangeButtonBorderBrush(okButton, isFocus);
                    break;

                case MessageBoxButton.YesNo:
                    ChangeButtonBorderBrush(yesButton, isFocus);
                    break;

                case MessageBoxButton.YesNoCancel:
                    ChangeButtonBorderBrush(yesButton, isFocus);
                    break;
            }
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Each click handler only sets MessageBoxResult; the property setter is what closes the
        /// dialog.
        /// </summary>
        private void cancel_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult = MessageBoxResult.Cancel;
        }

        private void no_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult = MessageBoxResult.No;
        }

        private void ok_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult = MessageBoxResult.OK;
        }

        /// <summary>
        /// Lets the user drag the window by its title element. DragMove must be called while the
        /// left mouse button is down, which holds inside this handler.
        /// </summary>
        private void title_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void yes_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult = MessageBoxResult.Yes;
        }

        /// <summary>
        /// On Loaded, plays the system sound that matches the icon, then applies button visibility
        /// again for a value set before the template existed.
        /// </summary>
        private void UUIMessageBox_Loaded(object sender, RoutedEventArgs e)
        {
            // SystemSounds is Windows-only, so other platforms skip the sound. None and any
            // unmatched value play nothing; the aliased image values are described at the icon
            // selection in OnApplyTemplate.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                switch (MessageBoxImage)
                {
                    case MessageBoxImage.Question:
                        SystemSounds.Question.Play();
                        break;
                    case MessageBoxImage.Hand:
                        SystemSounds.Hand.Play();
                        break;
                    case MessageBoxImage.Exclamation:
                        SystemSounds.Exclamation.Play();
                        break;
                    case MessageBoxImage.Asterisk:
                        SystemSounds.Asterisk.Play();
                        break;
                }
            }

            SetButtonVisibility();
        }

        /// <summary>
        /// Re-centres on every layout pass until the window is active. After activation, layout
        /// changes leave the position alone, including a position the user has dragged to.
        /// </summary>
        private void UUIMessageBox_LayoutUpdated(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                CenterWindow();
            }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Picks the single active, visible application window as owner, falling back to the main
        /// window if it is active and visible. Returns null when no window qualifies, which leaves
        /// the message box unowned. SingleOrDefault throws InvalidOperationException if more than
        /// one window matches.
        /// </summary>
        private static Window GetOwner()
        {
            Window owner = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive && x.IsVisible);

            if (owner == null && Application.Current.MainWindow != null && Application.Current.MainWindow.IsActive && Application.Current.MainWindow.IsVisible)
            {
                owner = Application.Current.MainWindow;
            }

            return owner;
        }

        /// <summary>
        /// Static, so one handler serves every instance, and it acts only after the template
        /// buttons exist. Pressing Tab clears the highlight that MessageBox_Loaded drew on OK or
        /// Yes, because focus is about to move and Button_GotFocus and Button_LostFocus take over
        /// the borders.
        /// </summary>
        private static void MessageBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (sender is UUIMessageBox uUIMessageBox && uUIMessageBox.okButton != null && uUIMessageBox.yesButton != null)
            {
                if (Key.Tab.Equals(e.Key))
                {
                    uUIMessageBox.SetButtonFocus(false);
                }
            }
        }

        /// <summary>
        /// Escape sets OK for OK and Cancel for OKCancel and YesNoCancel, which closes the dialog.
        /// For YesNo it sets no result: it only removes the highlight and clears focus, and the
        /// dialog stays open.
        /// </summary>
        private static void MessageBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (sender is UUIMessageBox uUIMessageBox && uUIMessageBox.yesButton != null)
            {
                if (Key.Escape.Equals(e.Key))
                {
                    switch (uUIMessageBox.MessageBoxButton)
                    {
                        case MessageBoxButton.OK:
                            uUIMessageBox.MessageBoxResult = MessageBoxResult.OK;
                            break;
                        case MessageBoxButton.OKCancel:
                            uUIMessageBox.MessageBoxResult = MessageBoxResult.Cancel;
                            break;
                        case MessageBoxButton.YesNo:
                            uUIMessageBox.ChangeButtonBorderBrush(uUIMessageBox.yesButton, false);
                            Keyboard.ClearFocus();
                            FocusManager.SetFocusedElement(uUIMessageBox, null);
                            break;
                        case MessageBoxButton.YesNoCancel:
                            uUIMessageBox.MessageBoxResult = MessageBoxResult.Cancel;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Added by Show, this second Loaded handler applies visibility and focus again and draws
        /// the highlight border on the focused first button, once both okButton and yesButton
        /// exist.
        /// </summary>
        private static void MessageBox_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is UUIMessageBox uUIMessageBox && uUIMessageBox.okButton != null && uUIMessageBox.yesButton != null)
            {
                uUIMessageBox.SetButtonVisibility();
                uUIMessageBox.SetButtonFocus(true);
            }
        }

        /// <summary>
        /// Recolours the first Border found in the button's visual tree: the
        /// ForegroundSubLevel2Brush resource when firstfocus is true, otherwise the normal border
        /// brush. If the button's visuals contain no Border, nothing changes. If a resource key is
        /// missing, TryFindResource returns null and the border is left with no brush.
        /// </summary>
        private void ChangeButtonBorderBrush(Button button, bool firstfocus)
        {
            Border secondHostBorder = TreeHelper.FindVisualChild<Border>(button);
            if (secondHostBorder != null)
            {
                if (firstfocus)
                {
                    secondHostBorder.BorderBrush = Application.Current.TryFindResource(UnifiedUIBrushes.ForegroundSubLevel2Brush) as Brush;
                }
                else
                {
                    secondHostBorder.BorderBrush = Application.Current.TryFindResource(normalButtonBorderResourceKey) as Brush;
                }
            }
        }

        /// <summary>
        /// Button_GotFocus and Button_LostFocus keep the highlight on whichever button holds focus,
        /// which is how the highlight follows Tab from button to button.
        /// </summary>
        private void Button_GotFocus(object sender, RoutedEventArgs e)
        {
            if (sender is Button button && button != null)
            {
                ChangeButtonBorderBrush(button, true);
                button.UpdateLayout();
            }
        }

        private void Button_LostFocus(object sender, RoutedEventArgs e)
        {
            if (sender is Button button && button != null)
            {
                ChangeButtonBorderBrush(button, false);
                button.UpdateLayout();
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Same as the owner overload with a null owner, so the owner comes from GetOwner.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "3#", Justification = "This is added for compatibility with the original MessageBox.Show() ")]
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button = MessageBoxButton.OK,
            MessageBoxImage image = MessageBoxImage.None, MessageBoxResult defaultResult = MessageBoxResult.None, string uid = null)
        {
            return Show(null, messageBoxText, caption, button, image, defaultResult, uid);
        }

        /// <summary>
        /// Blocks until the dialog closes and returns the recorded result. All handlers are
        /// attached before ShowDialog. Setters that need the template buttons only store their
        /// values here, and those values are applied once the template and Loaded run.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "4#", Justification = "This is added for compatibility with the original MessageBox.Show() ")]
        public static MessageBoxResult Show(Window owner, string messageBoxText, string caption, MessageBoxButton button = MessageBoxButton.OK,
            MessageBoxImage image = MessageBoxImage.None, MessageBoxResult defaultResult = MessageBoxResult.None, string uid = null)
        {
            // DefaultResult is assigned before the template exists; OnApplyTemplate applies it
            // once the buttons are found.
            var messageBox = new UUIMessageBox { Caption = caption, DefaultResult = defaultResult };
            // An explicit owner wins. Otherwise GetOwner may return null, and the box then opens
            // with no owner.
            messageBox.Owner = owner ?? GetOwner();

            messageBox.Message = messageBoxText;
            messageBox.MessageBoxButton = button;
            messageBox.MessageBoxImage = image;
            messageBox.Uid = uid;
            messageBox.KeyDown += MessageBox_KeyDown;
            messageBox.KeyUp += MessageBox_KeyUp;
            messageBox.Loaded += MessageBox_Loaded;

            // ShowDialog blocks here until a handler sets MessageBoxResult or the window is closed
            // some other way.
            _ = messageBox.ShowDialog();

            return messageBox.MessageBoxResult;
        }

        /// <summary>
        /// Runs when the style's template is applied. It finds the buttons, applies DefaultResult
        /// again, wires clicks and focus highlighting, configures the title-bar close button,
        /// enables dragging by the title and picks the icon image.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            CenterWindow();

            okButton = Template.FindName(okButtonName, this) as Button;
            yesButton = GetTemplateChild(yesButtonName) as Button;
            noButton = GetTemplateChild(noButtonName) as Button;
            cancelButton = GetTemplateChild(cancelButtonName) as Button;
            // The self-assignment runs the DefaultResult setter again now that the button fields
            // are set, so IsDefault is finally applied to the stored result's button.
            DefaultResult = DefaultResult;

            if (okButton != null)
            {
                okButton.Click += ok_Click;
                okButton.GotFocus += Button_GotFocus;
                okButton.LostFocus += Button_LostFocus;
            }

            if (yesButton != null)
            {
                yesButton.Click += yes_Click;
                yesButton.GotFocus += Button_GotFocus;
                yesButton.LostFocus += Button_LostFocus;
            }

            if (noButton != null)
            {
                noButton.Click += no_Click;
                noButton.GotFocus += Button_GotFocus;
                noButton.LostFocus += Button_LostFocus;
            }

            if (cancelButton != null)
            {
                cancelButton.Click += cancel_Click;
                cancelButton.GotFocus += Button_GotFocus;
                cancelButton.LostFocus += Button_LostFocus;
            }

            var button = (Button)Template.FindName("PART_WindowClose", this);
            if (button != null)
            {
                // Keeping the close button out of focus and tab order means Tab moves only between
                // the answer buttons and their highlight.
                button.Focusable = false;
                button.IsTabStop = false;

                // The title-bar close button maps to a result for each button set: OK for OK,
                // Cancel for OKCancel and YesNoCancel, and No for YesNo.
                button.Click += delegate
                {
                    switch (MessageBoxButton)
                    {
                        case MessageBoxButton.OK:
                            MessageBoxResult = MessageBoxResult.OK;
                            break;

                        case MessageBoxButton.OKCancel:
                            MessageBoxResult = MessageBoxResult.Cancel;
                            break;

                        case MessageBoxButton.YesNo:
                            MessageBoxResult = MessageBoxResult.No;
                            break;

                        case MessageBoxButton.YesNoCancel:
                            MessageBoxResult = MessageBoxResult.Cancel;
                            break;
                    }
                };

                // MessageBoxButton is read once here. With YesNo the close button is disabled, so
                // the user has to choose Yes or No.
                if (MessageBoxButton == MessageBoxButton.YesNo)
                {
                    button.IsEnabled = false;
                }
            }

            var title = (FrameworkElement)Template.FindName("PART_Title", this);
            if (title != null)
            {
                title.MouseLeftButtonDown += title_MouseLeftButtonDown;
            }

            // Error and Stop share Hand's value, Warning shares Exclamation's and Information
            // shares Asterisk's, so they get the danger, warning and info images and the matching
            // sounds. None, or any unmatched value, collapses the image so it takes no layout
            // space. A resource that is not a DrawingImage becomes a null source.
            var icon = (Image)Template.FindName("icon", this);
            if (icon != null)
            {
                switch (MessageBoxImage)
                {
                    case MessageBoxImage.Question:
                        icon.Source = FindResource(questionIconKey) as DrawingImage;
                        break;
                    case MessageBoxImage.Hand:
                        icon.Source = FindResource(dangerIconKey) as DrawingImage;
                        break;
                    case MessageBoxImage.Exclamation:
                        icon.Source = FindResource(warningIconKey) as DrawingImage;
                        break;
                    case MessageBoxImage.Asterisk:
                        icon.Source = FindResource(infoIconKey) as DrawingImage;
                        break;
                    case MessageBoxImage.None:
                    default:
                        icon.Visibility = Visibility.Collapsed;
                        break;
                }
            }
        }

        #endregion
    }
}
