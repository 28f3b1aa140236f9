/*
 * Edits a color through a spectrum picker, red/green/blue spin boxes, an alpha percentage spin box
 * and a hexadecimal text box, all found by name in the control template and bound back to this
 * control's dependency properties. SelectedColor is the hub: changing it pushes its channels into
 * RValue, GValue, BValue and, when enabled, HexaValue, and each of those callbacks rebuilds
 * SelectedColor in turn. WPF raises no change callback when a property is set to the value it
 * already holds, so these round trips stop after one pass. On Loaded the current color and alpha
 * are snapshotted so the initial-color button can restore them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using UnifiedUI.Controls.Converters;
using ColorTranslator = System.Drawing.ColorTranslator;

namespace UnifiedUI.Controls
{
    /// <summary>
    /// Declares three of the named parts; AttachToVisualTree looks up the others by name as well,
    /// and every part is optional.
    /// </summary>
    [TemplatePart(Name = spectrumColorName, Type = typeof(SpectrumColorPicker))]
    [TemplatePart(Name = alphaPanelName, Type = typeof(StackPanel))]
    [TemplatePart(Name = hexaPanelName, Type = typeof(StackPanel))]
    public class ColorEditor : UserControl
    {
        #region DependencyProperties

        /// <summary>
        /// The default (46,162,236) matches the RValue, GValue and BValue defaults below, so the
        /// channel properties agree with SelectedColor before any change callback has run.
        /// </summary>
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register("SelectedColor", typeof(Color), typeof(ColorEditor), new UIPropertyMetadata(Color.FromRgb(46,162,236), new PropertyChangedCallback(SelectedColorChanged)));

        /// <summary>
        /// Mirrors SelectedColor.R for the red spin box; ColorValueChanged writes a change back
        /// into SelectedColor and keeps the other channels and A. GValue and BValue follow the same
        /// pattern.
        /// </summary>
        internal static readonly DependencyProperty RValueProperty = DependencyProperty.Register("RValue", typeof(int), typeof(ColorEditor), new PropertyMetadata(46,new PropertyChangedCallback(ColorValueChanged)));

        internal static readonly DependencyProperty GValueProperty = DependencyProperty.Register("GValue", typeof(int), typeof(ColorEditor), new PropertyMetadata(162, new PropertyChangedCallback(ColorValueChanged)));

        internal static readonly DependencyProperty BValueProperty = DependencyProperty.Register("BValue", typeof(int), typeof(ColorEditor), new PropertyMetadata(236, new PropertyChangedCallback(ColorValueChanged)));

        /// <summary>
        /// Opacity as a percentage from 0 to 100; the callback named CoerceAlpha runs after a
        /// change and clamps out-of-range values by setting the property again.
        /// </summary>
        public static readonly DependencyProperty AlphaProperty = DependencyProperty.Register("Alpha", typeof(int), typeof(ColorEditor), new PropertyMetadata(100, CoerceAlpha));

        /// <summary>
        /// When this becomes false, HasAlphaChanged resets Alpha to 100; the alpha panel's
        /// visibility is also bound to it.
        /// </summary>
        public static readonly DependencyProperty HasAlphaProperty = DependencyProperty.Register("HasAlpha", typeof(bool), typeof(ColorEditor), new PropertyMetadata(false,HasAlphaChanged));

        public static readonly DependencyProperty DisplaysHexadecimalValueProperty = DependencyProperty.Register("DisplaysHexadecimalValue", typeof(bool), typeof(ColorEditor), new PropertyMetadata(false));

        /// <summary>
        /// InitialColor and InitialAlpha are a snapshot taken in ColorEditor_Loaded; the
        /// initial-color button displays them and restores them on click.
        /// </summary>
        internal static readonly DependencyProperty InitialColorProperty = DependencyProperty.Register("InitialColor", typeof(Color), typeof(ColorEditor), new UIPropertyMetadata());

        internal static readonly DependencyProperty InitialAlphaProperty = DependencyProperty.Register("InitialAlpha", typeof(int), typeof(ColorEditor), new PropertyMetadata(100));

        /// <summary>
        /// Text of the hexadecimal box in #RRGGBB form with no alpha; HexaValueChanged parses it
        /// back into SelectedColor.
        /// </summary>
        internal static readonly DependencyProperty HexaValueProperty = DependencyProperty.Register("HexaValue", typeof(string), typeof(ColorEditor), new PropertyMetadata(HexaValueChanged));

        #endregion DependencyProperties

        #region Constructor

        public ColorEditor()
        {
            // Values set from XAML or bindings are applied after the constructor, so reading them
            // here would only see defaults; the snapshot is taken on Loaded instead.
            Loaded += ColorEditor_Loaded;
        }

        #endregion Constructor

        #region Properties

        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        public int Alpha
        {
            get { return (int)GetValue(AlphaProperty); }
            set { SetValue(AlphaProperty, value); }
        }

        public bool HasAlpha
        {
            get { return (bool)GetValue(HasAlphaProperty); }
            set { SetValue(HasAlphaProperty, value); }
        }

        public bool DisplaysHexadecimalValue
        {
            get { return (bool)GetValue(DisplaysHexadecimalValueProperty); }
            set { SetValue(DisplaysHexadecimalValueProperty, value); }
        }

        internal int RValue
        {
            get { return (int)GetValue(RValueProperty); }
            private set { SetValue(RValueProperty, value); }
        }

        internal int GValue
        {
            get { return (int)GetValue(GValueProperty); }
            private set { SetValue(GValueProperty, value); }
        }

        internal int BValue
        {
            get { return (int)GetValue(BValueProperty); }
            private set { SetValue(BValueProperty, value); }
        }

        internal Color InitialColor
        {
            get { return (Color)GetValue(InitialColorProperty); }
            set { SetValue(InitialColorProperty, value); }
        }

        internal int InitialAlpha
        {
            get { return (int)GetValue(InitialAlphaProperty); }
            private set { SetValue(InitialAlphaProperty, value); }
        }

        internal string HexaValue
        {
            get { return (string)GetValue(HexaValueProperty); }
            private set { SetValue(HexaValueProperty, value); }
        }

        #endregion Properties

        #region Methods

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Template children can be looked up once the template has been applied, so the parts
            // are wired here.
            AttachToVisualTree();
        }

        #endregion Methods

        #region Events

        /// <summary>
        /// Records SelectedColor and Alpha as the initial values and fills HexaValue even when the
        /// hexadecimal panel is hidden. Setting HexaValue also runs HexaValueChanged, which
        /// rewrites SelectedColor with A derived from Alpha.
        /// </summary>
        private void ColorEditor_Loaded(object sender, RoutedEventArgs e)
        {
            SetCurrentValue(InitialColorProperty, SelectedColor);
            SetCurrentValue(InitialAlphaProperty, Alpha);

            // Built from R, G and B only, so ColorTranslator.ToHtml sees no alpha; for
            // (46,162,236) it gives #2EA2EC.
            System.Drawing.Color color = System.Drawing.Color.FromArgb(SelectedColor.R, SelectedColor.G, SelectedColor.B);
            SetCurrentValue(HexaValueProperty, ColorTranslator.ToHtml(color));
        }

        /// <summary>
        /// Every lookup is a type-pattern check, so a part that is missing or has another type
        /// leaves that input unwired. The bindings use this control as Source, so they work
        /// whatever the part's DataContext is.
        /// </summary>
        private void AttachToVisualTree()
        {
            if (GetTemplateChild(initialColorButtonName) is Button initialColorBorder)
            {
                initialColorBorder.Click += InitialColorBorder_MouseDown;

                Binding binding1 = new Binding("InitialColor") { Source = this, Converter = new SolidColorBrushConverter() };
                initialColorBorder.SetBinding(Button.BackgroundProperty, binding1);

                // InitialAlpha is a 0–100 percentage; it reaches Opacity through MultiplyConverter
                // with the parameter 0.01.
                Binding binding2 = new Binding("InitialAlpha") { Source = this, Converter = new MultiplyConverter(), ConverterParameter = 0.01 };
                initialColorBorder.SetBinding(Button.OpacityProperty, binding2);
            }

            if (GetTemplateChild(selectedColorBorderName) is Border selectedBorder)
            {
                Binding binding1 = new Binding("SelectedColor") { Source = this, Converter = new SolidColorBrushConverter() };
                selectedBorder.SetBinding(Border.BackgroundProperty, binding1);

                Binding binding2 = new Binding("Alpha") { Mode = BindingMode.TwoWay, Source = this, Converter = new MultiplyConverter(), ConverterParameter = 0.01 };
                selectedBorder.SetBinding(Border.OpacityProperty, binding2);
            }

            if (GetTemplateChild(spectrumColorName) is SpectrumColorPicker)
            {
                // Kept in a field so SelectedColorChanged and InitialColorBorder_MouseDown can
                // move its thumbs; it stays null when the template has no such part.
                spectrumColorPicker = GetTemplateChild(spectrumColorName) as SpectrumColorPicker;
                spectrumColorPicker.ColorChanged += SpectrumColorPicker_OnColorChanged;
                spectrumColorPicker.Loaded += SpectrumColorPicker_Loaded;
                // The color is assigned now and again in SpectrumColorPicker_Loaded once the
                // picker has loaded.
                spectrumColorPicker.SelectedColor = SelectedColor;
            }

            if (GetTemplateChild(redValueInputName) is SpinBox redValueInput)
            {
                redValueInput.KeyDown += Input_KeyDown;

                // TwoWay with PropertyChanged, so each spin box change reaches RValue at once and
                // flows through ColorValueChanged into SelectedColor; the green and blue inputs
                // are wired the same way.
                Binding binding = new Binding("RValue") { Source = this, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged };
                redValueInput.SetBinding(SpinBox.ValueProperty, binding);
            }

            if (GetTemplateChild(greenValueInputName) is SpinBox greenValueInput)
            {
                greenValueInput.KeyDown += Input_KeyDown;

                Binding binding = new Binding("GValue") { Source = this, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged };
                greenValueInput.SetBinding(SpinBox.ValueProperty, binding);
            }

            if (GetTemplateChild(blueInputName) is SpinBox blueValueInput)
            {
                blueValueInput.KeyDown += Input_KeyDown;

                Binding binding = new Binding("BValue") { Source = this, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged };
                blueValueInput.SetBinding(SpinBox.ValueProperty, binding);
            }

            if (GetTemplateChild(alphaPanelName) is StackPanel alphaPanel)
            {
                // BooleanToVisibilityConverter shows the panel for true and collapses it for
                // false.
                Binding binding = new Binding("HasAlpha") { Source = this, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged, Converter = new BooleanToVisibilityConverter() };
                alphaPanel.SetBinding(StackPanel.VisibilityProperty, binding);
            }

            if (GetTemplateChild(alphaValueInputName) is SpinBox alphaSpinBox)
            {
                alphaSpinBox.KeyDown += Input_KeyDown;

                Binding binding = new Binding("Alpha") { Source = this, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged };
                alphaSpinBox.SetBinding(SpinBox.ValueProperty, binding);
            }

            if (GetTemplateChild(hexaPanelName) is StackPanel hexaPanel)
            {
                Binding binding = new Binding("DisplaysHexadecimalValue") { Source = this, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged, Converter = new BooleanToVisibilityConverter() };
                hexaPanel.SetBinding(StackPanel.VisibilityProperty, binding);
            }

            if (GetTemplateChild(hexadecimalInputName) is ActionTextBox hexaTextBox)
            {
                hexaTextBox.KeyDown += Input_KeyDown;
                hexaTextBox.Click += HexaTextBox_Click;

                // The validator runs before the source is updated, so text that fails it never
                // reaches HexaValue or HexaValueChanged.
                Binding binding = new Binding("HexaValue") { Source = this, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.Default };
                binding.ValidationRules.Add(new HexaColorValidator());
                hexaTextBox.SetBinding(ActionTextBox.TextProperty, binding);
            }
        }

        /// <summary>
        /// Fans a new SelectedColor out to the channel properties, to the hex text when it is
        /// displayed, and to the spectrum thumbs. Setting RValue re-enters ColorValueChanged, which
        /// rebuilds a color equal to the one already stored, so no further change is raised.
        /// </summary>
        private static void SelectedColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ColorEditor senderControl = d as ColorEditor;
            if (senderControl != null)
            {
                if (e.NewValue is Color selectedColor)
                {
                    senderControl.RValue = selectedColor.R;
                    senderControl.GValue = selectedColor.G;
                    senderControl.BValue = selectedColor.B;

                    if (senderControl.DisplaysHexadecimalValue)
                        senderControl.HexaValue = ColorTranslator.ToHtml(System.Drawing.Color.FromArgb(selectedColor.R, selectedColor.G, selectedColor.B));

                    // The field is null when the template has no spectrum picker, hence the
                    // null-conditional call.
                    senderControl.spectrumColorPicker?.AdjustThumbs(selectedColor);
                }
            }
        }

        /// <summary>
        /// Rebuilds SelectedColor from the one channel that changed, taking A and the other two
        /// channels from the current SelectedColor. Example: with SelectedColor (A 255, 46,162,236)
        /// and GValue set to 0, the result is (255, 46,0,236).
        /// </summary>
        private static void ColorValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ColorEditor senderControl = d as ColorEditor;
            if (senderControl != null)
            {
                Color color;
                // byte.Parse accepts only 0 to 255, so a channel value outside that range throws
                // here.
                if (e.Property == RValueProperty)
                    color = Color.FromArgb(senderControl.SelectedColor.A, byte.Parse(e.NewValue.ToString()), senderControl.SelectedColor.G, senderControl.SelectedColor.B);
                else if (e.Property == GValueProperty)
                    color = Color.FromArgb(senderControl.SelectedColor.A, senderControl.SelectedColor.R, byte.Parse(e.NewValue.ToString()), senderControl.SelectedColor.B);
                else if (e.Property == BValueProperty)
                    color = Color.FromArgb(senderControl.SelectedColor.A, senderControl.SelectedColor.R, senderControl.SelectedColor.G, byte.Parse(e.NewValue.ToString()));
                else
                    return;

                // SetCurrentValue changes the effective value without replacing a binding or local
                // value the owner placed on SelectedColor.
                senderControl.SetCurrentValue(SelectedColorProperty, color);
            }
        }

        /// <summary>
        /// This runs after the value is stored, so Alpha briefly holds the out-of-range value.
        /// Setting 0 or 100 raises this callback once more with an in-range value, which then
        /// changes nothing. Example: 130 becomes 100, and -5 becomes 0.
        /// </summary>
        private static void CoerceAlpha(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ColorEditor senderControl = d as ColorEditor;
            if (senderControl != null)
            {
                if ((int)e.NewValue < 0)
                    senderControl.SetCurrentValue(AlphaProperty, 0);

                if ((int)e.NewValue > 100)
                    senderControl.SetCurrentValue(AlphaProperty, 100);
            }
        }

        /// <summary>
        /// Only the false case does anything: Alpha returns to 100. Turning HasAlpha back on leaves
        /// Alpha at 100.
        /// </summary>
        private static void HasAlphaChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ColorEditor senderControl = d as ColorEditor;
            if (senderControl != null)
            {
                if (!(bool)e.NewValue)
                    senderControl.SetCurrentValue(AlphaProperty, 100);
            }
        }

        /// <summary>
        /// Marking Return as handled keeps later handlers up the tree from receiving it. For a
        /// SpinBox it also calls UpdateCanIncreaseDecrease.
        /// </summary>
        private void Input_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                if (sender is SpinBox spin)
                    spin.UpdateCanIncreaseDecrease();
            }
        }

        /// <summary>
        /// Copies the text as displayed. This can differ from HexaValue while the binding has not
        /// yet updated or after validation has failed.
        /// </summary>
        private void HexaTextBox_Click(object sender, RoutedEventArgs e)
        {
            if (sender is ActionTextBox textBox)
                Clipboard.SetText(textBox.Text);
        }

        /// <summary>
        /// R, G and B come from ColorTranslator.FromHtml, and A comes from the Alpha percentage
        /// because the #RRGGBB text carries no alpha.
        /// </summary>
        private static void HexaValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ColorEditor senderControl = d as ColorEditor;
            if (senderControl != null)
            {
                // The arithmetic is done on integers before the conversion to double: Alpha 50
                // gives 50 * 255 = 12750, / 100 = 127, and Alpha 100 gives 255.
                double alpha = senderControl.Alpha * 255 / 100;
                System.Drawing.Color color = ColorTranslator.FromHtml(e.NewValue.ToString());
                Color newValue = new Color { R = color.R, G = color.G, B = color.B, A = (byte)alpha };

                senderControl.SetCurrentValue(SelectedColorProperty, newValue);
            }
        }

        /// <summary>
        /// SelectedColorChanged then updates the channel properties and calls AdjustThumbs back on
        /// the same picker.
        /// </summary>
        private void SpectrumColorPicker_OnColorChanged(object sender, ColorChangedEventArgs e)
        {
            SetCurrentValue(SelectedColorProperty, e.CurrentColor);
        }

        /// <summary>
        /// Repeats the assignment made in AttachToVisualTree after the picker has loaded, so it
        /// shows the SelectedColor current at that moment.
        /// </summary>
        private void SpectrumColorPicker_Loaded(object sender, RoutedEventArgs e)
        {
            SpectrumColorPicker senderControl = sender as SpectrumColorPicker;
            if (senderControl != null)
                senderControl.SelectedColor = SelectedColor;
        }

        /// <summary>
        /// Runs on the initial-color button's Click. It restores the snapshot taken in
        /// ColorEditor_Loaded and moves the spectrum thumbs to that color.
        /// </summary>
        private void InitialColorBorder_MouseDown(object sender, RoutedEventArgs e)
        {
            SetCurrentValue(SelectedColorProperty, InitialColor);
            SetCurrentValue(AlphaProperty, InitialAlpha);
            spectrumColorPicker.AdjustThumbs(InitialColor);
        }

        #endregion Events

        #region Fields

        /// <summary>
        /// Assigned in AttachToVisualTree only when the template has a SpectrumColorPicker part.
        /// </summary>
        private SpectrumColorPicker spectrumColorPicker;

        private const string spectrumColorName = "PART_SpectrumColor";
        private const string alphaPanelName = "PART_AlphaValue";
        private const string hexaPanelName = "PART_HexadecimalInput";

        private const string initialColorButtonName = "InitialColorButton";
        private const string selectedColorBorderName = "SelectedColorBorder";
        private const string redValueInputName = "RedValueInput";
        private const string greenValueInputName = "GreenValueInput";
        private const string blueInputName = "BlueValueInput";
        private const string alphaValueInputName = "AlphaSpinBox";
        private const string hexadecimalInputName = "HexaTextBox";

        #endregion Fields
    }
}
