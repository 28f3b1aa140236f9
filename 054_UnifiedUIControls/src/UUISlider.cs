/*
 * A slider that also steps its value with the mouse wheel and can swap its thumb to a
 * high-contrast style. The wheel handler is attached on Loaded and detached on Unloaded, so
 * repeated loads do not stack it. Changing HighContrast runs OnApplyTemplate again, which finds
 * the thumb in the visual tree and either swaps in the high-contrast style, remembering the old
 * one, or puts the remembered style back.
 */
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using UnifiedUI.Utils.Helpers;

namespace UnifiedUI.Controls
{
    public class UUISlider : Slider
    {
        /// <summary>
        /// Wheel delta for one notch. Each event moves Value by Delta / 120 with integer division,
        /// so 120 gives 1, -240 gives -2, and a partial delta of 60 gives 0.
        /// </summary>
        private const uint defaultDelta = 120;

        #region Fields

        private Style defaultThumbStyle;

        private const string highContrastThumbStyleKey = "SliderHighContrastThumbStyle";
        #endregion

        #region Public Properties
        public static readonly DependencyProperty IsHighlightedProperty =
            DependencyProperty.Register("IsHighlighted", typeof(bool), typeof(UUISlider), new PropertyMetadata(false));

        public bool IsHighlighted
        {
            get => (bool)GetValue(IsHighlightedProperty);
            set => SetValue(IsHighlightedProperty, value);
        }

        public static readonly DependencyProperty HighContrastProperty = DependencyProperty.Register(
            nameof(HighContrast),
            typeof(bool),
            typeof(UUISlider),
            new PropertyMetadata(false, HighContrastPropertyChanged));

        public bool HighContrast
        {
            get => (bool)GetValue(HighContrastProperty);
            set => SetValue(HighContrastProperty, value);
        }

        #endregion Public Properties

        #region Constructors

        public UUISlider()
        {
            // Looks up the style keyed by this type. TryFindResource returns null when none is
            // found, and a null Style leaves the default theme style in force.
            Style = (Style)TryFindResource(typeof(UUISlider));
            Loaded += UUISlider_Loaded;
            Unloaded += UUISlider_Unloaded;
            UIElementAutomationPeer.CreatePeerForElement(this);
        }

        #endregion Constructors

        #region Event Handling

        void UUISlider_Loaded(object sender, EventArgs e)
        {
            MouseWheel += UnifiedUISlider_MouseWheel;
        }

        void UnifiedUISlider_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // IsDirectionReversed negates the step, and RangeBase coerces the result into the
            // Minimum to Maximum range.
            Value += IsDirectionReversed ? -e.Delta / defaultDelta : e.Delta / defaultDelta;
        }

        void UUISlider_Unloaded(object sender, RoutedEventArgs e)
        {
            MouseWheel -= UnifiedUISlider_MouseWheel;
        }

        #endregion Event Handling

        #region Public Methods
        /// <summary>
        /// Applies the thumb styling again when HighContrast changes; OnApplyTemplate is the one
        /// place that does this.
        /// </summary>
        private static void HighContrastPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UUISlider)?.OnApplyTemplate();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The thumb is found by walking the visual tree, so nothing changes before the
            // template's visuals exist. The previous style is saved only when switching to high
            // contrast and restored only if one was saved.
            var thumb = TreeHelper.FindVisualChild<Thumb>(this);
            if (thumb != null)
            {
                if (HighContrast)
                {
                    defaultThumbStyle = thumb.Style;
                    thumb.Style = (Style)FindResource(highContrastThumbStyleKey);
                }
                else if (defaultThumbStyle != null)
                {
                    thumb.Style = defaultThumbStyle;
                }
            }
        }

        #endregion

    }
}
