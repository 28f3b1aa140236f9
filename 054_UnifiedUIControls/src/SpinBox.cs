/*
 * Implements a numeric spin box: a templated control whose double Value is kept between Minimum
 * and Maximum, shown in a template text box through a formatted binding, and stepped by two repeat
 * buttons, the Up and Down keys, or the public IncreaseValue and DecreaseValue calls.
 * OnApplyTemplate must run before most paths work, because it finds the text box and buttons,
 * wires the commands and builds the binding. Typed text reaches Value on lost focus or Return,
 * after separator correction, or on each digit key when CoerceRealTimeValue is set. After changes,
 * UpdateCanIncreaseDecrease recomputes the buttons' enabled flags from Value, the bounds and the
 * text box's validation state, and copies any error onto the control's own Text binding.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using Microsoft.Xaml.Behaviors;
using UnifiedUI.Controls.Behaviors;
using TextBox = System.Windows.Controls.TextBox;

namespace UnifiedUI.Controls;

/// <summary>
/// The template should supply these named parts; each Attach method looks its part up by name and
/// skips wiring when the part is missing or of another type.
/// </summary>
[TemplatePart(Name = textBoxControlName, Type = typeof(TextBox))]
[TemplatePart(Name = increaseButtonControlName, Type = typeof(RepeatButton))]
[TemplatePart(Name = decreaseButtonControlName, Type = typeof(RepeatButton))]
public class SpinBox : System.Windows.Controls.Control
{
    /// <summary>
    /// Error text that SetSpinBox_OnError places on the control's own binding: the empty-field
    /// message when the trimmed text is empty, this one otherwise.
    /// </summary>
    private const string errorMessageDefault = "Incorrect Value, only digits are accepted.";
    private const string errorMessageEmptyTextBox = "The field cannot be empty.";
    private const string textBoxControlName = "PART_SB_TextBox";
    private const string increaseButtonControlName = "PART_SB_IncreaseButton";
    private const string decreaseButtonControlName = "PART_SB_DecreaseButton";
    private TextBox textBox;
    /// <summary>
    /// Per-instance routed commands: the Up/Down key bindings on the text box and the two repeat
    /// buttons raise them, and the CommandBindings added in AttachCommands on this control handle
    /// them.
    /// </summary>
    private readonly RoutedUICommand increaseValueCommand = new("IncreaseValue", "IncreaseValue", typeof(SpinBox));
    private readonly RoutedUICommand decreaseValueCommand = new("DecreaseValue", "DecreaseValue", typeof(SpinBox));
    /// <summary>
    /// Last validation state read from the text box; it keeps its old value when no template text
    /// box exists, and while set it disables both step directions.
    /// </summary>
    private bool HasError;

    /// <summary>
    /// Changing either bound runs its coercion first, which may set Value but returns the bound
    /// unchanged, and then OnMinimumMaximumChanged, which clamps Value.
    /// </summary>
    public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(nameof(Maximum), typeof(double),
        typeof(SpinBox), new UIPropertyMetadata(100.0, OnMinimumMaximumChanged, CoerceMaxValue));

    public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(nameof(Minimum), typeof(double),
        typeof(SpinBox), new UIPropertyMetadata(0.0, OnMinimumMaximumChanged, CoerceMinValue));

    /// <summary>
    /// The last character must be a digit: TextBox_CorrectionFormat reads it as the number of
    /// decimals, and a leading C or P selects currency or percent parsing.
    /// </summary>
    public static readonly DependencyProperty StringFormatProperty = DependencyProperty.Register(nameof(StringFormat), typeof(string),
        typeof(SpinBox), new PropertyMetadata("N2", OnStringFormatChanged));

    public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(nameof(Value), 
        typeof(double), typeof(SpinBox));

    /// <summary>
    /// When true, PreviewKeyDown filters key presses through IsInputRulesCorrect; Back and Delete
    /// are handled before that filter.
    /// </summary>
    public static readonly DependencyProperty IsNumericProperty = DependencyProperty.Register(nameof(IsNumeric), 
        typeof(bool), typeof(SpinBox), new UIPropertyMetadata(false));

    /// <summary>
    /// When true, each digit key release parses the live text into Value instead of waiting for
    /// focus loss or Return.
    /// </summary>
    public static readonly DependencyProperty CoerceRealTimeValueProperty = DependencyProperty.Register(nameof(CoerceRealTimeValue),
        typeof(bool), typeof(SpinBox), new UIPropertyMetadata(false));

    /// <summary>
    /// Read by the repeat buttons' IsEnabled bindings and by IncreaseValue and DecreaseValue; only
    /// UpdateCanIncreaseDecrease writes them.
    /// </summary>
    internal static readonly DependencyProperty CanIncreaseValueProperty = DependencyProperty.Register(nameof(CanIncreaseValue),
        typeof(bool), typeof(SpinBox), new PropertyMetadata(true));

    internal static readonly DependencyProperty CanDecreaseValueProperty = DependencyProperty.Register(nameof(CanDecreaseValue),
        typeof(bool), typeof(SpinBox), new PropertyMetadata(true));
   
    public double Maximum
    {
        get => (double)GetValue(MaximumProperty);
        set => SetValue(MaximumProperty, value);
    }

    public double Minimum
    {
        get => (double)GetValue(MinimumProperty);
        set => SetValue(MinimumProperty, value);
    }

    public string StringFormat
    {
        get => (string)GetValue(StringFormatProperty);
        set => SetValue(StringFormatProperty, value);
    }

    public double Value
    {
        get => (double)GetValue(ValueProperty);
        set => SetValue(ValueProperty, value);
    }

    public bool IsNumeric
    {
        get => (bool)GetValue(IsNumericProperty);
        set => SetValue(IsNumericProperty, value);
    }
   
    public bool CoerceRealTimeValue
    {
        get => (bool)GetValue(CoerceRealTimeValueProperty);
        set => SetValue(CoerceRealTimeValueProperty, value);
    }
    
    internal bool CanIncreaseValue
    {
        get => (bool)GetValue(CanIncreaseValueProperty);
        private set => SetValue(CanIncreaseValueProperty, value);
    }

    internal bool CanDecreaseValue
    {
        get => (bool)GetValue(CanDecreaseValueProperty);
        private set => SetValue(CanDecreaseValueProperty, value);
    }
    
    /// <summary>
    /// Makes the control look up its default style keyed by its own type.
    /// </summary>
    static SpinBox()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(SpinBox), new FrameworkPropertyMetadata(typeof(SpinBox)));
        // The default value is 0.0 and the value is journaled. CoerceValue keeps Value within
        // Minimum..Maximum, and OnValueChanged keeps the step buttons' enabled state in step with
        // every change of Value.
        ValueProperty.OverrideMetadata(typeof(SpinBox), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.Journal, OnValueChanged, CoerceValue, true));
    }

    /// <summary>
    /// GotFocus forwards focus to the text box, so focus landing on the control ends up in the
    /// editable part.
    /// </summary>
    public SpinBox()
    {
        KeyUp += SpinBox_KeyUp;
        LostFocus += SpinBox_LostFocus;
        GotFocus += SpinBox_GotFocus;
        PreviewKeyDown += SpinBox_PreviewKeyDown;
        PreviewKeyUp += SpinBox_PreviewKeyUp;
        Loaded += SpinBox_Loaded;
        UIElementAutomationPeer.CreatePeerForElement(this);
    }
    
    /// <summary>
    /// Refreshes the button states on load, but only once the template text box has been found.
    /// </summary>
    private void SpinBox_Loaded(object sender, RoutedEventArgs e)
    {
        if (sender is SpinBox && textBox != null)
        {
            UpdateCanIncreaseDecrease();
        }
    }
    
    private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        (d as SpinBox)?.UpdateCanIncreaseDecrease();
    }

    /// <summary>
    /// SetCurrentValue is used so a binding or local value on Value is not replaced. The Maximum
    /// clamp runs before the Minimum one, so with Minimum 10 and Maximum 5, a Value of 7 becomes 5
    /// and then 10.
    /// </summary>
    private static void OnMinimumMaximumChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is SpinBox spinBox)
        {
            spinBox.SetCurrentValue(ValueProperty, spinBox.Value > spinBox.Maximum ? spinBox.Maximum : spinBox.Value);
            spinBox.SetCurrentValue(ValueProperty, spinBox.Value < spinBox.Minimum ? spinBox.Minimum : spinBox.Value);
            spinBox.UpdateCanIncreaseDecrease();
        }
    }

    /// <summary>
    /// Rebuilds the text binding so the new format is shown; before the template text box exists it
    /// does nothing, and AttachTextBox later builds the binding with the current format.
    /// </summary>
    private static void OnStringFormatChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is SpinBox spinBox && spinBox.textBox != null)
        {
            spinBox.InitextBoxBindingValue();
            spinBox.CoerceValueToBounds(spinBox.Value);
            spinBox.UpdateCanIncreaseDecrease();
        }
    }

    /// <summary>
    /// Returns the value within bounds, Minimum winning over Maximum as in OnMinimumMaximumChanged.
    /// It sets no Value: a set made inside this coercion is replaced by the value being coerced.
    /// </summary>
    private static object CoerceValue(DependencyObject d, object baseValue)
    {
        return d is SpinBox spinBox ? Math.Max(Math.Min((double)baseValue, spinBox.Maximum), spinBox.Minimum) : baseValue;
    }

    private static object CoerceMinValue(DependencyObject d, object baseValue)
    {
        return CoerceValueMinMax(d, baseValue, SpinBoxConstraintEnum.Minimum);
    }

    private static object CoerceMaxValue(DependencyObject d, object baseValue)
    {
        return CoerceValueMinMax(d, baseValue, SpinBoxConstraintEnum.Maximum);
    }

    /// <summary>
    /// Serves as the coercion for both bounds. It never changes the incoming bound; as a side
    /// effect it only sets Value when the new bound crosses the other one. An owner that is not a
    /// SpinBox gets null back. Example: with Minimum 0 and Maximum 100, a new Minimum of 150 goes
    /// to CoerceMinValueToBounds, which sets Value to 100, and 150 is returned.
    /// </summary>
    private static object CoerceValueMinMax(DependencyObject d, object baseValue, SpinBoxConstraintEnum constraint = SpinBoxConstraintEnum.Defaut)
    {
        if (d is SpinBox spinBox)
        {
            var value = (double)baseValue;
            switch (constraint)
            {
                case SpinBoxConstraintEnum.Minimum:
                    spinBox.CoerceMinValueToBounds(value);
                    break;
                case SpinBoxConstraintEnum.Maximum:
                    spinBox.CoerceMaxValueToBounds(value);
                    break;
                case SpinBoxConstraintEnum.Defaut:
                default:
                    spinBox.CoerceValueToBounds(value);
                    break;
            }

            return value;
        }

        return null;
    }

    /// <summary>
    /// Both checks compare the passed value, not the current Value: a value below Minimum sets
    /// Value to Minimum, and one above Maximum sets it to Maximum, e.g. with bounds 0..100, 150
    /// sets Value to 100.
    /// </summary>
    private void CoerceValueToBounds(double value)
    {
        CoerceMaxValueToBounds(value);
        CoerceMinValueToBounds(value);
    }
    
    /// <summary>
    /// Called for a new Minimum: if it exceeds the current Maximum, Value is pushed to Maximum.
    /// </summary>
    private void CoerceMinValueToBounds(double value)
    {
        if (value > Maximum)
        {
            Value = Maximum;
        }
    }
    
    /// <summary>
    /// Called for a new Maximum: if it falls below the current Minimum, Value is pushed to Minimum.
    /// </summary>
    private void CoerceMaxValueToBounds(double value)
    {
        if (value < Minimum)
        {
            Value = Minimum;
        }
    }

    /// <summary>
    /// Mirrors the text box's validation state onto the binding that InitextBoxBindingValue puts on
    /// this control's TextBox.TextProperty, so the control itself shows the error. The old mark is
    /// cleared before the new one is set, so the message reflects the current text.
    /// </summary>
    private void SetSpinBox_OnError()
    {
        if (HasError)
        {
            Validation.ClearInvalid(GetBindingExpression(TextBox.TextProperty));
            var bindingExpression = GetBindingExpression(TextBox.TextProperty);
            var error = new ValidationError(new DataErrorValidationRule(), bindingExpression);
            // Whitespace-only text counts as empty.
            error.ErrorContent = textBox.Text.Trim() == string.Empty ? errorMessageEmptyTextBox : errorMessageDefault;
            Validation.MarkInvalid(bindingExpression, error);
            return;
        }

        if (textBox != null)
        {
            Validation.ClearInvalid(GetBindingExpression(TextBox.TextProperty));
        }
    }

    /// <summary>
    /// Commit order on leaving the control: correct the separator in the text, push the text
    /// through the binding, parse it again with the format's symbols and clamp it, then refresh the
    /// buttons.
    /// </summary>
    private void SpinBox_LostFocus(object sender, RoutedEventArgs e)
    {
        if (textBox != null)
        {
            TextBox_CorrectionFormat();
            UpdateTextBoxBindingValue();
            TransformTextBoxValue(textBox.Text);
            UpdateCanIncreaseDecrease();
        }
    }
    
    private void SpinBox_GotFocus(object sender, RoutedEventArgs e)
    {
        textBox?.Focus();
    }
    
    /// <summary>
    /// Return runs the same commit sequence as losing focus, so a value can be applied without
    /// leaving the field.
    /// </summary>
    private void SpinBox_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Return)
        {
            TextBox_CorrectionFormat();
            UpdateTextBoxBindingValue();
            TransformTextBoxValue(textBox.Text);
            UpdateCanIncreaseDecrease();
        }
    }

    /// <summary>
    /// Live update path: it runs only for keys KeyIsNumber accepts and while the text box has no
    /// validation error, so invalid text is not parsed here.
    /// </summary>
    private void SpinBox_PreviewKeyUp(object sender, KeyEventArgs e)
    {
        if (KeyIsNumber(e.Key) && !Validation.GetHasError(textBox) && CoerceRealTimeValue)
        {
            TransformTextBoxValue(textBox.Text);
            UpdateCanIncreaseDecrease();
        }
    }

    /// <summary>
    /// Back and Delete are checked before the numeric filter and return from this branch, so
    /// IsNumeric never blocks them.
    /// </summary>
    private void SpinBox_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        if (sender is SpinBox spinBox)
        {
            if (e.Key == Key.Back || e.Key == Key.Delete)
            {
                // Works out the text the key would remove: the selection if there is one;
                // otherwise the character before the caret for Back, or the one after it for
                // Delete, and nothing at the start or end of the text respectively.
                int selectionStart = spinBox.textBox.SelectionLength != 0 ? spinBox.textBox.SelectionStart :
                    spinBox.textBox.SelectionStart - ((e.Key == Key.Back && spinBox.textBox.SelectionStart != 0) ? 1 : 0);
                int selectionLength = spinBox.textBox.SelectionLength != 0 ? spinBox.textBox.SelectionLength : ((e.Key == Key.Delete && spinBox.textBox.SelectionStart != spinBox.textBox.Text.Length) ||
                                                                                                                 (e.Key == Key.Back && spinBox.textBox.SelectionStart != 0)) ? 1 : 0;

                // Refuses to delete the decimal separator when the text holds at most one of them.
                // Example with separator '.': in "12.50" with the caret after the dot, Back
                // targets "." at index 2, the split gives 2 parts, and the key is swallowed.
                if (spinBox.textBox.Text.Substring(selectionStart, selectionLength) == CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator &&
                    spinBox.textBox.Text.Split(new[] { CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator[0] }).Count() < 3)
                {
                    e.Handled = true;
                }

                return;
            }

            if (spinBox.IsNumeric) e.Handled = !IsInputRulesCorrect(e.Key, e.KeyboardDevice);
        }
    }
    
    /// <summary>
    /// Allows digits, comma without modifiers, the keypad decimal key, Shift+OemPeriod, any key
    /// while Control alone is held, and Left, Right, Tab and End; every other key is rejected.
    /// </summary>
    private bool IsInputRulesCorrect(Key input, KeyboardDevice Keyboard)
    {
        if (KeyIsNumber(input)) return true;
        if ((input == Key.OemComma && Keyboard.Modifiers == ModifierKeys.None) || input == Key.Decimal ||
            (input == Key.OemPeriod && Keyboard.Modifiers == ModifierKeys.Shift)) return true;
        if (Keyboard.Modifiers == ModifierKeys.Control || (input == Key.Left || input == Key.Right || input == Key.Tab || input == Key.End)) return true;

        return false;
    }
    
    /// <summary>
    /// Top-row digit keys count only while Shift alone is held; keypad digits count with any
    /// modifiers. The static Keyboard class is read here.
    /// </summary>
    private bool KeyIsNumber(Key input)
    {      
        return ((input >= Key.D0 && input <= Key.D9 && Keyboard.Modifiers == ModifierKeys.Shift) || (input >= Key.NumPad0 && input <= Key.NumPad9));
    }

    /// <summary>
    /// Normalises the decimal separator in the text to the culture's own, treating the other of '.'
    /// and ',' as the wrong one. With a '.' culture and format N2 the pattern is \d*\,\d{2}, so
    /// "12,50" becomes "12.50". The pattern is unanchored and matches wherever that separator is
    /// followed by at least the required number of digits.
    /// </summary>
    private void TextBox_CorrectionFormat()
    {
        string textBoxText;
        var regexRules = @"\d*";
        // Decimals come from the format's last character, e.g. "N2" gives 2 and "C0" gives 0;
        // int.Parse throws a FormatException when that character is not a digit.
        var digits = int.Parse(StringFormat[StringFormat.Length - 1].ToString());
        var currentCultureSeparator = string.Empty;

        var separatorReplacements = new System.Collections.Generic.Dictionary<string, string>
        {
            { ",", "." },
            { ".", "," },
        };

        foreach (var culture in CultureInfo.GetCultures(CultureTypes.AllCultures).ToList())
        {
            if (culture.Name == CultureInfo.CurrentCulture.Name)
            {
                currentCultureSeparator = culture.NumberFormat.CurrencyDecimalSeparator;
                break;
            }
        }

        // A culture separator other than ',' or '.' falls back to the en-US one, so the dictionary
        // lookup below finds a key.
        if (currentCultureSeparator == string.Empty || !separatorReplacements.Keys.Contains(currentCultureSeparator))
        {
            currentCultureSeparator = CultureInfo.GetCultureInfo("en-US").NumberFormat.CurrencyDecimalSeparator;
        }

        var newCurrentCultureSeparator = separatorReplacements[currentCultureSeparator];

        if (digits > 0)
        {
            regexRules += "\\" + newCurrentCultureSeparator + "\\d{" + digits + "}";
        }

        // Currency and percent symbols are trimmed only for the pattern test; the replacement
        // below works on the full text.
        if (StringFormat.StartsWith("C"))
        {
            textBoxText = textBox.Text.TrimStart(CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol.ToCharArray());
        }
        else if (StringFormat.StartsWith("P"))
        {
            textBoxText = textBox.Text.TrimEnd(CultureInfo.CurrentCulture.NumberFormat.PercentSymbol.ToCharArray());
        }
        else
        {
            textBoxText = textBox.Text;
        }

        var regex = new Regex(regexRules);

        if (regex.Match(textBoxText).Success && digits > 0)
        {
            textBox.Text = textBox.Text.Replace(newCurrentCultureSeparator, currentCultureSeparator);
        }
        else if (digits == 0 && textBox.Text.Contains(newCurrentCultureSeparator))
        {
            // With zero decimals, everything from the first wrong separator on is cut off, e.g.
            // "12,7" under N0 in a '.' culture becomes "12".
            textBox.Text = textBox.Text.Substring(0, textBox.Text.IndexOf(newCurrentCultureSeparator));
        }
    }

    private void AttachToVisualTree()
    {
        AttachTextBox();
        AttachIncreaseButton();
        AttachDecreaseButton();
        AttachCommands();
    }
    
    /// <summary>
    /// Copies the single and accelerator step sizes set on the control onto the text box's attached
    /// properties, then builds the text binding.
    /// </summary>
    private void AttachTextBox()
    {
        if(GetTemplateChild(textBoxControlName) is TextBox textBox)
        {
            this.textBox = textBox;
            this.textBox.InputBindings.Add(new KeyBinding(increaseValueCommand, new KeyGesture(Key.Up)));
            this.textBox.InputBindings.Add(new KeyBinding(decreaseValueCommand, new KeyGesture(Key.Down)));
            Interaction.GetBehaviors(this.textBox).Add(new TextBoxBehaviors());
            SetSingleStepValue(GetSingleStepValue());
            SetAcceleratorStepValue(GetAcceleratorStepValue());
            InitextBoxBindingValue();  
        }
    }
    
    /// <summary>
    /// Parses the text the way the format displays it. For currency formats the currency symbol is
    /// trimmed from the start and currency style is used; for percent formats the percent symbol is
    /// trimmed from the end and the result is divided by 100, so "25%" gives 0.25. Any other format
    /// uses any number style. Text that cannot be parsed leaves Value untouched.
    /// </summary>
    private void TransformTextBoxValue(string textBoxText)
    {
        bool isValid;
        double resultValue;

        if (StringFormat.StartsWith("C"))
        {
            isValid = double.TryParse(textBoxText.TrimStart(CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol.ToCharArray()), NumberStyles.Currency, CultureInfo.CurrentCulture, out resultValue);
        }
        else if (StringFormat.StartsWith("P"))
        {
            isValid = double.TryParse(textBoxText.TrimEnd(CultureInfo.CurrentCulture.NumberFormat.PercentSymbol.ToCharArray()), NumberStyles.Any, CultureInfo.CurrentCulture, out resultValue);
            resultValue = resultValue / 100;
        }
        else
        {
            isValid = double.TryParse(textBoxText, NumberStyles.Any, CultureInfo.CurrentCulture, out resultValue);
        }

        if (isValid)
        {
            // Setting Value runs CoerceValue; the extra bound check compares the raw parsed
            // number.
            Value = resultValue;
            CoerceValueToBounds(resultValue);
        }
    }

    /// <summary>
    /// One binding definition is applied to both the text box and this control. The text box
    /// displays and edits Value, while the control's own expression is the one SetSpinBox_OnError
    /// marks invalid. The LostFocus trigger means typing alone does not update Value.
    /// </summary>
    private void InitextBoxBindingValue()
    {
        var textBinding = new Binding(nameof(Value)) { ConverterCulture = CultureInfo.CurrentCulture, Source = this, StringFormat = StringFormat, UpdateSourceTrigger = UpdateSourceTrigger.LostFocus };
        textBox.SetBinding(TextBox.TextProperty, textBinding);
        SetBinding(TextBox.TextProperty, textBinding);
    }

    /// <summary>
    /// Forces the text box's pending text into Value now, instead of waiting for the binding's own
    /// LostFocus update.
    /// </summary>
    private void UpdateTextBoxBindingValue()
    {
        BindingExpression bindingExpression = textBox.GetBindingExpression(TextBox.TextProperty);
        bindingExpression.UpdateSource();
    }

    /// <summary>
    /// The button takes no focus, and its enabled state follows CanIncreaseValue one way.
    /// </summary>
    private void AttachIncreaseButton()
    {
        if(GetTemplateChild(increaseButtonControlName) is RepeatButton button)
        {
            button.Focusable = false;
            button.Command = increaseValueCommand;
            var increaseCommandEnableStateBinding = new Binding(nameof(CanIncreaseValue))
            {
                Source = this,
                Mode = BindingMode.OneWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            BindingOperations.SetBinding(button, IsEnabledProperty, increaseCommandEnableStateBinding);
            // Before the click is handled, focus is pulled off the text box so typed text is
            // committed first.
            button.PreviewMouseLeftButtonDown += (sender, args) => { RemoveFocus(); };
        }
    }

    /// <summary>
    /// Briefly makes the control focusable to take focus from the text box; the bubbling LostFocus
    /// then runs SpinBox_LostFocus and commits the typed text. Focusable is reset so the control
    /// stays unfocusable.
    /// </summary>
    private void RemoveFocus()
    {
        Focusable = true;
        Focus();
        Focusable = false;
    }
    /// <summary>
    /// Same wiring as the increase button, bound to CanDecreaseValue.
    /// </summary>
    private void AttachDecreaseButton()
    {
        if(GetTemplateChild(decreaseButtonControlName) is RepeatButton button)
        {
            button.Focusable = false;
            button.Command = decreaseValueCommand;
            var decreaseCommandEnableStateBinding = new Binding(nameof(CanDecreaseValue))
            {
                Source = this,
                Mode = BindingMode.OneWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            BindingOperations.SetBinding(button, IsEnabledProperty, decreaseCommandEnableStateBinding);
            button.PreviewMouseLeftButtonDown += (sender, args) => { RemoveFocus();  };
        }
    }

    /// <summary>
    /// Handlers are added on this control, so commands raised by the text box key bindings and by
    /// the template buttons both reach them.
    /// </summary>
    private void AttachCommands()
    {
        CommandBindings.Add(new CommandBinding(increaseValueCommand, (_, _) =>
        {
            IncreaseValue();
        }));
        
        CommandBindings.Add(new CommandBinding(decreaseValueCommand, (_, _) =>
        {
            DecreaseValue();
        }));
    }

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
        AttachToVisualTree();
    }
    
    /// <summary>
    /// An error disables both directions; otherwise a direction is disabled only at its bound. For
    /// example, Value 100 with Maximum 100 clears CanIncreaseValue but keeps CanDecreaseValue.
    /// </summary>
    public void UpdateCanIncreaseDecrease()
    {
        if (textBox != null)
        {
            HasError = Validation.GetHasError(textBox);
        }
        
        CanIncreaseValue = Value < Maximum && !HasError;
        CanDecreaseValue = Value > Minimum && !HasError;

        SetSpinBox_OnError();
    }

    /// <summary>
    /// A value of 0 means use the step attached to the control: the single step, or the accelerator
    /// step while Control alone is held. The result is capped at Maximum, e.g. Value 98 with step 5
    /// and Maximum 100 gives 100. Afterwards the text is selected, so the next keystroke replaces
    /// it.
    /// </summary>
    public void IncreaseValue(double value = 0)
    {
        if (value == 0)
        {
            value = TextBoxBehaviors.GetSingleStep(this);
            if(Keyboard.Modifiers == ModifierKeys.Control) value = TextBoxBehaviors.GetAcceleratorStep(this);
        }
        
        textBox.Focus();
        
        // CanIncreaseValue is the flag from the last refresh, so no step is taken while an error
        // is shown.
        if(CanIncreaseValue)
        {
            Value = Math.Min(Value + value, Maximum);
        }
                
        textBox.SelectAll();
        UpdateCanIncreaseDecrease();
    }

    /// <summary>
    /// Mirror of IncreaseValue, floored at Minimum instead of capped at Maximum.
    /// </summary>
    public void DecreaseValue(double value = 0)
    {
        if (value == 0)
        {
            value = TextBoxBehaviors.GetSingleStep(this);
            if(Keyboard.Modifiers == ModifierKeys.Control) value = TextBoxBehaviors.GetAcceleratorStep(this);
        }

        textBox.Focus();
        
        if(CanDecreaseValue)
        {
            Value = Math.Max(Value - value, Minimum);
        }
        
        textBox.SelectAll();
        UpdateCanIncreaseDecrease();
    }
    
    /// <summary>
    /// The getters read the attached step from this control, while the setters write it onto the
    /// template text box held in textBox.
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
