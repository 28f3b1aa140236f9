using System.Diagnostics;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using UnifiedUI.Utils.Helpers;

namespace UnifiedUI.Controls
{
    #region Fields
    /// <summary>
    /// Represents the <see cref="ActionTextBox"/> text box with an action button.
    /// </summary>
    [TemplatePart(Name = "PART_TextBox", Type = typeof(TextBox))]
    [TemplatePart(Name = "PART_Action", Type = typeof(ImageButton))]
    public partial class ActionTextBox : Control, ICommandSource
    {
        /// <summary>
        /// Represents recommended <see cref="ActionTextBox"/> Min <see cref="Control.Width"/>.
        /// <para>Used to avoid any readability issue in <see cref="ActionTextBox"/>.</para>
        /// </summary>
        private const double recommendedActionTextBoxMinWidth = 48;
        /// <summary>
        /// Both parts are located again each time the template is applied.
        /// </summary>
        private ImageButton actionButton;
        private TextBox textBox;
        private const string textBoxControlName = "PART_TextBox", imageButtonControlName = "PART_Action";
        /// <summary>
        /// <para>Identifies the <see cref="ActionTextBox.Click"/> routed event.</para>
        /// </summary>
        /// <returns>
        /// The identifier for the <see cref="ActionTextBox.Click"/> routed event.
        /// </returns>
        public static RoutedEvent ClickEvent = EventManager.RegisterRoutedEvent(nameof(Click), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ActionTextBox));
        /// <summary>
        /// Occurs when the action button is clicked or the return key is pressed.
        /// </summary>
        public event RoutedEventHandler Click
        {
            // Handlers are stored through the routed event system, so Click can also be handled
            // further up the element tree.
            add { AddHandler(ClickEvent, value); }
            remove { RemoveHandler(ClickEvent, value); }
        }
        /// <summary>
        /// <para>In the form of a property</para>
        /// <para>Gets or sets the command to invoke when return key is pressed.</para>
        /// <para>In the form of a field</para>
        /// <para>Identifies the <see cref="Command"/> dependency property. This member is read-only.</para>
        /// </summary>
        /// <returns>
        /// The dependency property identifier of the <see cref="Command"/> property.
        /// </returns>
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(ActionTextBox));
        /// <summary>
        /// <para>In the form of a property</para>
        /// <para>Gets or sets the parameter to pass to the <see cref="Command"/> property.</para>
        /// <para>In the form of a field</para>
        /// <para>Identifies the <see cref="CommandParameter"/> dependency property. This member is read-only.</para>
        /// </summary>
        /// <returns>
        /// The dependency property identifier of the <see cref="CommandParameter"/> property.
        /// </returns>
        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register(nameof(CommandParameter), typeof(object), typeof(ActionTextBox));
        /// <summary>
        /// <para>In the form of a property</para>
        /// <para>Gets or sets the target element on which to raise the specified command.</para>
        /// <para>In the form of a field</para>
        /// <para>Identifies the <see cref="CommandTarget"/> dependency property. This member is read-only.</para>
        /// </summary>
        /// <returns>
        /// The dependency property identifier of the <see cref="CommandTarget"/> property.
        /// </returns>
        public static readonly DependencyProperty CommandTargetProperty = DependencyProperty.Register(nameof(CommandTarget), typeof(IInputElement), typeof(ActionTextBox));
        /// <summary>
        /// Identifies the <see cref="Action"/> dependency property. This member is read-only.
        /// </summary>
        /// <returns>
        /// The dependency property identifier of the <see cref="Action"/> property.
        /// </returns>
        public static readonly DependencyProperty ActionProperty = DependencyProperty.Register(nameof(Action), typeof(ControlTemplate), typeof(ActionTextBox));
        /// <summary>
        /// Identifies the <see cref="Watermark"/> dependency property. This member is read-only.
        /// </summary>
        /// <returns>
        /// The dependency property identifier of the <see cref="Watermark"/> property.
        /// </returns>
        public static readonly DependencyProperty WatermarkProperty = DependencyProperty.Register(nameof(Watermark), typeof(string), typeof(ActionTextBox));
        /// <summary>
        /// Identifies the <see cref="AutoResize"/> dependency property.
        /// </summary>
        /// <returns>
        /// The dependency property identifier of the <see cref="AutoResize"/> property.
        /// </returns>
        public static readonly DependencyProperty AutoResizeProperty = DependencyProperty.RegisterAttached(nameof(AutoResize),
            typeof(bool),
            typeof(ActionTextBox),
            new UIPropertyMetadata(true, new PropertyChangedCallback(OnAutoResizeChanged)));
        /// <summary>
        /// Identifies the <see cref="IsReadOnly"/> dependency property.
        /// </summary>
        /// <returns>
        /// The dependency property identifier of the <see cref="IsReadOnly"/> property.
        /// </returns>
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.RegisterAttached(nameof(IsReadOnly),
            typeof(bool),
            typeof(ActionTextBox),
            new UIPropertyMetadata(false));
        /// <summary>
        /// Identifies the <see cref="MaxLength"/> dependency property.
        /// </summary>
        /// <returns>
        /// The dependency property identifier of the <see cref="MaxLength"/> property.
        /// </returns>
        public static readonly DependencyProperty MaxLengthProperty = DependencyProperty.RegisterAttached(nameof(MaxLength),
            typeof(double),
            typeof(ActionTextBox),
            new UIPropertyMetadata(50.0));
        /// <summary>
        /// Identifies the <see cref="Text"/> dependency property.
        /// </summary>
        /// <returns>
        /// The dependency property identifier of the <see cref="Text"/> property.
        /// </returns>
        public static readonly DependencyProperty TextProperty = DependencyProperty.RegisterAttached(nameof(Text),
            typeof(string),
            typeof(ActionTextBox),
            new UIPropertyMetadata(string.Empty));
    }
    #endregion
    #region Properties
    /// <summary>
    /// Provides the clickable content.
    /// </summary>
    public partial class ActionTextBox
    {
        /// <summary>
        /// <para>In the form of a property</para>
        /// <para>Gets or sets the command to invoke when return key is pressed.</para>
        /// <para>In the form of a field</para>
        /// <para>Identifies the <see cref="Command"/> dependency property. This member is read-only.</para>
        /// </summary>
        /// <returns>
        /// The dependency property identifier of the <see cref="Command"/> property.
        /// </returns>
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }
        /// <summary>
        /// <para>In the form of a property</para>
        /// <para>Gets or sets the parameter to pass to the <see cref="Command"/> property.</para>
        /// <para>In the form of a field</para>
        /// <para>Identifies the <see cref="CommandParameter"/> dependency property. This member is read-only.</para>
        /// </summary>
        /// <returns>
        /// The dependency property identifier of the <see cref="CommandParameter"/> property.
        /// </returns>
        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }
        /// <summary>
        /// <para>In the form of a property</para>
        /// <para>Gets or sets the target element on which to raise the specified command.</para>
        /// <para>In the form of a field</para>
        /// <para>Identifies the <see cref="CommandTarget"/> dependency property. This member is read-only.</para>
        /// </summary>
        /// <returns>
        /// The dependency property identifier of the <see cref="CommandTarget"/> property.
        /// </returns>
        public IInputElement CommandTarget
        {
            get { return (IInputElement)GetValue(CommandTargetProperty); }
            set { SetValue(CommandTargetProperty, value); }
        }
        /// <summary>
        /// Gets or sets the <see cref="ControlTemplate"/> to be used as the action button.
        /// </summary>
        /// <returns>
        /// The dependency property identifier of the <see cref="Action"/> property.
        /// </returns>
        public ControlTemplate Action
        {
            get { return (ControlTemplate)GetValue(ActionProperty); }
            set { SetValue(ActionProperty, value); }
        }
        /// <summary>
        /// Gets or sets the watermark (hint) text to be used when <see cref="ActionTextBox"/> is empty.
        /// </summary>
        /// <returns>
        /// The dependency property identifier of the <see cref="Watermark"/> property.
        /// </returns>
        public string Watermark
        {
            get { return (string)GetValue(WatermarkProperty); }
            set { SetValue(WatermarkProperty, value); }
        }
        /// <summary>
        /// Gets or sets whether {<see cref="ActionTextBox"/> Min <see cref="System.Windows.FrameworkElement.Width"/> Will be automatically fixed to a recommended value.
        /// <para>In order to avoid any readability issue.</para>
        /// </summary>
        /// <returns>
        /// The dependency property identifier of the <see cref="AutoResize"/> property.
        /// </returns>
        public bool AutoResize
        {
            get { return (bool)GetValue(AutoResizeProperty); }
            set { SetValue(AutoResizeProperty, value); }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the <see cref="ActionTextBox"/> is read only.
        /// </summary>
        /// <returns>
        /// The dependency property identifier of the <see cref="IsReadOnly"/> property.
        /// </returns>
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }
        /// <summary>
        /// Gets or sets a value that specifies the maximum length of the <see cref="ActionTextBox"/>.
        /// </summary>
        /// <returns>
        /// The identifier of the <see cref="ActionTextBox.MaxLengthProperty"/> dependency property.
        /// </returns>
        public double MaxLength
        {
            get { return (double)GetValue(MaxLengthProperty); }
            set { SetValue(MaxLengthProperty, value); }
        }
        /// <summary>
        /// Gets or sets the content of the <see cref="ActionTextBox"/> control.
        /// </summary>
        /// <returns>
        /// The dependency property identifier of the <see cref="Text"/> property.
        /// </returns>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
    }
    #endregion
    #region Constructor
    /// <summary>
    /// <para>In the form of a constructor</para>
    /// <para>Initializes a <see cref="ActionTextBox"/> instance.</para>
    /// </summary>
    public partial class ActionTextBox
    {
        public ActionTextBox()
        {
            // Loaded supplies a default Action template and then applies the template again so the
            // parts are found.
            Loaded += ActionTextBox_Loaded;
            SizeChanged += ActionTextBox_SizeChanged;
            // This creates the UI Automation peer for the control.
            UIElementAutomationPeer.CreatePeerForElement(this);
            GotFocus += ActionTextBox_GotFocus;
        }
    }
    #endregion
    #region Method
    public partial class ActionTextBox
    {
        /// <summary>
        /// Command alias for <see cref="Click"/> <see cref="RoutedEvent"/>.
        /// </summary>
        /// <param name="sender">Represents the sender of this callback.</param>
        /// <param name="e">Represents the event arguments which has triggered this event.</param>
        private void ActionButton_Click(object sender, RoutedEventArgs e)
        {
            // The button's click arguments are reused with the RoutedEvent switched, so listeners
            // receive this control's Click without reaching into the template.
            e.RoutedEvent = ClickEvent;
            RaiseEvent(e);
        }
        /// <summary>
        /// Initialize <see cref="ActionTextBox"/> <see cref="Action"/> if not initialized.
        /// </summary>
        private void ActionTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            if (Action == null)
            {
                // This is a resource reference, not a copied value, so the action follows later
                // changes to the "action.browse" resource.
                this.SetResourceReference(ActionProperty, "action.browse");
            }
            ActionTextBox actionTextBox = sender as ActionTextBox;
            if (actionTextBox != null)
            {
                // The template is applied again after Action may have changed, so actionButton and
                // textBox point at the current parts.
                actionTextBox.OnApplyTemplate();
            }
        }
        private void ActionTextBox_Unloaded(object sender, RoutedEventArgs e)
        {
            // Once unloaded, the button stops raising Click. The Loaded handler calls
            // OnApplyTemplate, which attaches it again.
            if (actionButton != null)
                actionButton.Click -= ActionButton_Click;
        }
        /// <summary>
        /// Apply <see cref="AutoResize"/> property for recommended <see cref="ActionTextBox"/> Min <see cref="System.Windows.FrameworkElement.Width"/>.
        /// <para>Used to avoid any readability issue in <see cref="ActionTextBox"/>.</para>
        /// </summary>
        private void ActionTextBox_SizeChanged(object sender, RoutedEventArgs e)
        {
            // An unset Width is NaN, and NaN < 48 is false, so auto-sized controls are never
            // forced. An explicit Width of 30 becomes 48 and a warning is traced.
            if (AutoResize && e is SizeChangedEventArgs && Width < recommendedActionTextBoxMinWidth)
            {
                Width = recommendedActionTextBoxMinWidth;
                Trace.TraceWarning($"The actual ActionTextBox Width '{ActualWidth}'px is not recommended. To prevent any readability issue we forced the ActionTextBox MinWith to '{recommendedActionTextBoxMinWidth}'px. To deactivate this behavior set 'AutoResize' to 'False'.");
            }
        }
        /// <summary>
        /// Validate if <see cref="AutoResize"/> value is valid and respect <see cref="ActionTextBox"/> Min <see cref="UIPropertyMetadata.DefaultValue"/>. 
        /// <para>Used to avoid any readability issue in <see cref="ActionTextBox"/>.</para>
        /// </summary>
        /// <param name="d">Represents the sender of this callback.</param>
        /// <param name="e">Represents the event arguments which has triggered this event.</param>
        private static void OnAutoResizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ActionTextBox sender = d as ActionTextBox;
            if (sender != null)
            {
                // Only switching AutoResize on enforces the minimum. Switching it off leaves the
                // current Width unchanged. The default true does not run this callback, so the
                // SizeChanged handler covers that case.
                if (e.NewValue is bool && (bool)e.NewValue == true)
                {
                    if (sender.Width < recommendedActionTextBoxMinWidth)
                    {
                        Trace.TraceWarning($"The actual ActionTextBox Width '{sender.Width}'px is not recommended. To prevent any readability issue we forced the ActionTextBox MinWith to '{recommendedActionTextBoxMinWidth}'px. To deactivate this behavior set 'AutoResize' to 'False'.");
                        sender.Width = recommendedActionTextBoxMinWidth;
                    }
                }
            }
        }
        /// <summary>
        /// Command alias which give focus to text box when this control get focus.
        /// <param name="sender">Represents the sender of this callback.</param>
        /// <param name="e">Represents the event arguments which has triggered this event.</param>
        /// </summary>
        private void ActionTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // Focus given to the control is forwarded to the inner text box. Before the template
            // is applied, textBox is null and nothing happens.
            textBox?.Focus();
        }
        /// <summary>
        /// Get the recommended <see cref="ActionTextBox"/> Min <see cref="System.Windows.FrameworkElement.Width"/>.
        /// <para>Used to avoid any readability issue in <see cref="ActionTextBox"/>.</para>
        /// </summary>
        /// <returns>Recommended Min Width of <see cref="ActionTextBox"/></returns>
        public double GetRecommendedMinWidth()
            => recommendedActionTextBoxMinWidth;
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Both parts are found by name with TreeHelper.FindChild rather than GetTemplateChild.
            actionButton = TreeHelper.FindChild<ImageButton>(this, imageButtonControlName);
            textBox = TreeHelper.FindChild<TextBox>(this, textBoxControlName);
            if (actionButton != null)
            {
                // Detaching first keeps one subscription, because OnApplyTemplate runs both from
                // the framework and from the Loaded handler.
                actionButton.Click -= ActionButton_Click;
                actionButton.Click += ActionButton_Click;
                if (textBox != null)
                {
                    // The text box's IsEnabled follows the action button's, so disabling the
                    // button also blocks text input.
                    Binding binding = new Binding(nameof(IsEnabled));
                    binding.Source = actionButton;
                    binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    textBox.SetBinding(IsEnabledProperty, binding);
                }
            }
            Unloaded += ActionTextBox_Unloaded;
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Enter runs Command first and then raises Click, so both fire for one key press. A
            // null Command is skipped.
            if (e.Key == Key.Return)
            {
                if (Command != null && Command.CanExecute(CommandParameter))
                    Command.Execute(CommandParameter);

                if (ClickEvent != null)
                {
                    RoutedEventArgs newEventArgs = new RoutedEventArgs();
                    newEventArgs.RoutedEvent = ClickEvent;
                    this.RaiseEvent(newEventArgs);
                }

                // Marking the key handled stops Enter from bubbling to parent elements.
                e.Handled = true;
            }
        }
    }
    #endregion
}
