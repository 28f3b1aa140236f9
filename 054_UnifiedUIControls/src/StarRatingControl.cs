/*
 * Shows a five-star rating whose Value is clamped to the range 0 through 5 and may be fractional.
 * Each coerced value is also kept in a field, because the stars are created only on Loaded.
 * OnApplyTemplate finds the StarsPanel, Loaded fills it with Star controls and draws the stored
 * value, and later Value changes redraw by resetting the stars and refilling whole and partial
 * ones. Checking a star sets Value to its position, hovering lights the stars up to the pointer,
 * and IsReadonly disables the panel so the stars stop reacting.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace UnifiedUI.Controls
{
    public class StarRatingControl : UserControl
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(StarRatingControl), new PropertyMetadata(0.0, ValuePropertyChanged, CoerceValue));

        private const int _numberOfStars = 5;
        private Panel _starsPanel;
        private bool _isRatingAverageVisualization = false;
        /// <summary>
        /// Last coerced Value, written on every coercion so that Loaded can draw it even when Value
        /// was set before the stars existed.
        /// </summary>
        private double _valueStoredWaintingForControlToBeLoaded = 0.0;

        /// <summary>
        /// Gets or sets a boolean to indicate if the control is used to visualize an average rating or
        /// to be edited by the user
        /// </summary>
        public bool IsReadonly
        {
            get
            {
                return _isRatingAverageVisualization;
            }
            // Stored even before the template is applied; OnApplyTemplate copies it onto the panel
            // later.
            set
            {
                _isRatingAverageVisualization = value;
                if (_starsPanel != null)
                {
                    _starsPanel.IsEnabled = !value;
                }
            }
        }

        /// <summary>
        /// Raised on every change of Value, whether loaded or not, with the control and the new
        /// coerced value.
        /// </summary>
        public event Action<StarRatingControl, double> ValueChanged;

        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public StarRatingControl()
        {
            this.SetResourceReference(StyleProperty, "StarRatingControlStyle");

            Loaded += StarRating_Loaded;
        }

        private static void ValuePropertyChanged(DependencyObject obj,
      DependencyPropertyChangedEventArgs e)
        {
            if (obj is StarRatingControl starRating)
            {
                var newValue = (double)e.NewValue;

                // Before Loaded there are no stars to draw, so Loaded draws the value that
                // CoerceValue stored.
                if (starRating.IsLoaded)
                {
                    starRating.ResetStars();
                    starRating.UpdateStarFillingInUI(newValue);
                }

                starRating.ValueChanged?.Invoke(starRating, newValue);
            }
        }

        /// <summary>
        /// Coerces the base value to the range 0 to 5
        /// </summary>
        private static object CoerceValue(DependencyObject d, object baseValue)
        {
            if (d is StarRatingControl starRating)
            {
                var actualValue = (double)baseValue;

                // For example, 7 becomes 5, -2 becomes 0, and 3.4 is unchanged.
                actualValue = Math.Min(actualValue, _numberOfStars);
                actualValue = Math.Max(actualValue, 0);

                starRating._valueStoredWaintingForControlToBeLoaded = actualValue;

                return actualValue;
            }
            else
            {
                return baseValue;
            }
        }

        private void StarRating_Loaded(object sender, RoutedEventArgs e)
        {
            AddStars();
            ResetStars();
            UpdateStarFillingInUI(_valueStoredWaintingForControlToBeLoaded);
            // SetCurrentValue is used rather than Value's setter, so an existing binding on Value
            // is not replaced.
            SetCurrentValue(ValueProperty, _valueStoredWaintingForControlToBeLoaded);
        }

        private void AddStars()
        {
            // Loaded can fire again when the control is re-added to a tree; an existing set of
            // stars is reused rather than doubled.
            if (_starsPanel.Children.Count > 0)
                return;

            for (var i = 0; i < _numberOfStars; i++)
            {
                var star = new Star
                {
                    Name = string.Format("Star{0:00}", i),
                    IndexInStarRating = i
                };
                star.MouseEnter += NewStar_MouseEnter;
                star.MouseLeave += NewStar_MouseLeave;
                star.Checked += NewStar_Checked;
                _starsPanel.Children.Add(star);
            }
        }

        private void NewStar_Checked(object sender, RoutedEventArgs e)
        {
            if (!(sender is Star starClicked)) return;

            // Index 2, the third star, gives a Value of 3.
            SetCurrentValue(ValueProperty, starClicked.IndexInStarRating + 1d);
        }

        private void UpdateStarFillingInUI(double value)
        {
            if (_starsPanel == null || value > _numberOfStars)
                return;

            // i is the index of the last whole star. For 2.5 it is 1, so stars 0 and 1 are filled
            // and stars 2 to 4 are emptied; for values under 1 it is -1, so no star is filled.
            var i = (int)Math.Floor(value) - 1;
            for (var j = 0; j <= i; j++)
            {
                (_starsPanel.Children[j] as Star).IsUpperStarChecked = true;
            }

            for (var j = _starsPanel.Children.Count - 1; j > i; j--)
            {
                (_starsPanel.Children[j] as Star).IsUpperStarChecked = false;
            }

            // With a fraction, the star after the last whole one takes the remainder: for 2.5,
            // star 2 is partial with 0.5. A Value of exactly 5 has no fraction, so the index stays
            // within the five stars.
            if (value % 1 > 0)
            {
                var lastStarProportion = i + 1;
                (_starsPanel.Children[lastStarProportion] as Star).IsPartiallyFilled = true;
                (_starsPanel.Children[lastStarProportion] as Star).ProportionToFill = value - (i + 1);
            }
        }

        private void StarMouseOverChanged(Star star, bool isMouseOver)
        {
            // fill/empty all stars up to the one below the mouse
            for (var i = 0; i <= star.IndexInStarRating; i++)
            {
                (_starsPanel.Children[i] as Star).IsUpperStarOver = isMouseOver;
            }
        }

        private void NewStar_MouseEnter(object sender, MouseEventArgs e)
        {
            if (!(sender is Star star)) return;
            StarMouseOverChanged(star, true);
        }

        /// <summary>
        /// Clears the same range the matching MouseEnter set, stars 0 through this star's index.
        /// </summary>
        private void NewStar_MouseLeave(object sender, MouseEventArgs e)
        {
            if (!(sender is Star star)) return;
            StarMouseOverChanged(star, false);
        }

        /// <summary>
        /// Called before each redraw so that flags from an earlier value, such as a partial fill,
        /// do not linger.
        /// </summary>
        private void ResetStars()
        {
            if (_starsPanel == null)
                return;

            for (var i = 0; i < _numberOfStars; i++)
            {
                (_starsPanel.Children[i] as Star).ResetStar();
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The template part must be named StarsPanel and be a StackPanel; otherwise
            // _starsPanel stays null.
            _starsPanel = GetTemplateChild("StarsPanel") as StackPanel;
            if (_starsPanel != null)
            {
                _starsPanel.IsEnabled = !_isRatingAverageVisualization;
            }
        }
    }
}
