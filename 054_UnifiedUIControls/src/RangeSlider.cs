/*
 * Implements a two-handled range selector built from two templated Slider parts and a draggable
 * Thumb that fills the span between them. Changes to LowerValue or UpperValue go through
 * PropertyChanged, which moves the opposite slider so the span stays between MinRange and
 * MaxRange; slider ValueChanged, size and visibility events go through RefreshValues, which clamps
 * the sliders and repositions the Thumb through its Margin. Dragging the Thumb, the repeat buttons
 * and the mouse wheel each shift both sliders by the same step. OnApplyTemplate finds the parts
 * and sets styles and grid placement by Orientation. The draggingRangeThumb and refreshIsLocked
 * flags suppress the corrective logic while a move is in progress.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Automation.Peers;
using UnifiedUI.Utils.Helpers;

namespace UnifiedUI.Controls
{
    /// <summary>
    /// Most methods return early while the template parts are null, so the control does nothing
    /// until OnApplyTemplate has found them.
    /// </summary>
    public class RangeSlider : UserControl
    {
        #region declaration

        /// <summary>
        /// The template must use these three names, because GetTemplateChild looks the parts up by
        /// them in OnApplyTemplate.
        /// </summary>
        private const string UpperSliderName = "UpperSlider";
        private const string LowerSliderName = "LowerSlider";
        private const string ProgressBorderName = "ProgressBorder";

        /// <summary>
        /// The slider parts are fetched again on every OnApplyTemplate call and stay null until a
        /// template supplies them.
        /// </summary>
        Slider LowerSlider;
        Slider UpperSlider;

        /// <summary>
        /// The Thumb is fetched and hooked only once, while it is still null. Its Margin is set so
        /// that it covers the distance between the two values.
        /// </summary>
        Thumb ProgressBorder;
        /// <summary>
        /// draggingRangeThumb is true between DragStarted and DragCompleted. refreshIsLocked is
        /// true only during a repeat-button click, so PropertyChanged does not correct
        /// half-finished two-slider moves.
        /// </summary>
        bool draggingRangeThumb, refreshIsLocked;

        /// <summary>
        /// Divisor for mouse-wheel Delta. The int/uint division is integer division, so 120 gives
        /// 1, 240 gives 2, -120 gives -1, and 60 gives 0.
        /// </summary>
        uint defaultDelta = 120;
        /// <summary>
        /// Fixed label sizes that UpdateValuesCanvas uses to centre labels on their value and to
        /// space them apart. labelWidth also sets each label's width.
        /// </summary>
        double labelHeight = 20;
        double labelWidth = 30;

        /// <summary>
        /// True while either a drag or a repeat-button move is running.
        /// </summary>
        public bool IsSliding => refreshIsLocked || draggingRangeThumb;

        #endregion

        #region Dependency Properties

        /// <summary>
        /// Gets or sets TopNumberedTickVisibility
        /// </summary>
        public Visibility TopNumberedTickVisibility
        {
            get { return (Visibility)GetValue(TopNumberedTickVisibilityProperty); }
            set { SetValue(TopNumberedTickVisibilityProperty, value); }
        }

        /// <summary>
        /// TopNumberedTickVisibility the Property.
        /// </summary>
        public static readonly DependencyProperty TopNumberedTickVisibilityProperty =
            DependencyProperty.Register("TopNumberedTickVisibility", typeof(Visibility), typeof(RangeSlider),
                new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Gets or sets TickBarNumberingOffsetReverted
        /// </summary>
        public bool TickBarNumberingOffsetReverted
        {
            // OnApplyTemplate overwrites this value, setting true for vertical and false for
            // horizontal. It picks which margin side gets the lower offset and the sign of drag
            // steps.
            get { return (bool)GetValue(TickBarNumberingOffsetRevertedProperty); }
            set { SetValue(TickBarNumberingOffsetRevertedProperty, value); }
        }

        /// <summary>
        /// TickBarNumberingOffsetReverted the Property.
        /// </summary>
        public static readonly DependencyProperty TickBarNumberingOffsetRevertedProperty =
            DependencyProperty.Register("TickBarNumberingOffsetReverted", typeof(bool), typeof(RangeSlider),
                new PropertyMetadata(true));

        /// <summary>
        /// Gets or sets RangeTickBarFrequency
        /// </summary>
        public double RangeTickBarFrequency
        {
            // Value spacing between the numbered labels in UpdateValuesCanvas, not the pixel
            // spacing.
            get { return (double)GetValue(RangeTickBarFrequencyProperty); }
            set { SetValue(RangeTickBarFrequencyProperty, value); }
        }

        /// <summary>
        /// RangeTickBarFrequency the Property.
        /// </summary>
        public static readonly DependencyProperty RangeTickBarFrequencyProperty =
            DependencyProperty.Register("RangeTickBarFrequency", typeof(double), typeof(RangeSlider),
                new PropertyMetadata(1d));

        /// <summary>
        /// Gets or sets StringFormat
        /// </summary>
        public string StringFormat
        {
            // Passed to double.ToString for each tick label. The default "N0" shows 1500 as
            // "1,500" under an en-US culture.
            get { return (string)GetValue(StringFormatProperty); }
            set { SetValue(StringFormatProperty, value); }
        }

        /// <summary>
        /// StringFormat the Property.
        /// </summary>
        public static readonly DependencyProperty StringFormatProperty =
            DependencyProperty.Register("StringFormat", typeof(string), typeof(RangeSlider),
                new PropertyMetadata("N0", OnStringFormatChanged));

        /// <summary>
        /// Gets or sets MinRange
        /// </summary>
        public double MinRange
        {
            // Smallest allowed span between the values (default 10). SliderIsValid requires it to
            // be non-negative and no larger than Maximum - Minimum.
            get { return (double)GetValue(MinRangeProperty); }
            set { SetValue(MinRangeProperty, value); }
        }

        /// <summary>
        /// MinRange the Property.
        /// </summary>
        public static readonly DependencyProperty MinRangeProperty =
            DependencyProperty.Register("MinRange", typeof(double), typeof(RangeSlider),
                new UIPropertyMetadata(10D, PropertyChanged));

        /// <summary>
        /// Gets or sets MaxRange
        /// </summary>
        public double MaxRange
        {
            // Largest allowed span (default 50). RefreshValues and PropertyChanged pull the other
            // end in when the span exceeds it.
            get { return (double)GetValue(MaxRangeProperty); }
            set { SetValue(MaxRangeProperty, value); }
        }

        /// <summary>
        /// MaxRange the Property.
        /// </summary>
        public static readonly DependencyProperty MaxRangeProperty =
            DependencyProperty.Register("MaxRange", typeof(double), typeof(RangeSlider),
                new UIPropertyMetadata(50D, PropertyChanged));

        /// <summary>
        /// Gets or sets Minimum
        /// </summary>
        public double Minimum
        {
            // Together with Maximum, this maps values to pixels: pixel = size * (value - Minimum)
            // / (Maximum - Minimum).
            get { return (double)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        /// <summary>
        /// Minimum the Property.
        /// </summary>
        public static readonly DependencyProperty MinimumProperty =
            DependencyProperty.Register("Minimum", typeof(double), typeof(RangeSlider),
                new UIPropertyMetadata(0D, PropertyChanged));

        /// <summary>
        /// Gets or sets Maximum
        /// </summary>
        public double Maximum
        {
            get { return (double)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        /// <summary>
        /// Maximum the Property.
        /// </summary>
        public static readonly DependencyProperty MaximumProperty =
            DependencyProperty.Register("Maximum", typeof(double), typeof(RangeSlider),
                new UIPropertyMetadata(100d, PropertyChanged));

        /// <summary>
        /// Gets or sets LowerValue
        /// </summary>
        public double LowerValue
        {
            // The value is clamped only from below, on both read and write. With Minimum 0,
            // writing -5 stores 0, and a stored -5 reads as 0.
            get { double val = (double)GetValue(LowerValueProperty); return val <= Minimum ? Minimum : val; }
            set { SetValue(LowerValueProperty, value <= Minimum ? Minimum : value); }
        }

        /// <summary>
        /// LowerValue the Property.
        /// </summary>
        public static readonly DependencyProperty LowerValueProperty =
            DependencyProperty.Register("LowerValue", typeof(double), typeof(RangeSlider),
                new UIPropertyMetadata(0d, PropertyChanged));

        /// <summary>
        /// Gets or sets UpperValue
        /// </summary>
        public double UpperValue
        {
            // The value is clamped only from above. With Maximum 100, writing 120 stores 100.
            get { double val = (double)GetValue(UpperValueProperty); return val >= Maximum ? Maximum : val; }
            set { SetValue(UpperValueProperty, value >= Maximum ? Maximum : value); }
        }

        /// <summary>
        /// UpperValue the Property.
        /// </summary>
        public static readonly DependencyProperty UpperValueProperty =
            DependencyProperty.Register("UpperValue", typeof(double), typeof(RangeSlider),
                new UIPropertyMetadata(10d, PropertyChanged));


        /// <summary>
        /// Gets or sets Orientation
        /// </summary>
        public Orientation Orientation
        {
            // Defaults to vertical. A change reruns OnApplyTemplate through OnOrientationChanged,
            // which swaps styles and grid placement.
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        /// <summary>
        /// Orientation the Property.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.Register("Orientation", typeof(Orientation), typeof(RangeSlider),
                new PropertyMetadata(Orientation.Vertical, OnOrientationChanged));


        /// <summary>
        /// Gets or sets IsSnapToTickEnabled
        /// </summary>
        public bool IsSnapToTickEnabled
        {
            // Used only by the Thumb drag, where it rounds each value step to a whole number,
            // independent of RangeTickBarFrequency.
            get { return (bool)GetValue(IsSnapToTickEnabledProperty); }
            set { SetValue(IsSnapToTickEnabledProperty, value); }
        }

        /// <summary>
        /// IsSnapToTickEnabled the Property.
        /// </summary>
        public static readonly DependencyProperty IsSnapToTickEnabledProperty =
            DependencyProperty.Register("IsSnapToTickEnabled", typeof(bool), typeof(RangeSlider),
                new PropertyMetadata(false));

        /// <summary>
        /// Gets or sets IsLargeMode
        /// </summary>
        public bool IsLargeMode
        {
            // Switches the track thickness between the "MediumIndicatorSize" and
            // "SmallIndicatorSize" resources.
            get { return (bool)GetValue(IsLargeModeProperty); }
            set { SetValue(IsLargeModeProperty, value); }
        }

        /// <summary>
        /// IsLargeMode the Property.
        /// </summary>
        public static readonly DependencyProperty IsLargeModeProperty =
            DependencyProperty.Register("IsLargeMode", typeof(bool), typeof(RangeSlider),
                new PropertyMetadata(false, OnIsLargeModeChanged));




        /// <summary>
        /// Gets or sets IsHighlighted
        /// </summary>
        public bool IsHighlighted
        {
            get { return (bool)GetValue(IsHighlightedProperty); }
            set { SetValue(IsHighlightedProperty, value); }
        }

        /// <summary>
        /// IsHighlighted the Property.
        /// </summary>
        public static readonly DependencyProperty IsHighlightedProperty =
            DependencyProperty.Register("IsHighlighted", typeof(bool), typeof(RangeSlider),
                new PropertyMetadata(false));
        #endregion

        /// <summary>
        /// Wiring happens in Loaded, after the template has normally been applied, so the slider
        /// handlers can find their parts.
        /// </summary>
        public RangeSlider()
        {
            Loaded += RangeSlider_Loaded;
            // Asks WPF to create the UI automation peer for this element.
            UIElementAutomationPeer.CreatePeerForElement(this);
        }

        void RangeSlider_Loaded(object sender, RoutedEventArgs e)
        {
            // This first RefreshValues runs before the ValueChanged handlers exist, so its own
            // slider writes do not re-enter it.
            RefreshValues();
            // The handlers attach only if the template parts were found by now. Otherwise the
            // sliders never report changes here.
            if (UpperSlider != null && LowerSlider != null)
            {
                UpperSlider.ValueChanged += Slider_ValueChanged;
                LowerSlider.ValueChanged += Slider_ValueChanged;
                // Starts the span at exactly MinRange above the lower slider, whatever UpperValue
                // held. The resulting ValueChanged runs RefreshValues again.
                UpperSlider.Value = LowerSlider.Value + MinRange;
            }
            SizeChanged += RangeSlider_SizeChanged;
            IsVisibleChanged += RangeSlider_IsVisibleChanged;
            // Runs the orientation setup again now that the control is loaded and its children can
            // be found.
            OnApplyTemplate();
        }

        /// <summary>
        /// Each move of either slider re-clamps and redraws the range Thumb.
        /// </summary>
        void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            RefreshValues();
        }


        /// <summary>
        /// Central refresh: corrects an oversized span, clamps the sliders, then redraws the Thumb.
        /// Slider values must settle before SetProgressBorder reads them.
        /// </summary>
        void RefreshValues()
        {
            // Skips only when both flags are set. A drag alone or a click alone still refreshes.
            if (refreshIsLocked && draggingRangeThumb) return;
            // Runs only once the control is laid out and shown, and only when one end is pinned at
            // its limit. With Minimum 0, Maximum 100 and MaxRange 50, Lower 30 and Upper 100
            // become Lower 50. An oversized span with neither end pinned is left alone here.
            if (ActualWidth > 0 && Visibility == Visibility.Visible && UpperValue - LowerValue > MaxRange) //Anomaly
            {
                if (UpperValue >= Maximum) LowerValue = UpperValue - MaxRange;
                else if (LowerValue <= Minimum) UpperValue = LowerValue + MaxRange;
            }
            RefreshSliderValues();
            SetProgressBorder();
        }

        void RangeSlider_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            RefreshValues();
        }

        void RangeSlider_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            RefreshValues();
        }

        /// <summary>
        /// Keeps the slider parts inside the limits the span allows.
        /// </summary>
        void RefreshSliderValues()
        {
            if (UpperSlider == null || LowerSlider == null) return;
            // For impossible limits such as Minimum 0, Maximum 5 and MinRange 10, both sliders
            // fall back to Minimum and Minimum + MinRange.
            if (!SliderIsValid())
            {
                LowerSlider.Value = Minimum;
                UpperSlider.Value = Minimum + MinRange;
                return;
            }

            // Upper can't sit below the lowest spot that leaves room for MinRange, and lower can't
            // sit above the highest. With 0..100 and MinRange 10, upper is at least 10 and lower
            // is at most 90.
            if (UpperSlider.Value < Minimum + MinRange) UpperSlider.Value = Minimum + MinRange;
            if (LowerSlider.Value > Maximum - MinRange) LowerSlider.Value = Maximum - MinRange;
        }

        /// <summary>
        /// Turns both values into pixel offsets from the track start and sets them as the Thumb's
        /// margins, so the Thumb covers the selected span.
        /// </summary>
        void SetProgressBorder()
        {
            if (!SliderIsValid()) return; //Please check ranges if error is returned

            // Vertical mode works on ActualHeight and top/bottom margins; the other branch mirrors
            // it on ActualWidth and left/right margins.
            if (Orientation == Orientation.Vertical)
            {
                // Example with height 200, range 0..100, Lower 20 and Upper 60: lowerPosition is
                // 40, nudged to 41 because it is within 50 px of the start. upperPosition is 120,
                // which becomes a distance of 80 from the far end. The margins are 41 and 80.
                double lowerPosition = Math.Min(ActualHeight * (LowerValue - Minimum) / (Maximum - Minimum), ActualHeight);
                // The 50 px threshold is fixed in pixels and does not scale with the control size.
                if (lowerPosition <= 50) { lowerPosition++; } //  Pixel not shown anomaly fix
                else if (lowerPosition >= ActualHeight - 50) { lowerPosition--; } //  Pixel not shown anomaly fix
                double upperPosition = Math.Min(ActualHeight * (UpperValue - Minimum) / (Maximum - Minimum), ActualHeight);
                if (upperPosition >= ActualHeight - 50) { upperPosition--; }
                // Converts the upper offset into a distance from the far edge, so both numbers can
                // be used directly as opposing margins.
                upperPosition = ActualHeight - upperPosition;
                // double.Equals treats NaN as equal to NaN, unlike ==. A NaN offset leaves the
                // current margin unchanged.
                if (double.NaN.Equals(lowerPosition)) return;
                if (double.NaN.Equals(upperPosition)) return;
                // Applies the margins only when they fit inside the control. A zero-size control
                // is always allowed through.
                if (ProgressBorder != null && (lowerPosition + upperPosition <= this.ActualHeight || this.ActualHeight == 0))
                {
                    // With the reversed setting, the lower offset goes on the top margin;
                    // otherwise it goes on the bottom.
                    if (TickBarNumberingOffsetReverted)
                        ProgressBorder.Margin = new Thickness(0, lowerPosition, 0, upperPosition);
                    else
                        ProgressBorder.Margin = new Thickness(0, upperPosition, 0, lowerPosition);
                    // Forces an immediate layout pass so the new margins take effect before the
                    // next drag delta is handled.
                    UpdateLayout();
                }
            }
            else
            {
                // Same pixel mapping along ActualWidth. With width 300, range 0..100, Lower 50 and
                // Upper 80, the left offset is 150 and the right distance is 60.
                double lowerPosition = Math.Min(ActualWidth * (LowerValue - Minimum) / (Maximum - Minimum), ActualWidth);
                if (lowerPosition <= 50) { lowerPosition++; } //  Pixel not shown anomaly fix
                else if (lowerPosition >= ActualWidth - 50) { lowerPosition--; } //  Pixel not shown anomaly fix
                double upperPosition = Math.Min(ActualWidth * (UpperValue - Minimum) / (Maximum - Minimum), ActualWidth);
                if (upperPosition >= ActualWidth - 50) { upperPosition--; }
                upperPosition = ActualWidth - upperPosition;
                if (double.NaN.Equals(lowerPosition)) return;
                if (double.NaN.Equals(upperPosition)) return;
                if (ProgressBorder != null &&(lowerPosition + upperPosition <= this.ActualWidth || this.ActualWidth == 0))
                {
                    // Without the reversed setting, the lower offset is the left margin, so values
                    // grow to the right.
                    if (TickBarNumberingOffsetReverted)
                        ProgressBorder.Margin = new Thickness(upperPosition, 0, lowerPosition, 0);
                    else
                        ProgressBorder.Margin = new Thickness(lowerPosition, 0, upperPosition, 0);
                    UpdateLayout();
                }
            }
        }
        
        /// <summary>
        /// Shared change callback for Minimum, Maximum, MinRange, MaxRange, LowerValue and
        /// UpperValue. Only the two value properties move a slider; the rest only redraw. Nothing
        /// happens during a drag, a locked click, or with invalid limits.
        /// </summary>
        static void PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RangeSlider rangeSlider = d as RangeSlider;
            if (rangeSlider != null && rangeSlider.UpperSlider != null && rangeSlider.LowerSlider != null
                && rangeSlider.SliderIsValid() && !rangeSlider.draggingRangeThumb && !rangeSlider.refreshIsLocked)
            {
                // Acts only when the new upper value leaves room for MinRange above Minimum.
                if (e.Property == UpperValueProperty && rangeSlider.UpperValue - rangeSlider.MinRange >= rangeSlider.Minimum)
                {
                    // The lower slider is pushed down when the span is below MinRange, or when
                    // upper shrank while the span sat at MinRange. Example with MinRange 10: upper
                    // 25 and lower 20 give span 5, so lower becomes 15.
                    if (rangeSlider.UpperSlider.Value - rangeSlider.LowerSlider.Value < rangeSlider.MinRange
                    || (double)e.NewValue - (double)e.OldValue < 0 && rangeSlider.UpperSlider.Value - rangeSlider.LowerSlider.Value <= rangeSlider.MinRange)
                        rangeSlider.LowerSlider.Value = rangeSlider.UpperValue - rangeSlider.MinRange;
                    else if (rangeSlider.UpperSlider.Value - rangeSlider.LowerSlider.Value > rangeSlider.MaxRange
                        || (double)e.NewValue - (double)e.OldValue > 0 && rangeSlider.UpperSlider.Value - rangeSlider.LowerSlider.Value >= rangeSlider.MaxRange)
                        rangeSlider.LowerSlider.Value = rangeSlider.UpperValue - rangeSlider.MaxRange;
                }
                else if (e.Property == LowerValueProperty && rangeSlider.LowerValue + rangeSlider.MinRange <= rangeSlider.Maximum)
                {
                    // Mirror of the upper case. When lower rises into the MinRange gap, upper is
                    // pushed up; when lower falls past MaxRange, upper is pulled down. Example
                    // with MaxRange 50: lower 10 and upper 70 give span 60, so upper becomes 60.
                    if (rangeSlider.UpperSlider.Value - rangeSlider.LowerSlider.Value < rangeSlider.MinRange
                    || (double)e.NewValue - (double)e.OldValue > 0 && rangeSlider.UpperSlider.Value - rangeSlider.LowerSlider.Value <= rangeSlider.MinRange)
                        rangeSlider.UpperSlider.Value = rangeSlider.LowerValue + rangeSlider.MinRange;
                    else if (rangeSlider.UpperSlider.Value - rangeSlider.LowerSlider.Value > rangeSlider.MaxRange
                    || (double)e.NewValue - (double)e.OldValue < 0 && rangeSlider.UpperSlider.Value - rangeSlider.LowerSlider.Value >= rangeSlider.MaxRange)
                        rangeSlider.UpperSlider.Value = rangeSlider.LowerValue + rangeSlider.MaxRange;
                }
                // Redraws even for limit-only changes such as a new Maximum.
                rangeSlider.SetProgressBorder();
            }
        }
        /// <summary>
        /// Limits are usable only when Maximum &gt; Minimum and 0 &lt;= MinRange &lt;= Maximum -
        /// Minimum. With 0..100, MinRange 100 is valid and 101 is not.
        /// </summary>
        bool SliderIsValid()
        {
            return !(Maximum <= Minimum) && !(MinRange < 0) && !(Maximum - Minimum < MinRange);
        }


        /// <summary>
        /// Setting the flag makes PropertyChanged skip its span corrections while the whole range
        /// is moved.
        /// </summary>
        void progressBorder_DragStarted(object sender, DragStartedEventArgs e)
        {
            draggingRangeThumb = true;
        }

        /// <summary>
        /// Moves both sliders by the same value step, converted from the drag's pixel change, so
        /// the span stays constant.
        /// </summary>
        void progressBorder_DragDelta(object sender, DragDeltaEventArgs e)
        {
            if (UpperSlider == null || LowerSlider == null) return;
            // With the reversed vertical setting, dragging down increases values; without it,
            // dragging up increases them.
            if (Orientation == Orientation.Vertical)
            {
                // Moves only if the slider leading the move has not reached its limit. This stops
                // a pinned range from creeping.
                if (TickBarNumberingOffsetReverted && ((e.VerticalChange > 0 && UpperSlider.Value < Maximum) || (e.VerticalChange < 0 && LowerSlider.Value > Minimum))
                    || !TickBarNumberingOffsetReverted && ((e.VerticalChange < 0 && UpperSlider.Value < Maximum) || (e.VerticalChange > 0 && LowerSlider.Value > Minimum)))
                {
                    // The span is saved before the move so it can be restored when one end hits a
                    // limit.
                    double val = UpperValue - LowerValue;
                    // Pixel-to-value scale. Height 200 over range 100 makes a 10 px drag a step of
                    // 5.
                    double step = TickBarNumberingOffsetReverted ? e.VerticalChange * (Maximum - Minimum) / ActualHeight : -e.VerticalChange * (Maximum - Minimum) / ActualHeight;
                    // Rounding makes steps under 0.5 vanish, so a slow drag of 0.4 units per event
                    // does not move the range.
                    if (IsSnapToTickEnabled) step = Math.Round(step);
                    UpperSlider.Value += step;
                    LowerSlider.Value += step;
                    if (TickBarNumberingOffsetReverted)
                    {
                        // When the leading end reaches its limit, the trailing end is reset to
                        // restore the saved span. With Maximum 100 and span 30, lower becomes 70.
                        if (e.VerticalChange > 0 && UpperValue >= Maximum) LowerSlider.Value = Maximum - val; //Anomalies to prevent double-adjusts
                        else if (e.VerticalChange < 0 && LowerValue <= Minimum) UpperSlider.Value = Minimum + val;
                    }
                    else
                    {
                        if (e.VerticalChange > 0 && LowerValue <= Minimum) UpperSlider.Value = Minimum + val;
                        else if (e.VerticalChange < 0 && UpperValue >= Maximum) LowerSlider.Value = Maximum - val;
                    }
                    SetProgressBorder();
                }
            }
            else
            {
                // In horizontal mode the unreversed setting makes a rightward drag increase
                // values.
                if (!TickBarNumberingOffsetReverted && ((e.HorizontalChange > 0 && UpperSlider.Value < Maximum) || (e.HorizontalChange < 0 && LowerSlider.Value > Minimum))
                    || TickBarNumberingOffsetReverted && ((e.HorizontalChange < 0 && UpperSlider.Value < Maximum) || (e.HorizontalChange > 0 && LowerSlider.Value > Minimum)))
                {
                    double val = UpperValue - LowerValue;
                    // Same scaling on width. 300 px over range 100 turns a 6 px drag into 2.
                    double step = TickBarNumberingOffsetReverted ? -e.HorizontalChange * (Maximum - Minimum) / ActualWidth : e.HorizontalChange * (Maximum - Minimum) / ActualWidth;
                    if (step > 1) System.Console.WriteLine("Step: " + step);
                    if (IsSnapToTickEnabled) step = Math.Round(step);
                    UpperSlider.Value += step;
                    LowerSlider.Value += step;
                    if (!TickBarNumberingOffsetReverted)
                    {
                        // Same span restore as the vertical branch. With Minimum 0 and span 30,
                        // hitting the start sets upper to 30.
                        if (e.HorizontalChange > 0 && UpperValue >= Maximum) LowerSlider.Value = Maximum - val; //Anomalies to prevent double-adjusts
                        else if (e.HorizontalChange < 0 && LowerValue <= Minimum) UpperSlider.Value = Minimum + val;
                    }
                    else
                    {
                        if (e.HorizontalChange > 0 && LowerValue <= Minimum) UpperSlider.Value = Minimum + val;
                        else if (e.HorizontalChange < 0 && UpperValue >= Maximum) LowerSlider.Value = Maximum - val;
                    }
                    SetProgressBorder();
                }
            }
        }

        /// <summary>
        /// Re-enables PropertyChanged corrections. No refresh is run here.
        /// </summary>
        void progressBorder_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            draggingRangeThumb = false;
        }

        /// <summary>
        /// Shifts the range up by step, clipping at Maximum while keeping the span. Upper 90, lower
        /// 60 and step 30 give upper 100 and lower 70, because only the 10 actually covered is
        /// added.
        /// </summary>
        void IncreaseRangeValue(double step)
        {
            if (UpperSlider == null || LowerSlider == null) return;
            // The upper slider is written first, so the lower one moves by the distance the upper
            // end really travelled.
            if (UpperSlider.Value + step >= Maximum)
            {
                var oldVal = UpperSlider.Value;
                UpperSlider.Value = Maximum;
                var uR = Maximum - oldVal; //Update range
                LowerSlider.Value += uR;
            }
            else
            {
                UpperSlider.Value += step;
                LowerSlider.Value += step;
            }
        }

        /// <summary>
        /// Mirror of IncreaseRangeValue at Minimum. Lower 20, upper 50 and step 30 give lower 0 and
        /// upper 30, because the shift is limited to -20.
        /// </summary>
        void DecreaseRangeValue(double step)
        {
            if (UpperSlider == null || LowerSlider == null) return;
            if (LowerSlider.Value - step <= Minimum)
            {
                var oldVal = LowerSlider.Value;
                LowerSlider.Value = Minimum;
                var uR = Minimum - oldVal; //Update range
                UpperSlider.Value += uR;
            }
            else
            {
                LowerSlider.Value -= step;
                UpperSlider.Value -= step;
            }
        }

        /// <summary>
        /// Each click shifts the range by its own current span, paging it. Span 30 at 0..30 moves
        /// to 30..60.
        /// </summary>
        void RepeatButton_Click(object sender, RoutedEventArgs e)
        {
            if (sender is RepeatButton && UpperSlider != null && LowerSlider != null)
            {
                // Locks PropertyChanged out while the two sliders are moved one after the other,
                // then refreshes once after unlocking.
                refreshIsLocked = true;
                double step = UpperSlider.Value - LowerSlider.Value;
                var rb = sender as RepeatButton;
                // Only a Tag equal to "increase" moves up. Any other Tag, including null, moves
                // down.
                if ("increase".Equals(rb.Tag)) IncreaseRangeValue(step);
                else DecreaseRangeValue(step);
                refreshIsLocked = false;
                RefreshValues();
            }
        }

        /// <summary>
        /// One standard 120-unit notch shifts the range by 1 value unit. Notches under 120 give 0
        /// and call IncreaseRangeValue with no change.
        /// </summary>
        void progressBorder_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            double step = e.Delta / defaultDelta;
            if (step >= 0) IncreaseRangeValue(step);
            else DecreaseRangeValue(-step);
        }

        /// <summary>
        /// While the Thumb holds the mouse, both sliders and the Thumb switch to the pressed brush,
        /// so the whole range looks grabbed.
        /// </summary>
        private void ProgressBorder_GotMouseCapture(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if( UpperSlider != null && LowerSlider != null && ProgressBorder != null)
            {
                UpperSlider.SetResourceReference(BackgroundProperty, "SliderThumbNailPressedBrush");
                ProgressBorder.SetResourceReference(BackgroundProperty, "SliderThumbNailPressedBrush");
                LowerSlider.SetResourceReference(BackgroundProperty, "SliderThumbNailPressedBrush");
            }
        }

        /// <summary>
        /// Losing capture and leaving the Thumb both restore "ForegroundBrush" on all three parts.
        /// </summary>
        private void ProgressBorder_LostMouseCapture(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (UpperSlider != null && LowerSlider != null && ProgressBorder != null)
            {
                UpperSlider.SetResourceReference(BackgroundProperty, "ForegroundBrush");
                ProgressBorder.SetResourceReference(BackgroundProperty, "ForegroundBrush");
                LowerSlider.SetResourceReference(BackgroundProperty, "ForegroundBrush");
            }
        }



        private void ProgressBorder_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (UpperSlider != null && LowerSlider != null && ProgressBorder != null)
            {
                UpperSlider.SetResourceReference(BackgroundProperty, "ForegroundBrush");
                ProgressBorder.SetResourceReference(BackgroundProperty, "ForegroundBrush");
                LowerSlider.SetResourceReference(BackgroundProperty, "ForegroundBrush");
            }
        }

        /// <summary>
        /// Hovering the Thumb or a repeat button highlights the whole range with the hover brush.
        /// </summary>
        private void ProgressBorder_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (UpperSlider != null && LowerSlider != null && ProgressBorder != null)
            {
                UpperSlider.SetResourceReference(BackgroundProperty, "SliderThumbNailHoverBrush");
                ProgressBorder.SetResourceReference(BackgroundProperty, "SliderThumbNailHoverBrush");
                LowerSlider.SetResourceReference(BackgroundProperty, "SliderThumbNailHoverBrush");
            }
        }

        private void RepeatButton_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (UpperSlider != null && LowerSlider != null && ProgressBorder != null)
            {
                UpperSlider.SetResourceReference(BackgroundProperty, "SliderThumbNailHoverBrush");
                ProgressBorder.SetResourceReference(BackgroundProperty, "SliderThumbNailHoverBrush");
                LowerSlider.SetResourceReference(BackgroundProperty, "SliderThumbNailHoverBrush");
            }
        }

        private void RepeatButton_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (UpperSlider != null && LowerSlider != null && ProgressBorder != null)
            {
                UpperSlider.SetResourceReference(BackgroundProperty, "ForegroundBrush");
                ProgressBorder.SetResourceReference(BackgroundProperty, "ForegroundBrush");
                LowerSlider.SetResourceReference(BackgroundProperty, "ForegroundBrush");
            }
        }



        /// <summary>
        /// The thumb handlers recolour only their own slider, unlike the Thumb and repeat-button
        /// handlers, which recolour all three parts.
        /// </summary>
        private void LowerSliderThumb_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LowerSlider?.SetResourceReference(BackgroundProperty, "SliderThumbNailHoverBrush");
        }

        private void LowerSliderThumb_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LowerSlider?.SetResourceReference(BackgroundProperty, "ForegroundBrush");
        }

        private void UpperSliderThumb_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            UpperSlider?.SetResourceReference(BackgroundProperty, "SliderThumbNailHoverBrush");
        }

        private void UpperSliderThumb_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            UpperSlider?.SetResourceReference(BackgroundProperty, "ForegroundBrush");
        }

        /// <summary>
        /// Runs the template setup twice. Task.Delay resumes on the UI context after a short yield,
        /// so the second pass runs after the dispatcher has processed pending work from the first.
        /// </summary>
        private static async void OnOrientationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RangeSlider instance = d as RangeSlider;
            if (instance != null)
            {
                instance.OnApplyTemplate();
                await Task.Delay(1);
                instance.OnApplyTemplate();
            }
        }

        /// <summary>
        /// Labels depend on the canvas size, so each resize or visibility change rebuilds them.
        /// </summary>
        private void TopTickNumberingCanvas_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            Canvas canvas = sender as Canvas;
            if (canvas != null)
                UpdateValuesCanvas(canvas);
        }

        private void TopTickNumberingCanvas_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Canvas canvas = sender as Canvas;
            if (canvas != null)
                UpdateValuesCanvas(canvas);
        }


        /// <summary>
        /// A new format rebuilds the labels on the Canvas found under the "TopTickNumberingCanvas"
        /// name.
        /// </summary>
        private static void OnStringFormatChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RangeSlider rangeSlider = d as RangeSlider;
            if (rangeSlider != null)
            {
                Canvas topTickNumberingCanvas = rangeSlider.FindChild<Canvas>("TopTickNumberingCanvas");
                if (topTickNumberingCanvas != null)
                    rangeSlider.UpdateValuesCanvas(topTickNumberingCanvas);
            }
        }

        /// <summary>
        /// Only the track thickness changes here: height in horizontal mode and width in vertical
        /// mode, matching what OnApplyTemplate sets.
        /// </summary>
        private static void OnIsLargeModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RangeSlider rangeSlider = d as RangeSlider;
            if (rangeSlider != null)
            {
                Grid container = rangeSlider.FindChild<Grid>("Container");
                if (container != null)
                {
                    var trackBorder = container.FindChild<Border>("TrackBackground");
                    if (trackBorder != null)
                    {
                        var dependencyProperty = rangeSlider.Orientation == Orientation.Horizontal ? HeightProperty : WidthProperty;
                        var resourceName = rangeSlider.IsLargeMode ? "MediumIndicatorSize" : "SmallIndicatorSize";
                        trackBorder.SetResourceReference(dependencyProperty, resourceName);
                    }
                }
            }
        }


        /// <summary>
        /// Rebuilds the numbered labels from scratch, walking from Maximum down to Minimum and
        /// skipping a label that sits within half a label size of the last one placed.
        /// </summary>
        protected void UpdateValuesCanvas(Canvas canvas)
        {
            //Clear canvas
            canvas.Children.Clear();

            //Calculate how many times the range fits in the desired range
            int passes = (int)Math.Ceiling((Maximum - Minimum) / RangeTickBarFrequency) + 1;

            //Calculate and draw each label
            double? lastPosition = null;
            // With passes 5, i runs 5, 4, 3, 2, 1, 0 and yields values 100, 100, 90, 60, 30, 0.
            // The repeated 100 lands on the same spot and is dropped by the spacing check.
            for (double i = passes; i >= 0; i--)
            {

                // The two top indices always use Maximum, so the top label shows the exact end
                // even when the range is not a multiple of the frequency.
                double val = i < passes - 1 ? Convert.ToDouble(Minimum + RangeTickBarFrequency * i) : Maximum;
                //Adjust value to min/max
                val = val >= Maximum ? Maximum : val;
                val = val <= Minimum ? Minimum : val;
                string labelContent = val.ToString(StringFormat);

                Label label = new Label() { Content = labelContent, Width = labelWidth };
                this.SetResourceReference(FontSizeProperty, "SmallFontSize");
                this.SetResourceReference(FontFamilyProperty, "BaseFontFamily");

                //Calculate label position
                if (Orientation == Orientation.Vertical)
                {
                    // Labels are placed top-down by value, shifted up by about half their height
                    // so the text centres on its tick.
                    var positionTop = (val - Minimum) * canvas.ActualHeight / (Maximum - Minimum) - labelHeight / 2.3;
                    // Spacing is compared only with the most recently placed label. With canvas
                    // height 100 over 0..100, the 90 label is 10 px from the 100 label, not more
                    // than 10, so it is skipped.
                    if (!lastPosition.HasValue || (Math.Abs(lastPosition.Value - positionTop) > (labelHeight / 2)))
                    {
                        label.HorizontalContentAlignment = HorizontalAlignment.Right;
                        label.VerticalContentAlignment = VerticalAlignment.Center;
                        Canvas.SetLeft(label, 0);
                        Canvas.SetTop(label, positionTop);
                        lastPosition = positionTop;
                        canvas.Children.Add(label);
                    }
                }
                else
                {
                    // With width 300 over 0..100, value 90 sits at 255 and value 100 at 285. The
                    // 30 px gap exceeds 15, so both labels show.
                    var positionLeft = (val - Minimum) * canvas.ActualWidth / (Maximum - Minimum) - labelWidth / 2;
                    if (!lastPosition.HasValue || (Math.Abs(lastPosition.Value - positionLeft) > (labelWidth / 2)))
                    {
                        label.HorizontalContentAlignment = HorizontalAlignment.Center;
                        label.VerticalContentAlignment = VerticalAlignment.Top;
                        Canvas.SetLeft(label, positionLeft);
                        Canvas.SetTop(label, 0);
                        lastPosition = positionLeft;
                        canvas.Children.Add(label);
                    }
                }
            }
        }

        #region ApplyTemplate
        /// <summary>
        /// Finds the parts and applies orientation-specific layout and styles. The method is called
        /// again from Loaded and OnOrientationChanged, so each step must tolerate repeats.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The null check attaches the Thumb handlers only on the first successful lookup, so
            // repeat calls do not add them again.
            if (ProgressBorder == null)
            {
                ProgressBorder = GetTemplateChild(ProgressBorderName) as Thumb;
                if (ProgressBorder != null)
                {
                    ProgressBorder.DragCompleted += progressBorder_DragCompleted;
                    ProgressBorder.DragDelta += progressBorder_DragDelta;
                    ProgressBorder.DragStarted += progressBorder_DragStarted;
                    ProgressBorder.GotMouseCapture += ProgressBorder_GotMouseCapture;
                    ProgressBorder.LostMouseCapture += ProgressBorder_LostMouseCapture;
                    ProgressBorder.MouseEnter += ProgressBorder_MouseEnter;
                    ProgressBorder.MouseLeave += ProgressBorder_MouseLeave;
                    ProgressBorder.MouseWheel += progressBorder_MouseWheel;
                }
            }

            UpperSlider = GetTemplateChild(UpperSliderName) as Slider;
            LowerSlider = GetTemplateChild(LowerSliderName) as Slider;

            Grid container = this.FindChild<Grid>("Container");
            if (container != null)
            {
                Border trackBorder = container.FindChild<Border>("TrackBackground");
                if (trackBorder != null)
                {
                    switch (Orientation)
                    {
                        case Orientation.Horizontal:
                            // In WPF, a NaN Width or Height means automatic size, which clears any
                            // size fixed by an earlier orientation.
                            container.Height = double.NaN;
                            container.Width = double.NaN;
                            trackBorder.SetResourceReference(HeightProperty,
                                IsLargeMode ? "MediumIndicatorSize" : "SmallIndicatorSize");
                            trackBorder.Width = double.NaN;
                            // Horizontal mode lays the track across three columns of row 0;
                            // vertical mode lays it down three rows of column 2.
                            Grid.SetColumn(trackBorder, 0);
                            Grid.SetColumnSpan(trackBorder, 3);
                            Grid.SetRow(trackBorder, 0);
                            Grid.SetRowSpan(trackBorder, 1);

                            // Horizontal values grow left to right, so the reversed flag is
                            // cleared. This also affects drag direction and margin sides.
                            TickBarNumberingOffsetReverted = false;
                            ProgressBorder?.SetResourceReference(StyleProperty, "HorizontalProgressBorderStyle");
                            if (UpperSlider != null && LowerSlider != null)
                            {
                                // Only the upper slider gets the tick-bearing style, so tick marks
                                // are drawn once.
                                UpperSlider.SetResourceReference(StyleProperty, "HorizontalSliderStyleWithTicks");
                                LowerSlider.SetResourceReference(StyleProperty, "HorizontalSliderStyle");
                            }

                            break;
                        case Orientation.Vertical:
                        default:
                            container.Height = double.NaN;
                            container.Width = double.NaN;
                            trackBorder.Height = double.NaN;
                            trackBorder.SetResourceReference(WidthProperty,
                                IsLargeMode ? "MediumIndicatorSize" : "SmallIndicatorSize");
                            Grid.SetColumn(trackBorder, 2);
                            Grid.SetColumnSpan(trackBorder, 1);
                            Grid.SetRow(trackBorder, 0);
                            Grid.SetRowSpan(trackBorder, 3);
                            // Vertical mode sets the reversed flag, which decides the margin order
                            // in SetProgressBorder and the drag direction in DragDelta.
                            TickBarNumberingOffsetReverted = true;
                            ProgressBorder?.SetResourceReference(StyleProperty, "VerticalProgressBorderStyle");
                            if (UpperSlider != null && LowerSlider != null)
                            {
                                UpperSlider.SetResourceReference(StyleProperty, "VerticalSliderStyleWithTicks");
                                LowerSlider.SetResourceReference(StyleProperty, "VerticalSliderStyle");
                            }

                            break;
                    }

                    //Bind Thumb MouseEnter/MouseLeave events for lower/upper
                    var upperThumb = this.FindChild<System.Windows.Controls.Primitives.Thumb>("UpperThumb");
                    if (upperThumb != null)
                    {
                        upperThumb.MouseEnter += UpperSliderThumb_MouseEnter;
                        upperThumb.MouseLeave += UpperSliderThumb_MouseLeave;
                    }

                    var lowerThumb = this.FindChild<System.Windows.Controls.Primitives.Thumb>("LowerThumb");
                    if (lowerThumb != null)
                    {
                        lowerThumb.MouseEnter += LowerSliderThumb_MouseEnter;
                        lowerThumb.MouseLeave += LowerSliderThumb_MouseLeave;
                    }

                    //Bind top number canvas
                    var topNumberCanvas = this.FindChild<Canvas>("TopTickNumberingCanvas");
                    if (topNumberCanvas != null)
                    {
                        // Draws the labels right away, then rebuilds them whenever the canvas is
                        // resized or shown.
                        UpdateValuesCanvas(topNumberCanvas);
                        topNumberCanvas.IsVisibleChanged += TopTickNumberingCanvas_IsVisibleChanged;
                        topNumberCanvas.SizeChanged += TopTickNumberingCanvas_SizeChanged;
                    }

                    var increaseRepeatButton = this.FindChild<RepeatButton>("IncreaseRepeatButton");
                    if (increaseRepeatButton != null)
                    {
                        // Removing before adding keeps exactly one Click subscription across
                        // repeated template passes.
                        increaseRepeatButton.Click -= RepeatButton_Click;
                        increaseRepeatButton.Click += RepeatButton_Click;
                        increaseRepeatButton.MouseEnter += RepeatButton_MouseEnter;
                        increaseRepeatButton.MouseLeave += RepeatButton_MouseLeave;
                    }

                    var decreaseRepeatButton = this.FindChild<RepeatButton>("DecreaseRepeatButton");
                    if (decreaseRepeatButton != null)
                    {
                        // Both buttons share RepeatButton_Click, which picks the direction by each
                        // button's Tag.
                        decreaseRepeatButton.Click -= RepeatButton_Click;
                        decreaseRepeatButton.Click += RepeatButton_Click;
                        decreaseRepeatButton.MouseEnter += RepeatButton_MouseEnter;
                        decreaseRepeatButton.MouseLeave += RepeatButton_MouseLeave;
                    }
                }
            }
        }
        #endregion
    }
}
