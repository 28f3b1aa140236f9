using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using UnifiedUI.Assets;

namespace UnifiedUI.Controls.Behaviors
{
    /// <summary>
    /// Provides attached properties related to the <see cref="ComboBoxBehaviors"/> class.
    /// </summary>
    public static class ComboBoxBehaviors
    {

        /// <summary>
        /// Identifies the <c>AutoResize</c> dependency property.
        /// </summary>
        public static readonly DependencyProperty AutoResizeProperty = 
            DependencyProperty.RegisterAttached("AutoResize", typeof(bool), typeof(ComboBoxBehaviors), 
            new UIPropertyMetadata(false, new PropertyChangedCallback(OnAutoResizeChanged)));

        /// <summary>
        /// Gets the value of <c>AutoResizeProperty</c> property.
        /// </summary>
        /// <param name="comboBox">Current <see cref="ComboBox"/> instance.</param>
        public static bool GetAutoResize(ComboBox comboBox) => (bool)comboBox.GetValue(AutoResizeProperty);

        /// <summary>
        /// Sets the value of <c>AutoResizeProperty</c> property,
        /// which triggers <c>ApplyRecommendedMinWidth</c> method when Combox is resized.
        /// </summary>
        /// <param name="comboBox">Current <see cref="ComboBox"/> instance.</param>
        public static void SetAutoResize(ComboBox comboBox, bool value) => comboBox.SetValue(AutoResizeProperty, value);

        /// <summary>
        /// Called when the <c>AutoResize</c> attached property changed.
        /// </summary>
        /// <param name="d">d.</param>
        /// <param name="e">e.</param>
        private static void OnAutoResizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Turning the property on applies the minimum at once and again after every resize.
            // Turning it off unhooks the handler and restores the width that was last recorded.
            if (d is ComboBox comboBox) 
            {
                if (e.NewValue is bool value)
                {
                    if (value)
                    {
                        ApplyRecommendedMinWidth(comboBox);
                        comboBox.SizeChanged += ComboBox_SizeChanged;
                    }
                    else
                    {
                        comboBox.SizeChanged -= ComboBox_SizeChanged;
                        // The width restored here is the one last recorded for this combo box.
                        comboBox.Width = (double)comboBox.GetValue(OldWidthProperty);
                    }
                }
            }
        }

        /// <summary>
        /// Occurs when comboBox is resized.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private static void ComboBox_SizeChanged(object sender, SizeChangedEventArgs e)
        {            
            if (sender is ComboBox comboBox)
            {
                ApplyRecommendedMinWidth(comboBox);
            }
        }

        /// <summary>
        /// Applies <c>recommendedComboBoxMinWidth</c> value as <c>comboBox</c> min width.
        /// </summary>
        /// <param name="comboBox">comboBox.</param>
        private static void ApplyRecommendedMinWidth(ComboBox comboBox)
        {
            // Records the width before any minimum is forced. A width of 0 means not yet measured,
            // so NaN is stored, which restores automatic sizing.
            if (comboBox.ActualWidth != recommendedComboBoxMinWidth) 
            {
                comboBox.SetValue(OldWidthProperty, comboBox.ActualWidth == 0
                    ? double.NaN
                    : comboBox.ActualWidth);
            }

            // Only MinWidth is raised, so a box narrower than 48 px grows to 48 px while wider
            // boxes are left alone.
            if (comboBox.ActualWidth  < recommendedComboBoxMinWidth)
            {
                Trace.TraceWarning($"The actual ComboBox Width '{comboBox.ActualWidth}'px is not recommended. To prevent any readability issue we forced the ComboBox MinWith to '{recommendedComboBoxMinWidth}'px. To deactivate this behavior set '{nameof(ComboBoxBehaviors)}.AutoResize' to '{false}'.");
                comboBox.MinWidth = recommendedComboBoxMinWidth;
            }
        }

        private const double recommendedComboBoxMinWidth = 48.0;

        private static readonly DependencyProperty OldWidthProperty =
            DependencyProperty.RegisterAttached("OldWidth", typeof(double), typeof(ComboBoxBehaviors),
            new PropertyMetadata(0.0));
    }
}
