/*
 * Swaps a slider's thumb style to a high-contrast resource while the HighContrast flag is true,
 * and puts back the style the thumb had before. Turning the flag on subscribes to SizeChanged, so
 * the swap is applied again on each resize; turning it off unsubscribes. Both directions call
 * UpdateThumbStyle at once. That method takes the first Thumb found in the slider's visual tree.
 * Before replacing its style, it saves the style in a private per-slider attached property, and
 * restores that saved style when the flag is false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using UnifiedUI.Utils.Helpers;

namespace UnifiedUI.Controls.Behaviors
{
    public static class SliderBehaviors
    {
        /// <summary>
        /// FindResource with this key throws if no such resource is reachable from the slider while
        /// high contrast is on.
        /// </summary>
        private const string highContrastThumbStyleKey = "SliderHighContrastThumbStyle";

        public static readonly DependencyProperty HighContrastProperty =
            DependencyProperty.RegisterAttached("HighContrast", typeof(bool), typeof(SliderBehaviors),
            new PropertyMetadata(false, HighContrastPropertyChanged));

        /// <summary>
        /// The default thumb style is remembered on each slider, so switching one slider back
        /// restores its own style.
        /// </summary>
        private static readonly DependencyProperty DefaultThumbStyleProperty =
            DependencyProperty.RegisterAttached("DefaultThumbStyle", typeof(Style), typeof(SliderBehaviors));

        public static bool GetHighContrast(Slider slider)
        {
            return (bool)slider.GetValue(HighContrastProperty);
        }

        public static void SetHighContrast(Slider slider, bool value)
        {
            slider.SetValue(HighContrastProperty, value);
        }

        private static void HighContrastPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Slider slider = d as Slider;
            if (slider != null)
            {
                if ((bool)e.NewValue)
                {
                    // The thumb may not exist yet when the flag is set, and then UpdateThumbStyle
                    // does nothing. Running again on each size change applies the style once the
                    // template has created the thumb.
                    slider.SizeChanged += Slider_LayoutUpdated;
                }
                else
                {
                    slider.SizeChanged -= Slider_LayoutUpdated;
                }
                // This runs for both values: true switches to the high-contrast style now, false
                // restores the saved style now.
                UpdateThumbStyle(slider);
            }
        }

        private static void Slider_LayoutUpdated(object sender, EventArgs e)
        {
            Slider slider = sender as Slider;
            if (slider != null)
            {
                UpdateThumbStyle(slider);
            }
        }

        private static void UpdateThumbStyle(Slider slider)
        {
            // If the template has not produced a Thumb yet, the call does nothing and waits for
            // the next size change.
            Thumb sliderThumb = TreeHelper.FindVisualChild<Thumb>(slider);
            if (sliderThumb != null)
            {
                if (GetHighContrast(slider))
                {
                    Style highContrastThumbStyle = (Style)slider.FindResource(highContrastThumbStyleKey);
                    // Without this check, a second call, for example on a later resize, would save
                    // the high-contrast style as the "default" and lose the original.
                    if (sliderThumb.Style != highContrastThumbStyle)
                    {
                        slider.SetValue(DefaultThumbStyleProperty, sliderThumb.Style);
                    }
                    sliderThumb.Style = highContrastThumbStyle;
                }
                else
                {
                    // If high contrast was never applied, nothing is saved and the thumb keeps its
                    // current style.
                    if (slider.GetValue(DefaultThumbStyleProperty) is Style defaultThumbStyle)
                    {
                        sliderThumb.Style = defaultThumbStyle;
                    }
                }
            }
        }
    }
}
