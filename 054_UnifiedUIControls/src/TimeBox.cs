/*
 * A WPF control that edits a TimeSpan as text in a templated TextBox and steps one field at a time
 * (hours, minutes, seconds or milliseconds) with repeat buttons and keys. OnApplyTemplate finds
 * the template parts, hooks focus, selection and key events on the text box, and routes both
 * buttons and the Up/Add/Down/Subtract keys through two routed commands that call IncreaseValue
 * and DecreaseValue. UpdateEditingPart maps the caret position to four editing flags. Those flags
 * decide which field a step changes and which bounds set CanIncreaseValue and CanDecreaseValue,
 * and those two properties enable the buttons through bindings. Any change to Value or Format
 * re-renders the text through FormatValue, and typed text is parsed back into Value when the text
 * box loses keyboard focus.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using UnifiedUI.Utils.Helpers;
using UnifiedUI.Controls.Behaviors;
using System.Linq;
using System.Windows.Data;
using System.Windows.Automation.Peers;
using Microsoft.Xaml.Behaviors;

namespace UnifiedUI.Controls
{
    /// <summary>
    /// The template should supply a TextBox and two RepeatButtons under these names; each is looked
    /// up by name when the template is applied, and a part that is not found is not attached.
    /// </summary>
    [TemplatePart(Name = textBoxControlName, Type = typeof(TextBox))]
    [TemplatePart(Name = increaseButtonControlName, Type = typeof(RepeatButton))]
    [TemplatePart(Name = decreaseButtonControlName, Type = typeof(RepeatButton))]
    public class TimeBox : Control
    {
        /// <summary>
        /// The template text box; it stays null until OnApplyTemplate runs, and FormatValue and
        /// UpdateCanIncreaseDecrease do nothing while it is null.
        /// </summary>
        private TextBox textBox;
        RepeatButton IncreaseButton;
        RepeatButton DecreaseButton;

        private const string textBoxControlName = "PART_TB_TextBox";
        private const string increaseButtonControlName = "PART_TB_IncreaseButton";
        private const string decreaseButtonControlName = "PART_TB_DecreaseButton";
        /// <summary>
        /// UpdateEditingPart sets all four flags together, so at most one is true; before any text
        /// has been mapped, all are false and neither stepping nor the bound checks act on any
        /// field.
        /// </summary>
        bool editingHour;
        bool editingMinutes;
        bool editingSeconds;
        bool editingMilliSeconds;

        /// <summary>
        /// These are custom TimeSpan format specifiers that FormatValue joins; "fff" always renders
        /// three millisecond digits, which matches the selection length of 3 used for the
        /// millisecond field.
        /// </summary>
        const string hourIndicator = "hh";
        const string minuteIndicator = "mm";
        const string secondIndicator = "ss";
        const string millisecondIndicator = "fff";

        /// <summary>
        /// A copy of the invariant culture, used both to build the separator and to parse typed
        /// text, so the rendered and parsed forms agree whatever the machine's culture is.
        /// </summary>
        protected readonly CultureInfo Culture;

        public TimeSpan Value
        {
            get { return (TimeSpan)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public TimeBoxFormat Format
        {
            get { return (TimeBoxFormat)GetValue(FormatProperty); }
            set { SetValue(FormatProperty, value); }
        }

        public bool CanIncreaseValue
        {
            get { return (bool)GetValue(CanIncreaseValueProperty); }
            set { SetValue(CanIncreaseValueProperty, value); }
        }

        public bool CanDecreaseValue
        {
            get { return (bool)GetValue(CanDecreaseValueProperty); }
            set { SetValue(CanDecreaseValueProperty, value); }
        }


        /// <summary>
        /// The default DateTime.Now.TimeOfDay is evaluated once, when the property is registered,
        /// so every instance that never sets Value starts from that same time; Value and Format
        /// share OnValueChanged, so changing either one reformats the text.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(TimeSpan),
            typeof(TimeBox), new PropertyMetadata(DateTime.Now.TimeOfDay, OnValueChanged));

        public static readonly DependencyProperty FormatProperty =
           DependencyProperty.Register("Format", typeof(TimeBoxFormat),
           typeof(TimeBox), new PropertyMetadata(TimeBoxFormat.Long, OnValueChanged));

        /// <summary>
        /// UpdateCanIncreaseDecrease recomputes this from the field being edited; it is bound
        /// one-way to the increase button's IsEnabled, and IncreaseValue does nothing while it is
        /// false.
        /// </summary>
        public static readonly DependencyProperty CanIncreaseValueProperty =
           DependencyProperty.Register("CanIncreaseValue", typeof(bool),
           typeof(TimeBox), new PropertyMetadata(true));

        public static readonly DependencyProperty CanDecreaseValueProperty =
           DependencyProperty.Register("CanDecreaseValue", typeof(bool),
           typeof(TimeBox), new PropertyMetadata(true));

        /// <summary>
        /// Per-instance commands raised by the buttons and the key bindings; the CommandBindings
        /// added in AttachCommands turn them into IncreaseValue and DecreaseValue calls.
        /// </summary>
        private readonly RoutedUICommand increaseValueCommand = new RoutedUICommand("IncreaseValue", "IncreaseValue", typeof(TimeBox));
        private readonly RoutedUICommand decreaseValueCommand = new RoutedUICommand("DecreaseValue", "DecreaseValue", typeof(TimeBox));

        /// <summary>
        /// The size and key handlers are attached here, before any template exists, while the
        /// template-dependent wiring waits for OnApplyTemplate.
        /// </summary>
        public TimeBox()
        {
            Culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            SizeChanged += TimeBox_SizeChanged;
            PreviewKeyDown += TimeBox_PreviewKeyDown;
            UIElementAutomationPeer.CreatePeerForElement(this);
        }

        /// <summary>
        /// Finds the text box in the applied template, renders the current Value into it, and wires
        /// the events and gestures that drive field editing.
        /// </summary>
        private void AttachTextBox()
        {
            textBox = Template.FindName(textBoxControlName, this) as TextBox;
            if (textBox != null)
            {
                // The text is rendered before the selection and focus handlers are attached;
                // FormatValue also selects the field under the caret, which is the hours when the
                // caret starts at 0.
                FormatValue();

                textBox.GotKeyboardFocus += TextBox_GotKeyboardFocus;
                textBox.LostKeyboardFocus += TextBox_LostKeyboardFocus;
                textBox.SelectionChanged += TextBox_SelectionChanged;
                textBox.GotFocus += TextBox_GotFocus;

                // Up and Add step the current field up, and Down and Subtract step it down,
                // through the same commands the buttons use.
                textBox.InputBindings.Add(new KeyBinding(increaseValueCommand, new KeyGesture(Key.Up)));
                textBox.InputBindings.Add(new KeyBinding(increaseValueCommand, new KeyGesture(Key.Add)));
                textBox.InputBindings.Add(new KeyBinding(decreaseValueCommand, new KeyGesture(Key.Down)));
                textBox.InputBindings.Add(new KeyBinding(decreaseValueCommand, new KeyGesture(Key.Subtract)));

                //attach behavior
                Interaction.GetBehaviors(textBox).Add(new TextBoxBehaviors());

                // Copies the step sizes set on this control onto the text box, where the attached
                // TextBoxBehaviors instance reads them.
                SetSingleStepValue(GetSingleStepValue());
                SetAcceleratorStepValue(GetAcceleratorStepValue());
            }
        }

        /// <summary>
        /// Wires the increase button from the template to the increase command, its enabled state
        /// to CanIncreaseValue, and a press to committing any typed text first.
        /// </summary>
        private void AttachIncreaseButton()
        {
            RepeatButton btn = GetTemplateChild(increaseButtonControlName) as RepeatButton;
            if (btn != null)
            {
                // The button takes no focus, so clicking it does not pull focus away in its own
                // right; focus is handled by RemoveFocus and then by IncreaseValue.
                btn.Focusable = false;
                btn.Command = increaseValueCommand;

                Binding bind = new Binding("CanIncreaseValue");
                bind.Source = this;
                bind.Mode = BindingMode.OneWay;
                bind.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                BindingOperations.SetBinding(btn, System.Windows.Controls.Primitives.ButtonBase.IsEnabledProperty, bind);

                // The preview handler tunnels before the button reacts to the press, so moving
                // focus off the text box here runs TextBox_LostKeyboardFocus and parses typed text
                // into Value before the step is applied.
                btn.PreviewMouseLeftButtonDown += (sender, args) =>
                {
                    RemoveFocus();
                };

                IncreaseButton = btn;
            }
        }

        /// <summary>
        /// Mirrors AttachIncreaseButton for the decrease part, bound to CanDecreaseValue and the
        /// decrease command.
        /// </summary>
        private void AttachDecreaseButton()
        {
            RepeatButton btn = GetTemplateChild(decreaseButtonControlName) as RepeatButton;
            if (btn != null)
            {
                btn.Focusable = false;
                btn.Command = decreaseValueCommand;

                Binding bind = new Binding("CanDecreaseValue");
                bind.Source = this;
                bind.Mode = BindingMode.OneWay;
                bind.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                BindingOperations.SetBinding(btn, System.Windows.Controls.Primitives.ButtonBase.IsEnabledProperty, bind);

                btn.PreviewMouseLeftButtonDown += (sender, args) =>
                {
                    RemoveFocus();
                };
                DecreaseButton = btn;
            }
        }

        /// <summary>
        /// Selects the whole field under the caret when the text box gains focus, so the next step
        /// or typed digits apply to that field.
        /// </summary>
        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            UpdateEditingPart(textBox.CaretIndex, true);
        }

        /// <summary>
        /// This fires on plain caret moves as well, so clicks and arrow keys keep the flags and
        /// button states current; selectText is false here, so the user's own selection is left
        /// alone.
        /// </summary>
        private void TextBox_SelectionChanged(object sender, RoutedEventArgs e)
        {
            UpdateEditingPart(textBox.CaretIndex);

            UpdateCanIncreaseDecrease();
        }

        /// <summary>
        /// Recomputes the flags and bounds on keyboard focus, for example when IncreaseValue calls
        /// textBox.Focus() after RemoveFocus has moved focus away.
        /// </summary>
        private void TextBox_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            UpdateEditingPart(textBox.CaretIndex);
            UpdateCanIncreaseDecrease();
        }

        /// <summary>
        /// Shared by Value and Format: it re-renders the text and re-evaluates the bounds, because
        /// the field's value or the layout of the fields may have changed.
        /// </summary>
        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TimeBox timeBox = d as TimeBox;
            if (d is TimeBox item)
            {
                item.FormatValue();
            }

            if (timeBox == null)
            {
                return;
            }

            timeBox.UpdateCanIncreaseDecrease();
        }

        /// <summary>
        /// Parses with the invariant culture; if parsing fails, Value is kept and the FormatValue
        /// call below overwrites the invalid text with the last good value.
        /// </summary>
        private void TextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (TimeSpan.TryParse(((TextBox)sender).Text, Culture, out var ts))
            {
                Value = ts;
            }
            // This is needed even after a successful parse, because setting Value to an equal
            // TimeSpan raises no change callback; for example, "1:2:3" parses to the current
            // 01:02:03 and is still rewritten as "01:02:03".
            FormatValue();
        }

        /// <summary>
        /// Rebuilds the text from Value using the pattern chosen by Format, then reselects the
        /// field the caret was in.
        /// </summary>
        private void FormatValue()
        {
            if (textBox == null)
            {
                return;
            }

            // The caret is captured before Text is replaced, so the same field position can be
            // reselected after the reformat.
            int caretIndex = textBox.CaretIndex;

            var format = "";
            // Literal characters in a TimeSpan custom format must be escaped, hence the backslash;
            // Long gives hh\:mm\:ss, so 01:02:03.004 renders as "01:02:03", and Full renders
            // "01:02:03.004".
            var sep = "\\" + Culture.DateTimeFormat.TimeSeparator;

            switch (Format)
            {
                case TimeBoxFormat.Short:
                    format = hourIndicator + sep + minuteIndicator;
                    break;
                case TimeBoxFormat.Long:
                    format = hourIndicator + sep + minuteIndicator + sep + secondIndicator;
                    break;
                case TimeBoxFormat.Full:
                    format = hourIndicator + sep + minuteIndicator + sep + secondIndicator + "\\." + millisecondIndicator;
                    break;
                // An unrecognised Format value falls back to Long and writes Long back; that
                // assignment re-enters OnValueChanged, which renders again with the Long pattern.
                default:
                    format = hourIndicator + sep + minuteIndicator + sep + secondIndicator;
                    Format = TimeBoxFormat.Long;
                    break;
            }

            textBox.Text = Value.ToString(format);

            UpdateEditingPart(caretIndex, true);
        }

        /// <summary>
        /// Works out the field lengths from the current text and classifies pos; with selectText
        /// set, it also selects that field. Text with no separator, including empty text, leaves
        /// the flags unchanged.
        /// </summary>
        private void UpdateEditingPart(int pos, bool selectText = false)
        {
            DateTimeFormatInfo dateTimeFormat = Culture.DateTimeFormat;
            // Only the first character of the separator is used to split; the milliseconds stay
            // attached to the seconds piece after its '.', and that piece is split separately
            // below.
            string[] HHmmss = (textBox.Text.Split(new char[] { dateTimeFormat.TimeSeparator.ToCharArray()[0] }));
            if (HHmmss.Length >= 2)
            {
                // Worked example for "01:02:03.004": hour 2, minute 2, second 2, and millisecond 4
                // (the dot is included). Hours cover pos 0 to 2, minutes 3 to 5, seconds 6 to 8,
                // and milliseconds 9 and above, where the selection starts at 9 and covers "004".
                var hourLength = HHmmss[0].Length;
                var minLength = HHmmss[1].Length;
                int secLength = -1;
                int mSecLength = -1;
                if (HHmmss.Length > 2)
                {
                    if (HHmmss[2].Contains('.'))
                    {
                        secLength = HHmmss[2].Substring(0, HHmmss[2].IndexOf('.')).Length;
                        mSecLength = HHmmss[2].Substring(HHmmss[2].IndexOf('.')).Length;
                    }
                    else
                    {
                        secLength = HHmmss[2].Length;
                    }
                }

                if (pos < hourLength + 1)
                {
                    editingHour = true;
                    editingMinutes = false;
                    editingSeconds = false;
                    editingMilliSeconds = false;

                    if (selectText)
                    {
                        textBox.CaretIndex = 0;
                        textBox.SelectionStart = textBox.CaretIndex;
                        textBox.SelectionLength = hourLength;
                    }
                }
                else if (mSecLength > -1 && pos >= hourLength + 1 + minLength + 1 + secLength + 1)
                {
                    editingHour = false;
                    editingMinutes = false;
                    editingSeconds = false;
                    editingMilliSeconds = true;

                    if (selectText)
                    {
                        textBox.CaretIndex = hourLength + 1 + minLength + 1 + secLength + 1;
                        textBox.SelectionStart = textBox.CaretIndex;
                        textBox.SelectionLength = 3;
                    }
                }
                else if (pos >= hourLength + 1 + minLength + 1)
                {
                    editingHour = false;
                    editingMinutes = false;
                    editingSeconds = true;
                    editingMilliSeconds = false;

                    if (selectText)
                    {
                        textBox.CaretIndex = hourLength + 1 + minLength + 1;
                        textBox.SelectionStart = textBox.CaretIndex;
                        textBox.SelectionLength = 2;
                    }
                }
                else
                {
                    editingHour = false;
                    editingMinutes = true;
                    editingSeconds = false;
                    editingMilliSeconds = false;

                    if (selectText)
                    {
                        textBox.CaretIndex = hourLength + 1;
                        textBox.SelectionStart = textBox.CaretIndex;
                        textBox.SelectionLength = 2;
                    }
                }
            }
        }

        /// <summary>
        /// Makes the control focusable just long enough for Focus() to take keyboard focus, which
        /// takes it from the text box and commits typed text through its LostKeyboardFocus handler.
        /// </summary>
        private void RemoveFocus()
        {
            Focusable = true;
            Focus();
            Focusable = false;
        }

        /// <summary>
        /// Connects the two routed commands to the stepping methods; both lambdas pass no step, so
        /// the default step sizes apply.
        /// </summary>
        private void AttachCommands()
        {
            CommandBindings.Add(new CommandBinding(increaseValueCommand, (a, b) => { IncreaseValue(); }));
            CommandBindings.Add(new CommandBinding(decreaseValueCommand, (a, b) => { DecreaseValue(); }));
        }

        private void TimeBox_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateTextBoxWith();
        }

        /// <summary>
        /// Sizes the text box to the control's width minus the increase button's width; for
        /// example, Width 120 with a 20-wide button gives the text box 100.
        /// </summary>
        private void UpdateTextBoxWith()
        {
            var increaseButton = TreeHelper.FindChild<RepeatButton>(this, increaseButtonControlName);
            if (increaseButton != null)
            {
                var textBox = GetTemplateChild(textBoxControlName) as TextBox;
                if (textBox != null)
                {
                    // When Width is NaN (auto size), both comparisons are false, so no clamp
                    // applies and ActualWidth is used below instead.
                    if (Width < MinWidth)
                    {
                        Width = MinWidth;
                    }

                    if (Width > MaxWidth)
                    {
                        Width = MaxWidth;
                    }

                    // The button reports width 0 until layout has measured it; sizing is skipped
                    // until then, and a later SizeChanged runs this again.
                    if (increaseButton.ActualWidth != 0)
                    {
                        double calcWidth;

                        if (Double.IsNaN(Width))
                        {
                            calcWidth = ActualWidth - increaseButton.ActualWidth;
                        }
                        else
                        {
                            calcWidth = Width - increaseButton.ActualWidth;
                        }

                        if (calcWidth < 0)
                        {
                            textBox.MinWidth = textBox.Width = 0;
                            return;
                        }
                        textBox.MinWidth = textBox.Width = calcWidth;
                    }
                }
            }
        }

        /// <summary>
        /// Moves between fields with Tab and Shift+Tab and lets Tab leave the control only from the
        /// first or last field. The flags are refreshed first, because the caret may have moved
        /// since the last selection event.
        /// </summary>
        private void TimeBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            //Update pos
            UpdateEditingPart(textBox.CaretIndex);

            if (e.Key == Key.Tab)
            {
                // Only Shift on its own counts as backwards; jumps of 3 assume two-digit fields
                // plus a separator, so in "01:02:03.004" the minute field moves from caret 3 to 0.
                if (Keyboard.Modifiers == ModifierKeys.Shift)
                {
                    if (editingSeconds || editingMinutes)
                    {
                        e.Handled = true;
                        textBox.CaretIndex = textBox.CaretIndex - 3;
                    }

                    else if (editingMilliSeconds)
                    {
                        // From the end of the text (caret 12), minus 4 gives 8, which is in the
                        // seconds range; from the start of the millisecond field (caret 9), minus
                        // 3 gives 6.
                        e.Handled = true;
                        if (textBox.CaretIndex == textBox.Text.Length)
                        {
                            textBox.CaretIndex = textBox.CaretIndex - 4;
                        }
                        else
                        {
                            textBox.CaretIndex = textBox.CaretIndex - 3;
                        }
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else if (editingHour || (editingMinutes && Format != TimeBoxFormat.Short) || (editingSeconds && Format == TimeBoxFormat.Full))
                {
                    // A jump of 3 lands on the next field, for example from hours at caret 0 to
                    // minutes at 3; Tab stays inside the control only while a later field exists
                    // in the current Format.
                    e.Handled = true;
                    textBox.CaretIndex = textBox.CaretIndex + 3;
                }
                else
                {
                    // Tab from the last part of the format is left unhandled, so focus moves on to
                    // the next control.
                    e.Handled = false;
                }
            }
        }

        /// <summary>
        /// Order matters: the text box is attached first so its flags exist, the commands are bound
        /// after the buttons that raise them, and widths are computed last, once the button has
        /// been found.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            AttachTextBox();
            AttachIncreaseButton();
            AttachDecreaseButton();
            AttachCommands();

            UpdateTextBoxWith();
        }

        /// <summary>
        /// Bounds per field: hours 0 to 23, minutes and seconds 0 to 59, milliseconds 0 to 999. For
        /// example, at 23:10 while editing hours, increase is disabled; with no field flagged, both
        /// values stay as they were.
        /// </summary>
        public void UpdateCanIncreaseDecrease()
        {
            if (textBox != null)
            {
                if (editingHour)
                {
                    CanIncreaseValue = Value.Hours < 23;
                    CanDecreaseValue = Value.Hours > 0;
                }
                else if (editingMinutes)
                {
                    CanIncreaseValue = Value.Minutes < 59;
                    CanDecreaseValue = Value.Minutes > 0;
                }
                else if (editingSeconds)
                {
                    CanIncreaseValue = Value.Seconds + 1 <= 59;
                    CanDecreaseValue = Value.Seconds - 1 >= 0;
                }
                else if (editingMilliSeconds)
                {
                    CanIncreaseValue = Value.Milliseconds + 1 <= 999;
                    CanDecreaseValue = Value.Milliseconds - 1 >= 0;
                }
            }
        }

        /// <summary>
        /// A step of 0 means the configured single step, or the accelerator step when Control alone
        /// is held; both are read from this control's TextBoxBehaviors attached properties.
        /// </summary>
        public void IncreaseValue(int value = 0)
        {
            if (value == 0)
            {
                value = (int)TextBoxBehaviors.GetSingleStep(this);
                if (Keyboard.Modifiers == ModifierKeys.Control)
                {
                    value = (int)TextBoxBehaviors.GetAcceleratorStep(this);
                }
            }

            // The guard reflects only whether the field is already at its limit, not the step
            // size; the branches below handle steps that would pass the limit.
            if (CanIncreaseValue)
            {
                textBox.Focus();
                if (editingHour)
                {
                    // When the field is 0 and the step would pass the limit, the field is set
                    // straight to its maximum; for example, hours 0 with step 30 adds 23 hours.
                    if (Value.Hours + value > 23)
                    {
                        if (Value.Hours == 0)
                        {
                            Value += new TimeSpan(23, 0, 0);
                        }
                        else
                        {
                            Value += new TimeSpan(23 % Value.Hours, 0, 0);
                        }
                    }
                    else
                    {
                        // In-range step: for example, 10:15:00 while editing minutes with step 5
                        // becomes 10:20:00; the new Value triggers OnValueChanged, which reformats
                        // and reselects the field.
                        Value += new TimeSpan(value, 0, 0);
                    }
                }
                else if (editingMinutes)
                {
                    if (Value.Minutes + value > 59)
                    {
                        if (Value.Minutes == 0)
                        {
                            Value += new TimeSpan(0, 59, 0);
                        }
                        else
                        {
                            Value += new TimeSpan(0, 59 % Value.Minutes, 0);
                        }
                    }
                    else
                    {
                        Value += new TimeSpan(0, value, 0);
                    }
                }
                else if (editingSeconds)
                {
                    if (Value.Seconds + value > 59)
                    {
                        if (Value.Seconds == 0)
                        {
                            Value += new TimeSpan(0, 0, 59);
                        }
                        else
                        {
                            Value += new TimeSpan(0, 0, 59 % Value.Seconds);
                        }
                    }
                    else
                    {
                        Value += new TimeSpan(0, 0, value);
                    }
                }
                else if (editingMilliSeconds)
                {
                    if (Value.Milliseconds + value > 999)
                    {
                        if (Value.Milliseconds == 0)
                        {
                            Value += new TimeSpan(0, 0, 0, 0, 999);
                        }
                        else
                        {
                            Value += new TimeSpan(0, 0, 0, 0, 999 % Value.Milliseconds);
                        }
                    }
                    else
                    {
                        Value += new TimeSpan(0, 0, 0, 0, value);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors IncreaseValue with the same step selection, but clamps at zero instead of at the
        /// maximum.
        /// </summary>
        public void DecreaseValue(int value = 0)
        {
            if (value == 0)
            {
                value = (int)TextBoxBehaviors.GetSingleStep(this);
                if (Keyboard.Modifiers == ModifierKeys.Control)
                {
                    value = (int)TextBoxBehaviors.GetAcceleratorStep(this);
                }
            }

            if (CanDecreaseValue)
            {
                textBox.Focus();
                if (editingHour)
                {
                    // When the step would drop the field below zero, only the field's current
                    // amount is subtracted, so it stops at 0 without borrowing from the next
                    // field; for example, hours 3 with step 5 become 0.
                    if (Value.Hours - value < 0)
                    {
                        Value -= new TimeSpan(Value.Hours, 0, 0);
                    }
                    else
                    {
                        Value -= new TimeSpan(value, 0, 0);
                    }
                }
                else if (editingMinutes)
                {
                    if (Value.Minutes - value < 0)
                    {
                        Value -= new TimeSpan(0, Value.Minutes, 0);
                    }
                    else
                    {
                        Value -= new TimeSpan(0, value, 0);
                    }
                }
                else if (editingSeconds)
                {
                    if (Value.Seconds - value < 0)
                    {
                        Value -= new TimeSpan(0, 0, Value.Seconds);
                    }
                    else
                    {
                        Value -= new TimeSpan(0, 0, value);
                    }
                }
                else if (editingMilliSeconds)
                {
                    if (Value.Milliseconds - value < 0)
                    {
                        Value -= new TimeSpan(0, 0, 0, 0, Value.Milliseconds);
                    }
                    else
                    {
                        Value -= new TimeSpan(0, 0, 0, 0, value);
                    }
                }
            }
        }

        /// <summary>
        /// The getters read the step values from this control, while the setters write them onto
        /// the template text box; AttachTextBox uses this pair to copy the control's values across
        /// once.
        /// </summary>
        public double GetSingleStepValue()
        {
            return TextBoxBehaviors.GetSingleStep(this);
        }

        public void SetSingleStepValue(double value)
        {
            TextBoxBehaviors.SetSingleStep(textBox, value);
        }

        public double GetAcceleratorStepValue()
        {
            return TextBoxBehaviors.GetAcceleratorStep(this);
        }

        public void SetAcceleratorStepValue(double value)
        {
            TextBoxBehaviors.SetAcceleratorStep(textBox, value);
        }
    }
}
