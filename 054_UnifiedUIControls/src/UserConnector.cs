/*
 * A WPF user control shows who is signed in and turns clicks on three named template elements into
 * its own bubbling routed events and bound commands: a log-in split button, a log-out menu item
 * and a switch-user menu item. OnApplyTemplate finds these elements by name and subscribes to
 * their Click events. It then runs the three Attach methods, so commands set before the template
 * existed still reach the elements. Changes to CurrentUser, IsConnected, Initials or Avatar run
 * UserUpdated, which derives the displayed login, avatar, initials and initials colours from
 * CurrentUser. The Attach methods do nothing until OnApplyTemplate has filled the element fields.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using UnifiedUI.Models;
using UnifiedUI.Theme;

namespace UnifiedUI.Controls
{
    public class UserConnector : UserControl
    {
        #region RoutedEvents

        /// <summary>
        /// Registered with bubbling routing, so a handler on any ancestor receives it after the
        /// control re-raises a log-in button click; the log-out and switch events below follow the
        /// same pattern for their menu items.
        /// </summary>
        public static RoutedEvent LogInClickEvent = EventManager.RegisterRoutedEvent(nameof(LogInClick),
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(UserConnector));

        /// <summary>
        /// The wrapper stores handlers in the element's routed-event store rather than in a
        /// delegate field, which is what lets XAML attach LogInClick directly on the control.
        /// </summary>
        public event RoutedEventHandler LogInClick
        {
            add { AddHandler(LogInClickEvent, value); }
            remove { RemoveHandler(LogInClickEvent, value); }
        }

        public static RoutedEvent LogOutClickEvent = EventManager.RegisterRoutedEvent(nameof(LogOutClick),
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(UserConnector));

        public event RoutedEventHandler LogOutClick
        {
            add { AddHandler(LogOutClickEvent, value); }
            remove { RemoveHandler(LogOutClickEvent, value); }
        }

        public static RoutedEvent SwitchClickEvent = EventManager.RegisterRoutedEvent(nameof(SwitchClick),
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(UserConnector));

        public event RoutedEventHandler SwitchClick
        {
            add { AddHandler(SwitchClickEvent, value); }
            remove { RemoveHandler(SwitchClickEvent, value); }
        }

        #endregion RoutedEvents

        #region DependencyProperties

        /// <summary>
        /// The command, parameter and target properties of one action share that action's Attach
        /// callback, so changing any of the three reruns the wiring to the matching template
        /// element. Before the template is applied, the callback finds no element and returns.
        /// </summary>
        public static readonly DependencyProperty LogInCommandProperty = DependencyProperty.Register(nameof(LogInCommand), typeof(ICommand), typeof(UserConnector), new PropertyMetadata((ICommand)null, new PropertyChangedCallback(AttachLogInCommand)));
        public static readonly DependencyProperty LogInCommandParameterProperty = DependencyProperty.Register(nameof(LogInCommandParameter), typeof(object), typeof(UserConnector), new PropertyMetadata((object)null, new PropertyChangedCallback(AttachLogInCommand)));
        public static readonly DependencyProperty LogInCommandTargetProperty = DependencyProperty.Register(nameof(LogInCommandTarget), typeof(IInputElement), typeof(UserConnector), new PropertyMetadata((IInputElement)null, new PropertyChangedCallback(AttachLogInCommand)));
        public static readonly DependencyProperty LogOutCommandProperty = DependencyProperty.Register(nameof(LogOutCommand), typeof(ICommand), typeof(UserConnector), new PropertyMetadata((ICommand)null, new PropertyChangedCallback(AttachLogOutCommand)));
        public static readonly DependencyProperty LogOutCommandParameterProperty = DependencyProperty.Register(nameof(LogOutCommandParameter), typeof(object), typeof(UserConnector), new PropertyMetadata((object)null, new PropertyChangedCallback(AttachLogOutCommand)));
        public static readonly DependencyProperty LogOutCommandTargetProperty = DependencyProperty.Register(nameof(LogOutCommandTarget), typeof(IInputElement), typeof(UserConnector), new PropertyMetadata((IInputElement)null, new PropertyChangedCallback(AttachLogOutCommand)));
        public static readonly DependencyProperty SwitchCommandProperty = DependencyProperty.Register(nameof(SwitchCommand), typeof(ICommand), typeof(UserConnector), new PropertyMetadata((ICommand)null, new PropertyChangedCallback(AttachSwitchCommand)));
        public static readonly DependencyProperty SwitchCommandParameterProperty = DependencyProperty.Register(nameof(SwitchCommandParameter), typeof(object), typeof(UserConnector), new PropertyMetadata((object)null, new PropertyChangedCallback(AttachSwitchCommand)));
        public static readonly DependencyProperty SwitchCommandTargetProperty = DependencyProperty.Register(nameof(SwitchCommandTarget), typeof(IInputElement), typeof(UserConnector), new PropertyMetadata((IInputElement)null, new PropertyChangedCallback(AttachSwitchCommand)));

        /// <summary>
        /// Gets or sets the current User
        /// </summary>
        public static readonly DependencyProperty CurrentUserProperty = DependencyProperty.Register
              ("CurrentUser",
              typeof(User),
              typeof(UserConnector),
              new PropertyMetadata(null, new PropertyChangedCallback(UserUpdated))
              { });

        /// <summary>
        /// Gets or sets if is connected
        /// </summary>
        public static readonly DependencyProperty IsConnectedProperty = DependencyProperty.Register
              ("IsConnected",
              typeof(bool),
              typeof(UserConnector),
              new PropertyMetadata(false, new PropertyChangedCallback(UserUpdated))
              { });

        /// <summary>
        /// Gets or sets if it can switch between accounts
        /// </summary>
        public static readonly DependencyProperty CanSwitchUserProperty = DependencyProperty.Register
              ("CanSwitchUser",
              typeof(bool),
              typeof(UserConnector),
              new PropertyMetadata(false)
              { });

        /// <summary>
        /// No change callback is registered, and nothing in this class reads IsCollapsed, so its
        /// whole effect lies in whatever template or style binds to it.
        /// </summary>
        public static readonly DependencyProperty IsCollapsedProperty = DependencyProperty.Register
              ("IsCollapsed",
              typeof(bool),
              typeof(UserConnector),
              new PropertyMetadata(false)
              { });

        /// <summary>
        /// Gets of sets the Placement
        /// </summary>
        public static readonly DependencyProperty PlacementProperty = DependencyProperty.Register
              ("Placement",
              typeof(VerticalPlacementModeEnum),
              typeof(UserConnector),
              new PropertyMetadata(VerticalPlacementModeEnum.Top)
              { });

        /// <summary>
        /// Gets or sets the Login
        /// </summary>
        public static readonly DependencyProperty UserLoginProperty = DependencyProperty.Register
              ("UserLogin",
              typeof(string),
              typeof(UserConnector),
              new PropertyMetadata(string.Empty)
              { });

        /// <summary>
        /// Gets or sets the Initials of the user
        /// </summary>
        public static readonly DependencyProperty InitialsProperty = DependencyProperty.Register
              ("Initials",
              typeof(string),
              typeof(UserConnector),
              new PropertyMetadata(null, new PropertyChangedCallback(UserUpdated))
              { });

        /// <summary>
        /// Gets or sets the Initials Background
        /// </summary>
        public static readonly DependencyProperty InitialsBackgroundProperty = DependencyProperty.Register
              ("InitialsBackground",
              typeof(Brush),
              typeof(UserConnector),
              new PropertyMetadata(Brushes.White)
              { });

        /// <summary>
        /// Gets or sets the Initials Foreground
        /// </summary>
        public static readonly DependencyProperty InitialsForegroundProperty = DependencyProperty.Register
              ("InitialsForeground",
              typeof(Brush),
              typeof(UserConnector),
              new PropertyMetadata(Brushes.DarkSlateGray)
              { });

        /// <summary>
        /// Gets or sets the User's Avatar
        /// </summary>
        public static readonly DependencyProperty AvatarProperty = DependencyProperty.Register
              (nameof(Avatar),
              typeof(ContentControl),
              typeof(UserConnector),
              new PropertyMetadata(default(ContentControl), new PropertyChangedCallback(UserUpdated))
              { });

        /// <summary>
        /// Like IsCollapsed, TransparencyMode runs no code here when it changes; only bindings in a
        /// template or style give it meaning.
        /// </summary>
        public static readonly DependencyProperty TransparencyModeProperty = DependencyProperty.Register
              ("TransparencyMode",
              typeof(bool),
              typeof(UserConnector),
              new PropertyMetadata(false)
              { });

        #endregion DependencyProperties

        #region Properties

        /// <summary>
        /// These wrappers only forward to GetValue and SetValue. Bindings, styles and animations
        /// set the dependency property directly without passing through the setters, so any logic
        /// has to live in the registered callbacks rather than here.
        /// </summary>
        public ICommand LogInCommand
        {
            get { return (ICommand)GetValue(LogInCommandProperty); }
            set { SetValue(LogInCommandProperty, value); }
        }

        public object LogInCommandParameter
        {
            get { return GetValue(LogInCommandParameterProperty); }
            set { SetValue(LogInCommandParameterProperty, value); }
        }

        public IInputElement LogInCommandTarget
        {
            get { return (IInputElement)GetValue(LogInCommandTargetProperty); }
            set { SetValue(LogInCommandTargetProperty, value); }
        }

        public ICommand LogOutCommand
        {
            get { return (ICommand)GetValue(LogOutCommandProperty); }
            set { SetValue(LogOutCommandProperty, value); }
        }

        public object LogOutCommandParameter
        {
            get { return GetValue(LogOutCommandParameterProperty); }
            set { SetValue(LogOutCommandParameterProperty, value); }
        }

        public IInputElement LogOutCommandTarget
        {
            get { return (IInputElement)GetValue(LogOutCommandTargetProperty); }
            set { SetValue(LogOutCommandTargetProperty, value); }
        }

        public ICommand SwitchCommand
        {
            get { return (ICommand)GetValue(SwitchCommandProperty); }
            set { SetValue(SwitchCommandProperty, value); }
        }

        public object SwitchCommandParameter
        {
            get { return GetValue(SwitchCommandParameterProperty); }
            set { SetValue(SwitchCommandParameterProperty, value); }
        }

        public IInputElement SwitchCommandTarget
        {
            get { return (IInputElement)GetValue(SwitchCommandTargetProperty); }
            set { SetValue(SwitchCommandTargetProperty, value); }
        }

        /// <summary>
        /// Gets or sets the current User
        /// </summary>
        public User CurrentUser
        {
            get { return (User)GetValue(CurrentUserProperty); }
            // Setting a user runs UserUpdated, but the display only fills in once IsConnected is
            // also true. Both properties trigger the same callback, so the order in which a caller
            // sets them does not matter.
            set { SetValue(CurrentUserProperty, value); }
        }

        /// <summary>
        /// Gets or sets if is connected
        /// </summary>
        public bool IsConnected
        {
            get { return (bool)GetValue(IsConnectedProperty); }
            set { SetValue(IsConnectedProperty, value); }
        }

        /// <summary>
        /// Gets or sets if can switch User
        /// </summary>
        public bool CanSwitchUser
        {
            get { return (bool)GetValue(CanSwitchUserProperty); }
            set { SetValue(CanSwitchUserProperty, value); }
        }

        public bool IsCollapsed
        {
            get { return (bool)GetValue(IsCollapsedProperty); }
            set { SetValue(IsCollapsedProperty, value); }
        }

        /// <summary>
        /// Gets of sets the Placement
        /// </summary>
        public VerticalPlacementModeEnum Placement
        {
            get { return (VerticalPlacementModeEnum)GetValue(PlacementProperty); }
            set { SetValue(PlacementProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Login
        /// </summary>
        protected string UserLogin
        {
            // Outside code cannot set this protected property; within this class only UserUpdated
            // writes it, copying CurrentUser.FullName or clearing it to an empty string.
            get { return (string)GetValue(UserLoginProperty); }
            set { SetValue(UserLoginProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Initials of the user
        /// </summary>
        public string Initials
        {
            get { return (string)GetValue(InitialsProperty); }
            // A public set reruns UserUpdated. While connected with a user who has no avatar, that
            // callback overwrites whatever was set here with CurrentUser.Initials.
            set { SetValue(InitialsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Initials Background
        /// </summary>
        protected Brush InitialsBackground
        {
            // Keeps its White default until UserUpdated computes a colour from the user's first
            // initial; afterwards it holds the last computed colour.
            get { return (Brush)GetValue(InitialsBackgroundProperty); }
            set { SetValue(InitialsBackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Initials Foreground
        /// </summary>
        protected Brush InitialsForeground
        {
            get { return (Brush)GetValue(InitialsForegroundProperty); }
            set { SetValue(InitialsForegroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the User's Avatar
        /// </summary>
        public ContentControl Avatar
        {
            get { return (ContentControl)GetValue(AvatarProperty); }
            // While connected with a user, UserUpdated replaces any value set here with
            // CurrentUser.Avatar; otherwise it clears Avatar to null.
            set { SetValue(AvatarProperty, value); }
        }

        public bool TransparencyMode
        {
            get { return (bool)GetValue(TransparencyModeProperty); }
            set { SetValue(TransparencyModeProperty, value); }
        }

        #endregion Properties

        public UserConnector()
        {
            // Needed for Microsoft UIA support 
            // see https://stackoverflow.com/questions/1343340/unable-to-use-microsoft-ui-automation-dll-in-wpf
            System.Windows.Automation.Peers.UIElementAutomationPeer.CreatePeerForElement(this);
        }

        #region EventHandlers

        /// <summary>
        /// Reuses the incoming Click args, retargets them to LogInClickEvent and raises them from
        /// this control. Listeners therefore see the control's own event rather than the template
        /// element's Click.
        /// </summary>
        private void LogInButton_Click(object sender, RoutedEventArgs e)
        {
            // Raising the routed event Click
            e.RoutedEvent = LogInClickEvent;
            RaiseEvent(e);
        }

        /// <summary>
        /// Same retargeting as LogInButton_Click, applied to a click on the log-out menu item.
        /// </summary>
        private void LogOutMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Raising the routed event Click
            e.RoutedEvent = LogOutClickEvent;
            RaiseEvent(e);
        }

        /// <summary>
        /// Same retargeting again, applied to a click on the switch-user menu item.
        /// </summary>
        private void SwitchMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Raising the routed event Click
            e.RoutedEvent = SwitchClickEvent;
            RaiseEvent(e);
        }

        #endregion EventHandlers

        #region PropertyChangedHandlers

        /// <summary>
        /// Shared callback for CurrentUser, IsConnected, Initials and Avatar. Example: with
        /// IsConnected true and a user whose Initials are "XY" and whose Avatar is null, UserLogin
        /// becomes the user's FullName and Avatar stays null. Initials becomes "XY", the background
        /// is chosen from 'X', and the foreground is chosen against that background.
        /// </summary>
        private static void UserUpdated(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var userConnector = d as UserConnector;
            // Both conditions must hold. IsConnected true with a null CurrentUser, or a user while
            // IsConnected is false, takes the else branch and blanks the login and avatar.
            if (userConnector.IsConnected && userConnector.CurrentUser != null)
            {
                userConnector.UserLogin = userConnector.CurrentUser.FullName;
                // Writing Avatar re-enters this callback because Avatar registers it too, and
                // writing Initials below does the same. The nested calls write the same values
                // again, and WPF skips the callback when a value is unchanged, so the recursion
                // ends once values stop changing.
                userConnector.Avatar = userConnector.CurrentUser.Avatar;
                if (userConnector.Avatar == null)
                {
                    // ToCharArray needs non-null Initials, and First throws
                    // InvalidOperationException on an empty sequence. So a connected user without
                    // an avatar must have at least one initial; only that first character picks
                    // the background colour.
                    char firstChar = userConnector.CurrentUser.Initials.ToCharArray().First();
                    userConnector.Initials = userConnector.CurrentUser.Initials;
                    userConnector.InitialsBackground = ColorHelper.GetLetterColor(firstChar);
                    // The foreground is computed from the background just assigned, so these two
                    // lines must stay in this order.
                    userConnector.InitialsForeground = ColorHelper.GetReadableForeground(userConnector.InitialsBackground);
                }
            }
            else
            {
                // This branch clears only the login and avatar; Initials and the two initials
                // brushes keep their last values.
                userConnector.UserLogin = string.Empty;
                userConnector.Avatar = null;
            }
        }

        /// <summary>
        /// Copies LogInCommand, its target and its parameter onto the split button, but only into
        /// slots that are still null. A command set on the button in the template, or one copied by
        /// an earlier call, is kept; for example, after LogInCommand changes from A to B the button
        /// still holds A.
        /// </summary>
        private static void AttachLogInCommand(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var userconnector = d as UserConnector;
            // This field is null until OnApplyTemplate finds PART_LogInButton. Property changes
            // made before then are picked up by the call at the end of OnApplyTemplate.
            if (userconnector.LogInToggleButton != null)
            {
                if (userconnector.LogInToggleButton.Command == null)
                    userconnector.LogInToggleButton.Command = userconnector.LogInCommand;
                if (userconnector.LogInToggleButton.CommandTarget == null)
                    userconnector.LogInToggleButton.CommandTarget = userconnector.LogInCommandTarget;
                if (userconnector.LogInToggleButton.CommandParameter == null)
                    userconnector.LogInToggleButton.CommandParameter = userconnector.LogInCommandParameter;
            }
        }

        /// <summary>
        /// Same fill-only-when-null wiring as AttachLogInCommand, here copying LogOutCommand, its
        /// target and its parameter onto the log-out menu item.
        /// </summary>
        private static void AttachLogOutCommand(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var userconnector = d as UserConnector;
            if (userconnector.LogOutMenuItem != null)
            {
                if (userconnector.LogOutMenuItem.Command == null)
                    userconnector.LogOutMenuItem.Command = userconnector.LogOutCommand;
                if (userconnector.LogOutMenuItem.CommandTarget == null)
                    userconnector.LogOutMenuItem.CommandTarget = userconnector.LogOutCommandTarget;
                if (userconnector.LogOutMenuItem.CommandParameter == null)
                    userconnector.LogOutMenuItem.CommandParameter = userconnector.LogOutCommandParameter;
            }
        }

        /// <summary>
        /// Same fill-only-when-null wiring, here copying SwitchCommand, its target and its
        /// parameter onto the switch-user menu item.
        /// </summary>
        private static void AttachSwitchCommand(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var userconnector = d as UserConnector;
            if (userconnector.SwitchMenuItem != null)
            {
                if (userconnector.SwitchMenuItem.Command == null)
                    userconnector.SwitchMenuItem.Command = userconnector.SwitchCommand;
                if (userconnector.SwitchMenuItem.CommandTarget == null)
                    userconnector.SwitchMenuItem.CommandTarget = userconnector.SwitchCommandTarget;
                if (userconnector.SwitchMenuItem.CommandParameter == null)
                    userconnector.SwitchMenuItem.CommandParameter = userconnector.SwitchCommandParameter;
            }
        }

        #endregion PropertyChangedHandlers

        #region TemplatePartDeclarations

        /// <summary>
        /// Template elements located by name in OnApplyTemplate. Each stays null when the template
        /// has no element of that name, and every use in this class checks for null first.
        /// </summary>
        SplitButton LogInToggleButton;
        MenuItem LogOutMenuItem;
        MenuItem SwitchMenuItem;

        #endregion TemplatePartDeclarations

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // FindName returns null for a name the template does not contain, and that case is
            // skipped. An element of a different type, however, makes the direct cast throw
            // InvalidCastException.
            LogInToggleButton = (SplitButton)Template.FindName("PART_LogInButton", this);
            if (LogInToggleButton != null)
                LogInToggleButton.Click += LogInButton_Click;

            LogOutMenuItem = (MenuItem)Template.FindName("PART_LogOutMenu", this);
            if (LogOutMenuItem != null)
                LogOutMenuItem.Click += LogOutMenuItem_Click;

            SwitchMenuItem = (MenuItem)Template.FindName("PART_SwitchUserMenu", this);
            if (SwitchMenuItem != null)
                SwitchMenuItem.Click += SwitchMenuItem_Click;

            // Runs the wiring now that the elements exist. Commands bound before the template was
            // applied triggered callbacks that found no element, so without these calls they would
            // never reach the buttons. Passing default args works because the Attach methods never
            // read e.
            AttachLogInCommand(this, default(DependencyPropertyChangedEventArgs));
            AttachLogOutCommand(this, default(DependencyPropertyChangedEventArgs));
            AttachSwitchCommand(this, default(DependencyPropertyChangedEventArgs));
        }
    }
}
