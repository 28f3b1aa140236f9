using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Xaml.Behaviors;

namespace UnifiedUI.Controls.Behaviors
{
    /// <summary>
    /// Steps the number in a text box with the mouse wheel: SingleStep a notch, AcceleratorStep
    /// with Ctrl held. Text that is not a number is left alone.
    /// </summary>
    public class TextBoxBehaviors : Behavior<TextBox>
    {
        public static readonly DependencyProperty SingleStepProperty =
            DependencyProperty.RegisterAttached("SingleStep", typeof(double), typeof(TextBoxBehaviors), new FrameworkPropertyMetadata(1.0));

        public static readonly DependencyProperty AcceleratorStepProperty =
            DependencyProperty.RegisterAttached("AcceleratorStep", typeof(double), typeof(TextBoxBehaviors), new FrameworkPropertyMetadata(10.0));

        public static double GetSingleStep(DependencyObject obj) => (double)obj.GetValue(SingleStepProperty);

        public static void SetSingleStep(DependencyObject obj, double value) => obj.SetValue(SingleStepProperty, value);

        public static double GetAcceleratorStep(DependencyObject obj) => (double)obj.GetValue(AcceleratorStepProperty);

        public static void SetAcceleratorStep(DependencyObject obj, double value) => obj.SetValue(AcceleratorStepProperty, value);

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.PreviewMouseWheel += TextBox_PreviewMouseWheel;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PreviewMouseWheel -= TextBox_PreviewMouseWheel;
            base.OnDetaching();
        }

        private void TextBox_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            TextBox textBox = AssociatedObject;
            if (!textBox.IsKeyboardFocusWithin || textBox.IsReadOnly
                || !double.TryParse(textBox.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out double value))
            {
                return;
            }

            double step = Keyboard.Modifiers == ModifierKeys.Control ? GetAcceleratorStep(textBox) : GetSingleStep(textBox);
            value += e.Delta > 0 ? step : -step;
            textBox.Text = value.ToString(CultureInfo.CurrentCulture);
            textBox.CaretIndex = textBox.Text.Length;
            e.Handled = true;
        }
    }
}
