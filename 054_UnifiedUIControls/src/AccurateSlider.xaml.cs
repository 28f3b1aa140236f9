using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace UnifiedUI.Controls
{
    #region Constructors
    /// <summary>
    /// Construct the <see cref="AccurateSlider"/> instance.
    /// </summary>
    public partial class AccurateSlider : UserControl
    {
        /// <summary>
        /// Initialize the <see cref="AccurateSlider"/> and get the references in the control inner template.
        /// </summary>
        public AccurateSlider()
        {
            UIElementAutomationPeer.CreatePeerForElement(this);
            // The template parts are looked up in OnApplyTemplate, so the range check and the
            // FineSlider event hookups wait until Loaded, when those parts are normally resolved.
            Loaded += AccurateSlider_Loaded;
        }
    }
    #endregion
    #region Fields
    public partial class AccurateSlider
    {
        public static readonly DependencyProperty ValueChangedProperty =
            DependencyProperty.RegisterAttached(nameof(ValueChanged), typeof(RoutedPropertyChangedEventHandler<double>), typeof(AccurateSlider));
        public static readonly DependencyProperty FineSliderValueTextChangedProperty =
            DependencyProperty.RegisterAttached(nameof(FineSliderValueTextChanged), typeof(RoutedPropertyChangedEventHandler<string>), typeof(AccurateSlider));
        /// <summary>
        /// The default "N0" format shows no decimals. For example, 1234.5 displays as "1,235" under
        /// an en-US culture.
        /// </summary>
        public static readonly DependencyProperty StringFormatProperty = DependencyProperty.Register(nameof(StringFormat), typeof(string), typeof(AccurateSlider), new PropertyMetadata("N0"));

        /// <summary>
        /// Value binds two-way by default. Every change goes through LocalPropertyChanged, which
        /// moves the fine window to contain the new value.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(nameof(Value), typeof(double), typeof(AccurateSlider), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, LocalPropertyChanged));
        public static readonly DependencyProperty IsTextOverwrittenProperty =
            DependencyProperty.Register(nameof(IsTextOverwritten), typeof(bool), typeof(AccurateSlider), new PropertyMetadata(false));

        public static readonly DependencyProperty InnerMarginProperty =
            DependencyProperty.Register(nameof(InnerMargin), typeof(GridLength), typeof(AccurateSlider), new PropertyMetadata(new GridLength(1d, GridUnitType.Star)));

        /// <summary>
        /// Changing Minimum or Maximum re-runs RefreshMinRangeAvailability, which can hide or show
        /// the range slider column.
        /// </summary>
        public static readonly DependencyProperty MinimumProperty =
            DependencyProperty.Register(nameof(Minimum), typeof(double), typeof(AccurateSlider), new UIPropertyMetadata(0.0, LocalPropertyChanged));
        public static readonly DependencyProperty MaximumProperty =
            DependencyProperty.Register(nameof(Maximum), typeof(double), typeof(AccurateSlider), new UIPropertyMetadata(100.0, LocalPropertyChanged));
        /// <summary>
        /// MinRange is the smallest window width used when the window is rebuilt to start at a
        /// value below it.
        /// </summary>
        public static readonly DependencyProperty MinRangeProperty =
            DependencyProperty.Register(nameof(MinRange), typeof(double), typeof(AccurateSlider), new UIPropertyMetadata(10.0, LocalPropertyChanged));
        public static readonly DependencyProperty MaxRangeProperty =
            DependencyProperty.Register(nameof(MaxRange), typeof(double), typeof(AccurateSlider), new UIPropertyMetadata(50.0, LocalPropertyChanged));

        public static readonly DependencyProperty IsAccurateSliderSnapToTickEnabledProperty =
            DependencyProperty.Register(nameof(IsAccurateSliderSnapToTickEnabled), typeof(bool), typeof(AccurateSlider), new PropertyMetadata(false));
        public static readonly DependencyProperty IsRangeSliderDirectionReversedProperty =
            DependencyProperty.Register(nameof(IsRangeSliderDirectionReversed), typeof(bool), typeof(AccurateSlider), new PropertyMetadata(true));
        public static readonly DependencyProperty IsFineSliderDirectionReversedProperty =
            DependencyProperty.Register(nameof(IsFineSliderDirectionReversed), typeof(bool), typeof(AccurateSlider), new PropertyMetadata(true));
        /// <summary>
        /// If Maximum - Minimum is smaller than this, the range slider column is collapsed and the
        /// fine slider covers the whole range. For example, with Minimum 0, Maximum 5 and
        /// availability 10, only the fine slider is shown.
        /// </summary>
        public static readonly DependencyProperty MinRangeAvailabilityProperty =
            DependencyProperty.Register(nameof(MinRangeAvailability), typeof(double), typeof(AccurateSlider), new UIPropertyMetadata(0.0, LocalPropertyChanged));
        public static readonly DependencyProperty RangeTickBarFrequencyProperty =
            DependencyProperty.Register(nameof(RangeTickBarFrequency), typeof(double), typeof(AccurateSlider), new PropertyMetadata(50.0));
        public static readonly DependencyProperty FineUpTickBarFrequencyProperty =
            DependencyProperty.Register(nameof(FineUpTickBarFrequency), typeof(double), typeof(AccurateSlider), new PropertyMetadata(5.0));
        public static readonly DependencyProperty FineDownTickBarFrequencyProperty =
            DependencyProperty.Register(nameof(FineDownTickBarFrequency), typeof(double), typeof(AccurateSlider), new PropertyMetadata(5.0));

        public static readonly DependencyProperty TopNumberedFineSliderTickVisibilityProperty =
            DependencyProperty.Register(nameof(TopNumberedFineSliderTickVisibility), typeof(Visibility), typeof(AccurateSlider), new PropertyMetadata(Visibility.Visible));
        public static readonly DependencyProperty BottomNumberedFineSliderTickVisibilityProperty =
            DependencyProperty.Register(nameof(BottomNumberedFineSliderTickVisibility), typeof(Visibility), typeof(AccurateSlider), new PropertyMetadata(Visibility.Visible));
        public static readonly DependencyProperty TopNumberedRangeSliderTickVisibilityProperty =
            DependencyProperty.Register(nameof(TopNumberedRangeSliderTickVisibility), typeof(Visibility), typeof(AccurateSlider), new PropertyMetadata(Visibility.Visible));
    }
    #endregion
    #region Events
    public partial class AccurateSlider
    {
        /// <summary>
        /// Triggered whenever the value changes.
        /// </summary>
        public event RoutedPropertyChangedEventHandler<double> ValueChanged;
        /// <summary>
        /// Triggered whenever the <see cref="FineSlider"/> text change his content.
        /// </summary>
        public event RoutedPropertyChangedEventHandler<string> FineSliderValueTextChanged;
    }
    #endregion
    #region Properties
    public partial class AccurateSlider
    {
        /// <summary>
        /// Get the <see cref="RangeSlider"/> defined in <see cref="Controls.AccurateSlider"/>.
        /// </summary>
        public RangeSlider InternalRangeSlider { get { return this.RangeSlider; } }
        /// <summary>
        /// Get the <see cref="FineSlider"/> defined in <see cref="Controls.AccurateSlider"/>.
        /// </summary>
        public FineSlider InternalFineSlider { get { return this.FineSlider; } }
        /// <summary>
        /// Gets or sets the lower bound of the <see cref="InternalFineSlider"/> range.
        /// </summary>
        public double LowerValue
        {
            get { return lowerValue; }
            set
            {
                // Writes are ignored until the template has supplied FineSlider. The equality test
                // compares the raw value before it is clamped.
                if (lowerValue != value && FineSlider != null)
                {
                    // The lower bound is never stored below Minimum. For example, setting -5 with
                    // Minimum 0 stores 0 and sets FineSlider.Minimum to 0.
                    lowerValue = value < Minimum ? Minimum : value;
                    FineSlider.Minimum = lowerValue;
                }
            }
        }
        /// <summary>
        /// Gets or sets the upper bound of the <see cref="InternalFineSlider"/> range.
        /// </summary>
        public double UpperValue
        {
            get { return upperValue; }
            set
            {
                if (upperValue != value && FineSlider != null)
                {
                    // The upper bound is never stored above Maximum, and FineSlider.Maximum
                    // receives the clamped value.
                    upperValue = value > Maximum ? Maximum : value;
                    FineSlider.Maximum = upperValue;
                }
            }
        }
        /// <summary>
        /// Get or set the formating applied to the <see cref="FineSlider"/> value displayed.
        /// </summary>
        public string StringFormat
        {
            get { return (string)GetValue(StringFormatProperty); }
            set { SetValue(StringFormatProperty, value); }
        }
        /// <summary>
        /// Gets or sets a value that specifies the value of the <see cref="AccurateSlider"/>.
        /// </summary>
        public Double Value
        {
            get
            {
                // The stored value may lie outside Minimum..Maximum, and only the value read back
                // is clamped. For example, with bounds 0..100, a stored 120 reads as 100 while a
                // binding source still holds 120.
                double value = (double)GetValue(ValueProperty);
                if (value > Maximum)
                    return Maximum;
                else if (value < Minimum)
                    return Minimum;
                else
                    return value;
            }
            set { SetValue(ValueProperty, value); }
        }
        /// <summary>
        /// Gets or sets a value that indicates the overwrite state of the <see cref="FineSlider.TextBox"/>.
        /// </summary>
        public bool IsTextOverwritten
        {
            get { return (bool)GetValue(IsTextOverwrittenProperty); }
            set { SetValue(IsTextOverwrittenProperty, value); }
        }
        /// <summary>
        /// Extends the inner margin of the thumb window.
        /// </summary>
        public GridLength InnerMargin
        {
            get { return (GridLength)GetValue(InnerMarginProperty); }
            set { SetValue(InnerMarginProperty, value); }
        }
        /// <summary>
        /// Gets or sets a value that specifies the Minimum value of the <see cref="AccurateSlider"/>.
        /// </summary>
        public Double Minimum
        {
            get { return (double)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }
        /// <summary>
        /// Gets or sets a value that specifies the Maximum value of the <see cref="AccurateSlider"/>.
        /// </summary> 
        public Double Maximum
        {
            get { return (double)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }
        /// <summary>
        /// Gets or sets a value that specifies the Minimum range change value in <see cref="InternalRangeSlider"/>.
        /// </summary>
        public double MinRange
        {
            get { return (double)GetValue(MinRangeProperty); }
            set { SetValue(MinRangeProperty, value); }
        }
        /// <summary>
        /// Gets or sets a value that specifies the Maximum range change value in <see cref="InternalRangeSlider"/>.
        /// </summary>
        public double MaxRange
        {
            get { return (double)GetValue(MaxRangeProperty); }
            set { SetValue(MaxRangeProperty, value); }
        }
        /// <summary>
        /// Gets or sets a value that specifies if the snap to tick feature is activated in <see cref="AccurateSlider"/>.
        /// </summary>
        public bool IsAccurateSliderSnapToTickEnabled
        {
            get { return (bool)GetValue(IsAccurateSliderSnapToTickEnabledProperty); }
            set { SetValue(IsAccurateSliderSnapToTickEnabledProperty, value); }
        }
        /// <summary>
        /// Gets or sets a value that specifies if the <see cref="InternalRangeSlider"/> should be revered.
        /// </summary>
        public bool IsRangeSliderDirectionReversed
        {
            get { return (bool)GetValue(IsRangeSliderDirectionReversedProperty); }
            set { SetValue(IsRangeSliderDirectionReversedProperty, value); }
        }
        /// <summary>
        /// Gets or sets a value that specifies if the <see cref="InternalFineSlider"/> should be revered.
        /// </summary>
        public bool IsFineSliderDirectionReversed
        {
            get { return (bool)GetValue(IsFineSliderDirectionReversedProperty); }
            set { SetValue(IsFineSliderDirectionReversedProperty, value); }
        }
        /// <summary>
        /// Gets or sets a value that specifies the Minimum range size in a <see cref="InternalRangeSlider"/>.
        /// </summary>
        public double MinRangeAvailability
        {
            get { return (double)GetValue(MinRangeAvailabilityProperty); }
            set { SetValue(MinRangeAvailabilityProperty, value); }
        }
        /// <summary>
        /// Gets or sets a value that specifies the <see cref="InternalRangeSlider.Range"/> TickBar tick frequency.
        /// </summary>
        public double RangeTickBarFrequency
        {
            get { return (double)GetValue(RangeTickBarFrequencyProperty); }
            set { SetValue(RangeTickBarFrequencyProperty, value); }
        }
        /// <summary>
        /// Gets or sets a value that specifies the <see cref="FineSlider.ThumbUp"/> TickBar tick frequency.
        /// </summary>
        public double FineUpTickBarFrequency
        {
            get { return (double)GetValue(FineUpTickBarFrequencyProperty); }
            set { SetValue(FineUpTickBarFrequencyProperty, value); }
        }
        /// <summary>
        /// Gets or sets a value that specifies the <see cref="FineSlider.ThumbDown"/> TickBar tick frequency.
        /// </summary>
        public double FineDownTickBarFrequency
        {
            get { return (double)GetValue(FineDownTickBarFrequencyProperty); }
            set { SetValue(FineDownTickBarFrequencyProperty, value); }
        }
        /// <summary>
        /// Gets or sets the Visibility of the top side of <see cref="AccurateSlider.InternalFineSlider"/> <see cref="TickName.Numbered"/>.
        /// </summary>
        public Visibility TopNumberedFineSliderTickVisibility
        {
            get { return (Visibility)GetValue(TopNumberedFineSliderTickVisibilityProperty); }
            set { SetValue(TopNumberedFineSliderTickVisibilityProperty, value); }
        }
        /// <summary>
        /// Gets or sets the Visibility of the bottom side of <see cref="AccurateSlider.InternalFineSlider"/> <see cref="TickName.Numbered"/>.
        /// </summary>
        public Visibility BottomNumberedFineSliderTickVisibility
        {
            get { return (Visibility)GetValue(BottomNumberedFineSliderTickVisibilityProperty); }
            set { SetValue(BottomNumberedFineSliderTickVisibilityProperty, value); }
        }
        /// <summary>
        /// Gets or sets the Visibility of the top side of <see cref="AccurateSlider.InternalRangeSlider"/> <see cref="TickName.Numbered"/>.
        /// </summary>
        public Visibility TopNumberedRangeSliderTickVisibility
        {
            get { return (Visibility)GetValue(TopNumberedRangeSliderTickVisibilityProperty); }
            set { SetValue(TopNumberedRangeSliderTickVisibilityProperty, value); }
        }
    }
    #endregion
    #region Fields
    /// <summary>
    /// Represents the <c>RangeSliderColumn</c> <see cref="ColumnDefinition"/> reference in template.
    /// </summary>
    public partial class AccurateSlider
    {
        private GridLength? savedInnerMargin = null;
        private double lowerValue, upperValue;
        private const string RangeSliderColumnName = "RangeSliderColumn";
        private const string FineSliderName = "FineSlider";
        private const string RangeSliderName = "RangeSlider";
        private ColumnDefinition RangeSliderColumn;
        private FineSlider FineSlider;
        private RangeSlider RangeSlider;
    }
    #endregion
    #region Methods
    public partial class AccurateSlider
    {
        /// <summary>
        /// Automatically adjust any <see cref="AccurateSlider"/> properties that can be affiliated with the new <see cref="MinRangeAvailability"/> property value.
        /// <para><see cref="AccurateSlider"/> <see cref="LowerValue"/> and <see cref="UpperValue"/>.</para>
        /// </summary>
        private void RefreshMinRangeAvailability()
        {
            // Nothing happens while Maximum is below Minimum or before the template parts exist,
            // so a transient inverted range leaves the layout as it was.
            if (Maximum >= Minimum && RangeSliderColumn != null && FineSlider != null)
            {
                // When the whole range is too narrow for a useful window, the range slider and its
                // margin are collapsed. The fine slider then spans Minimum..Maximum directly.
                if (Maximum - Minimum < MinRangeAvailability)
                {
                    RangeSliderColumn.Width = new GridLength(0);
                    // The current margin is kept so it can be put back once the range becomes wide
                    // enough again.
                    savedInnerMargin = InnerMargin;
                    InnerMargin = new GridLength(0);
                    FineSlider.Maximum = Maximum;
                    FineSlider.Minimum = Minimum;
                }
                else
                {
                    // The margin is restored only if it was saved while collapsed. Clearing the
                    // saved value lets the next collapse save the margin that is current at that
                    // time.
                    if (savedInnerMargin != null)
                        InnerMargin = (GridLength)savedInnerMargin;
                    savedInnerMargin = null;
                    // Auto width lets the column size itself to the range slider again.
                    RangeSliderColumn.Width = new GridLength(1, GridUnitType.Auto);
                }
            }
        }
        /// <summary>
        /// Complete the <see cref="DependencyProperty"/> checks for properties that can be refreshed.
        /// </summary>
        /// <param name="d">Represents the sender of this callback.</param>
        /// <param name="e">Represents the event arguments which has triggered this event.</param>
        private static void LocalPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AccurateSlider PART_AccurateSlider = d as AccurateSlider;
            if (PART_AccurateSlider != null)
            {
                // These three properties together decide whether the range slider is shown, so a
                // change to any of them re-checks it.
                if (e.Property == MinRangeAvailabilityProperty
                    || e.Property == MaximumProperty
                    || e.Property == MinimumProperty)
                {
                    PART_AccurateSlider.RefreshMinRangeAvailability();
                }

                // The window is moved only when both sliders exist and the range slider has a
                // non-zero width. A zero-width window gives no width to carry over.
                if (e.Property == ValueProperty && PART_AccurateSlider.FineSlider != null && PART_AccurateSlider.RangeSlider != null && PART_AccurateSlider.RangeSlider.UpperValue != PART_AccurateSlider.RangeSlider.LowerValue)
                {
                    //value is new but within min or max bounds
                    double value = (double)e.NewValue;
                    // e.NewValue is the raw stored value, which the Value getter's clamp does not
                    // cover, so it is clamped here.
                    value = value < PART_AccurateSlider.Minimum ? PART_AccurateSlider.Minimum : value > PART_AccurateSlider.Maximum ? PART_AccurateSlider.Maximum : value;

                    //before updateing
                    double rangeSliderRange = PART_AccurateSlider.RangeSlider.UpperValue - PART_AccurateSlider.RangeSlider.LowerValue;

                    // This branch rebuilds the window starting at the value. It runs when the
                    // value falls below the window, or when the fine slider has collapsed to a
                    // single point that differs from the value.
                    if (value < PART_AccurateSlider.LowerValue
                        || (PART_AccurateSlider.FineSlider.Maximum == PART_AccurateSlider.FineSlider.Minimum && PART_AccurateSlider.FineSlider.Maximum != value))
                    {
                        // The window is at least MinRange wide and is cut off at Maximum. For
                        // example, with width 4, MinRange 10 and Maximum 100, a value of 30 gives
                        // 30..40 and a value of 95 gives 95..100.
                        rangeSliderRange = rangeSliderRange < PART_AccurateSlider.MinRange ? PART_AccurateSlider.MinRange: rangeSliderRange;

                        double upperValue = value + rangeSliderRange > PART_AccurateSlider.Maximum ? PART_AccurateSlider.Maximum : value + rangeSliderRange;
                        // While the user is dragging the range slider, its thumbs are left alone
                        // and only the fine slider bounds follow the value.
                        if (!PART_AccurateSlider.RangeSlider.IsSliding)
                        {
                            PART_AccurateSlider.RangeSlider.LowerValue = value;
                            PART_AccurateSlider.RangeSlider.UpperValue = upperValue;
                        }

                        PART_AccurateSlider.FineSlider.Minimum = value;
                        PART_AccurateSlider.FineSlider.Maximum = upperValue;
                    } else if (value > PART_AccurateSlider.UpperValue)
                    {
                        // This branch makes the window end at the value, keeping the current width
                        // with no MinRange floor. For example, window 20..50 and value 80 gives
                        // 50..80. With Minimum 0, window 5..20 and value 30, the result is 15..30.
                        double lowerValue = value - rangeSliderRange < PART_AccurateSlider.Minimum ? PART_AccurateSlider.Minimum : value - rangeSliderRange;

                        if (!PART_AccurateSlider.RangeSlider.IsSliding)
                        {
                            PART_AccurateSlider.RangeSlider.UpperValue = value;
                            PART_AccurateSlider.RangeSlider.LowerValue = lowerValue;
                        }

                        PART_AccurateSlider.FineSlider.Maximum = value;
                        PART_AccurateSlider.FineSlider.Minimum = lowerValue;
                    }

                    // The fine slider value is always set last, including when the value was
                    // already inside the window, so it always matches Value.
                    PART_AccurateSlider.FineSlider.Value = value;
                }
            }
        }
        #region Callbaks
        /// <summary>
        /// <see cref="Control"/> Loaded event callback.
        /// </summary>
        /// <param name="sender">Represents the sender of this callback.</param>
        /// <param name="e">Represents the event arguments which has triggered this event.</param>
        private void AccurateSlider_Loaded(object sender, EventArgs e)
        {
            RefreshMinRangeAvailability();
            if (FineSlider != null)
            {
                // These handlers are attached here because FineSlider is only known after the
                // template is applied.
                FineSlider.OnThumbValueRequest += FineSlider_OnThumbValueRequest;
                FineSlider.ValueTextChanged += FineSlider_ValueTextChanged;
            }
        }
        /// <summary>
        /// <see cref="UnifiedUI.Controls.FineSlider.OnThumbValueRequest"/> thumb value request callback.
        /// </summary>
        /// <param name="sender">Represents the sender of this callback.</param>
        /// <param name="value">Represents the new <see cref="FineSlider.OnThumbValueRequest"/> value.</param>
        private void FineSlider_OnThumbValueRequest(object sender, double value)
        {
            if (RangeSlider != null)
            {
                // The thumb was pushed past an edge of the window, so the window is shifted by the
                // same amount while its current width is kept.
                double difference = RangeSlider.UpperValue - RangeSlider.LowerValue;
                if (value < LowerValue)
                {
                    // Setting Value runs LocalPropertyChanged, which may already move the window
                    // before the range slider thumbs are set below.
                    Value = value;
                    // The new lower edge is not allowed below Minimum. The upper edge is placed
                    // one window width above LowerValue.
                    RangeSlider.LowerValue = Math.Max(value, Minimum);
                    RangeSlider.UpperValue = LowerValue + difference;
                }
                else if (value > UpperValue)
                {
                    Value = value;
                    // This mirrors the branch above: the upper edge is capped at Maximum and the
                    // lower edge sits one window width below UpperValue.
                    RangeSlider.UpperValue = Math.Min(value, Maximum);
                    RangeSlider.LowerValue = UpperValue - difference;
                }
            }
        }
        /// <summary>
        /// Affiliated <see cref="FineSlider.ValueChanged"/> callback function.
        /// </summary>
        /// <param name="sender">Represents the sender of this callback.</param>
        /// <param name="e">Represents the event arguments which has triggered this event.</param>
        private void FineSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // This check stops the feedback loop. Setting Value pushes the value back into
            // FineSlider.Value, which raises this handler again with an equal value and stops
            // here.
            if (Value != e.NewValue)
            {
                // The fine slider can report values outside Minimum..Maximum, so the value is
                // clamped before it is stored and reported.
                double value = e.NewValue < Minimum ? Minimum : e.NewValue > Maximum ? Maximum : e.NewValue;
                Value = value;
                if (ValueChanged != null)
                {
                    // ValueChanged is raised only from here, so it reports changes made through
                    // the fine slider. The old value in the event is the fine slider's previous
                    // value.
                    ValueChanged.Invoke(this, new RoutedPropertyChangedEventArgs<double>(e.OldValue, value));
                }
            }
        }
        /// <summary>
        /// Affiliated <see cref="FineSlider.ValueTextChanged"/> callback function.
        /// </summary>
        /// <param name="sender">Represents the sender of this callback.</param>
        /// <param name="e">Represents the event arguments which has triggered this event.</param>
        private void FineSlider_ValueTextChanged(object sender, RoutedPropertyChangedEventArgs<string> e)
        {
            if (FineSliderValueTextChanged != null)
            {
                FineSliderValueTextChanged.Invoke(this, e);
            }
        }
        #endregion
        #region Override
        /// <summary>
        /// Apply the template in the <see cref="AccurateSlider"/> context.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // `as` yields null when a named part is missing or has another type. Every later use
            // checks for null.
            RangeSliderColumn = GetTemplateChild(RangeSliderColumnName) as ColumnDefinition;
            FineSlider = GetTemplateChild(FineSliderName) as FineSlider;
            RangeSlider = GetTemplateChild(RangeSliderName) as RangeSlider;

            if (FineSlider != null)
            {
                // ValueChanged is attached as soon as the template is applied, so value changes
                // are tracked even before Loaded.
                FineSlider.ValueChanged += FineSlider_ValueChanged;
            }
        }
        #endregion
    }
    #endregion
}
