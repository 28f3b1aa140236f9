/*
 * Defines one star of a rating as a CheckBox styled by the StarControlStyle resource. It carries
 * its position in the rating plus internal flags for hover, checked and partial fill, which
 * StarRatingControl sets and ResetStar clears. A click handler inverts IsChecked after each click
 * and keeps a null value null.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace UnifiedUI.Controls
{
    public class Star : CheckBox
    {
        /// <summary>
        /// Zero-based position, set when StarRatingControl creates the star; checking the star
        /// makes the rating's Value this index plus one.
        /// </summary>
        internal int IndexInStarRating { get; set; }

        internal bool IsUpperStarOver
        {
            get => (bool)GetValue(IsUpperStarOverProperty);
            set => SetValue(IsUpperStarOverProperty, value);
        }
        internal bool IsUpperStarChecked
        {
            get => (bool)GetValue(IsUpperStarCheckedProperty);
            set => SetValue(IsUpperStarCheckedProperty, value);
        }
        internal bool IsPartiallyFilled
        {
            get => (bool)GetValue(IsPartiallyFilledProperty);
            set => SetValue(IsPartiallyFilledProperty, value);
        }
        internal double ProportionToFill
        {
            get => (double)GetValue(ProportonToFillProperty);
            set => SetValue(ProportonToFillProperty, value);
        }

        /// <summary>
        /// Registered as dependency properties, so styles and templates can bind or trigger on
        /// them; the boolean flags all default to false.
        /// </summary>
        internal static readonly DependencyProperty IsUpperStarOverProperty =
            DependencyProperty.Register("IsUpperStarOver", typeof(bool), typeof(Star), new PropertyMetadata(false));
        internal static readonly DependencyProperty IsUpperStarCheckedProperty =
            DependencyProperty.Register("IsUpperStarChecked", typeof(bool), typeof(Star), new PropertyMetadata(false));
        internal static readonly DependencyProperty IsPartiallyFilledProperty =
            DependencyProperty.Register("IsPartiallyFilled", typeof(bool), typeof(Star), new PropertyMetadata(false));
        internal static readonly DependencyProperty ProportonToFillProperty =
            DependencyProperty.Register("ProportionToFill", typeof(double), typeof(Star), new PropertyMetadata(0.0));

        public Star()
        {
            // A resource reference rather than a fixed style, so the star follows later changes to
            // StarControlStyle.
            this.SetResourceReference(StyleProperty, "StarControlStyle");
            Click += Checkbox_Click;
            UIElementAutomationPeer.CreatePeerForElement(this);
        }

        private void Checkbox_Click(object sender, RoutedEventArgs e)
        {
            // A null (indeterminate) value stays null; true and false are swapped.
            IsChecked = IsChecked == null ? default(bool?) : !IsChecked;
        }

        internal void ResetStar()
        {
            // Clears the hover, checked and partial flags only; ProportionToFill keeps its last
            // value.
            IsUpperStarOver = IsUpperStarChecked = IsPartiallyFilled = false;
        }
    }
}
