namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Shapes;

    /// <summary>
    /// JalsaFen Dose Rate Scale
    /// </summary>
    public class DoseRateScaleBarControl : Control
    {
        /// <summary>
        /// The Center Range Start Percentage is defaulted to quarter of the scale
        /// </summary>
        private const double DefaultCenterRangeStart = 0.25;

        /// <summary>
        /// The Center Range End Percentage is defaulted to three-quarters of the scale
        /// </summary>
        private const double DefaultCenterRangeEnd = 0.75;

        /// <summary>
        /// The scale bar width
        /// </summary>
        private static double _controlWidth;

        /// <summary>
        /// The scale bar thumb
        /// </summary>
        private Rectangle _thumbRectangleShape;

        /// <summary>
        /// The scale bar canvas
        /// </summary>
        private Canvas _canvas;

        /// <summary>
        /// The dose rate scale bar
        /// </summary>
        private DoseRateScaleBar _doseRateScaleBar;

        /// <summary>
        /// Mouse position rectangle on the canvas
        /// </summary>
        private Rectangle _mouseRect;

        /// <summary>
        /// Dose rate highlight label
        /// </summary>
        private Label _doseRateHighlightLabel;

        /// <summary>
        /// Identifies the <see cref="CurrentValueProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CurrentValueProperty = DependencyProperty.Register(nameof(CurrentValue), typeof(double?), typeof(DoseRateScaleBarControl), new FrameworkPropertyMetadata(null, DoseRateScaleUpdated));

        /// <summary>
        /// Identifies the <see cref="BelowOptimalRangeStartProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BelowOptimalRangeStartProperty = DependencyProperty.Register(nameof(BelowOptimalRangeStart), typeof(double?), typeof(DoseRateScaleBarControl), new PropertyMetadata(null, DoseRateScaleUpdated));

        /// <summary>
        /// Identifies the <see cref="BelowOptimalRangeEndProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BelowOptimalRangeEndProperty = DependencyProperty.Register(nameof(BelowOptimalRangeEnd), typeof(double?), typeof(DoseRateScaleBarControl), new PropertyMetadata(null, DoseRateScaleUpdated));

        /// <summary>
        /// Identifies the <see cref="AboveOptimalRangeStartProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AboveOptimalRangeStartProperty = DependencyProperty.Register(nameof(AboveOptimalRangeStart), typeof(double?), typeof(DoseRateScaleBarControl), new PropertyMetadata(null, DoseRateScaleUpdated));

        /// <summary>
        /// Identifies the <see cref="AboveOptimalRangeEndProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AboveOptimalRangeEndProperty = DependencyProperty.Register(nameof(AboveOptimalRangeEnd), typeof(double?), typeof(DoseRateScaleBarControl), new PropertyMetadata(null, DoseRateScaleUpdated));

        /// <summary>
        /// Identifies the <see cref="CenterRangeStartProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CenterRangeStartProperty = DependencyProperty.Register(nameof(CenterRangeStart), typeof(double?), typeof(DoseRateScaleBarControl), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="CenterRangeEndProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CenterRangeEndProperty = DependencyProperty.Register(nameof(CenterRangeEnd), typeof(double?), typeof(DoseRateScaleBarControl), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="DoseRateMouseValueProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DoseRateMouseValueProperty = DependencyProperty.Register(nameof(DoseRateMouseValue), typeof(double?), typeof(DoseRateScaleBarControl), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="ThumbLocationProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ThumbLocationProperty = DependencyProperty.Register(nameof(ThumbLocation), typeof(double?), typeof(DoseRateScaleBarControl), new PropertyMetadata(null));

        /// <summary>
        /// Initializes static members of the <see cref="DoseRateScaleBarControl"/> class.
        /// Overrides the default style key.
        /// </summary>
        static DoseRateScaleBarControl()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(DoseRateScaleBarControl), new FrameworkPropertyMetadata(typeof(DoseRateScaleBarControl)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DoseRateScaleBarControl"/> class.
        /// </summary>
        public DoseRateScaleBarControl()
        {
            // The centre range defaults to 0.25 and 0.75 of the scale; these properties have no
            // change callback and never trigger a redraw.
            this.CenterRangeStart = DefaultCenterRangeStart;
            this.CenterRangeEnd = DefaultCenterRangeEnd;
        }

        /// <summary>
        /// Gets or sets the Below Optimal Range Dose Rate Value Start - e-/pixels/second
        /// </summary>
        public double? BelowOptimalRangeStart
        {
            get
            {
                return (double?)GetValue(BelowOptimalRangeStartProperty);
            }

            set
            {
                this.SetValue(BelowOptimalRangeStartProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the Below Optimal Range Percentage End - e-/pixels/second
        /// </summary>
        public double? BelowOptimalRangeEnd
        {
            get
            {
                return (double?)GetValue(BelowOptimalRangeEndProperty);
            }

            set
            {
                this.SetValue(BelowOptimalRangeEndProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the Above Optimal Range Value Start Percentage - e-/pixels/second
        /// </summary>
        public double? AboveOptimalRangeStart
        {
            get
            {
                return (double?)GetValue(AboveOptimalRangeStartProperty);
            }

            set
            {
                this.SetValue(AboveOptimalRangeStartProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the Above Optimal Range Value End - e-/pixels/second
        /// </summary>
        public double? AboveOptimalRangeEnd
        {
            get
            {
                return (double?)GetValue(AboveOptimalRangeEndProperty);
            }

            set
            {
                this.SetValue(AboveOptimalRangeEndProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the Dose Rate - Current Value
        /// </summary>
        public double? CurrentValue
        {
            get
            {
                return (double?)GetValue(CurrentValueProperty);
            }

            set
            {
                // Setting CurrentValue from code clips against the current range bounds. A binding
                // or SetValue call skips this setter, and later range changes do not re-clip an
                // already stored value.
                value = this.ClipValue(value);
                this.SetValue(CurrentValueProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the Center Range Start - e-/pixels/second
        /// </summary>
        public double? CenterRangeStart
        {
            get
            {
                return (double?)GetValue(CenterRangeStartProperty);
            }

            set
            {
                this.SetValue(CenterRangeStartProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the Center Range End - e-/pixels/second
        /// </summary>
        public double? CenterRangeEnd
        {
            get
            {
                return (double?)GetValue(CenterRangeEndProperty);
            }

            set
            {
                this.SetValue(CenterRangeEndProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the Dose Rate Mouse Value - e-/pixels/second
        /// </summary>
        public double? DoseRateMouseValue
        {
            get
            {
                return (double?)GetValue(DoseRateMouseValueProperty);
            }

            set
            {
                this.SetValue(DoseRateMouseValueProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the Thumb Location
        /// </summary>
        public double? ThumbLocation
        {
            get
            {
                return (double?)GetValue(ThumbLocationProperty);
            }

            set
            {
                this.SetValue(ThumbLocationProperty, value);
            }
        }

        /// <summary>
        /// Called when [apply template].
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            Rectangle doseInformationRectangle = this.GetTemplateChild("DoseInformationRectangle") as Rectangle;

            // Each early return leaves the fields after it unset. IsControlInitialized then stays
            // false and the mouse handlers do nothing until a complete template is applied.
            if (doseInformationRectangle == null)
            {
                return;
            }

            // The width is static, so every instance shares the width of whichever template was
            // applied last. Thumb clamping and mouse hit tests then use that shared width.
            _controlWidth = doseInformationRectangle.Width;

            Rectangle thumbShape = this.GetTemplateChild("ThumbOnDoseInformationRectangle") as Rectangle;

            if (thumbShape == null)
            {
                return;
            }

            this._thumbRectangleShape = thumbShape;
            DoseRateScaleUpdated(this, default(DependencyPropertyChangedEventArgs));

            Canvas scaleCanvas = this.GetTemplateChild("RectangleCanvas") as Canvas;
            if (scaleCanvas == null)
            {
                return;
            }

            this._canvas = scaleCanvas;
            // Handlers are added on every template application without removing old ones. A
            // reapplied template on the same canvas would receive duplicate calls.
            this._canvas.MouseMove += this.Canvas_MouseMove;
            this._canvas.MouseEnter += this.Canvas_MouseEnter;
            this._canvas.MouseLeave += this.Canvas_MouseLeave;

            Rectangle mouseRect = this.GetTemplateChild("MousePositionRectangle") as Rectangle;
            if (mouseRect == null)
            {
                return;
            }

            _mouseRect = mouseRect;

            Label doseRateHighlightLabel = this.GetTemplateChild("DoseRateIndicator") as Label;
            if (doseRateHighlightLabel == null)
            {
                return;
            }

            this._doseRateHighlightLabel = doseRateHighlightLabel;
        }

        /// <summary>
        /// Hides the dose rate indicator when the mouse leaves the canvas.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The mouse event arguments.</param>
        private void Canvas_MouseLeave(object sender, MouseEventArgs e)
        {
            if (!this.IsControlInitialized())
            {
                return;
            }

            this.HideDoseRateIndicator();
        }

        /// <summary>
        /// Shows the dose rate indicator when the mouse enters the canvas.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The mouse event arguments.</param>
        private void Canvas_MouseEnter(object sender, MouseEventArgs e)
        {
            if (!this.IsControlInitialized())
            {
                return;
            }

            this.ShowDoseRateIndicator();
        }

        /// <summary>
        /// Updates the dose rate indicator for the mouse position.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The mouse event arguments.</param>
        private void Canvas_MouseMove(object sender, MouseEventArgs e)
        {
            if (!this.IsControlInitialized())
            {
                return;
            }

            Point p = e.GetPosition(sender as FrameworkElement);

            // Hide the indicator if the mouse is outside the designated rectangle area
            if (p.X < 0 || p.X > _controlWidth)
            {
                this.HideDoseRateIndicator();
            }
            else
            {
                this.ShowDoseRateIndicator();
            }

            // The scale bar is built only once CurrentValue is non-null and all four bounds are
            // set; before that, IsControlInitialized fails and this line is never reached. A
            // position matching no part gives a null mouse value.
            double? doseRate = this._doseRateScaleBar.GetScaleBarPartFromPosition(p.X)?.GetDoseRateForScaleBarPosition(p.X);
            this.DoseRateMouseValue = doseRate;

            this._mouseRect.SetValue(Canvas.LeftProperty, p.X);

            // Set 5 pixel shift to center the label on the Mouse Position Rectangle
            this._doseRateHighlightLabel.SetValue(Canvas.LeftProperty, (p.X - 5));
        }

        /// <summary>
        /// Determines whether all template parts and the scale bar are available.
        /// </summary>
        /// <returns>True if the control is initialized; otherwise false.</returns>
        private bool IsControlInitialized()
        {
            if (this._canvas == null ||
                this._doseRateScaleBar == null ||
                this._mouseRect == null ||
                this._doseRateHighlightLabel == null ||
                this._thumbRectangleShape == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Shows the mouse position rectangle and the dose rate label.
        /// </summary>
        private void ShowDoseRateIndicator()
        {
            this._mouseRect.Visibility = Visibility.Visible;
            this._doseRateHighlightLabel.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Hides the mouse position rectangle and the dose rate label.
        /// </summary>
        private void HideDoseRateIndicator()
        {
            this._mouseRect.Visibility = Visibility.Collapsed;
            this._doseRateHighlightLabel.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Clips the value to the range of the scale.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The clipped value.</returns>
        private double? ClipValue(double? value)
        {
            if (value != null)
            {
                // Comparisons with a null bound are false in C#, so a missing
                // BelowOptimalRangeStart or AboveOptimalRangeEnd leaves the value unclipped on
                // that side.
                if (value < BelowOptimalRangeStart)
                {
                    value = BelowOptimalRangeStart;
                }

                // The upper bound wins if the bounds are inverted, so a value below both ends up
                // at AboveOptimalRangeEnd.
                if (value > AboveOptimalRangeEnd)
                {
                    value = AboveOptimalRangeEnd;
                }
            }

            return value;
        }

        /// <summary>
        /// Rebuilds the scale bar and positions the thumb when a range or the current value changes.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">The change event arguments.</param>
        private static void DoseRateScaleUpdated(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DoseRateScaleBarControl control = d as DoseRateScaleBarControl;
            if (control == null)
            {
                return;
            }

            // A value change before the template is applied is ignored here; OnApplyTemplate
            // recomputes the scale bar and thumb once the thumb is available.
            if (control._thumbRectangleShape == null)
            {
                return;
            }

            // All four bounds are needed to build the scale bar; with any bound null the thumb
            // keeps its previous state.
            if (control.BelowOptimalRangeStart == null ||
                control.BelowOptimalRangeEnd == null ||
                control.AboveOptimalRangeStart == null ||
                control.AboveOptimalRangeEnd == null)
            {
                return;
            }

            // Clearing CurrentValue hides the thumb but keeps the old scale bar, so the mouse
            // readout still uses the previous ranges.
            if (control.CurrentValue == null)
            {
                control._thumbRectangleShape.Visibility = Visibility.Hidden;
            }
            else
            {
                control._doseRateScaleBar = new DoseRateScaleBar((double)control.BelowOptimalRangeStart, (double)control.BelowOptimalRangeEnd, (double)control.AboveOptimalRangeStart, (double)control.AboveOptimalRangeEnd, _controlWidth);

                double position = control._doseRateScaleBar.GetScaleBarPartFromDoseValue((double)control.CurrentValue).GetPositionOnScaleBar((double)control.CurrentValue);

                // Clamping keeps the thumb centre within the bar even if the scale part maps a
                // value past either end.
                if (position < 0)
                {
                    position = 0;
                }
                else if (position > _controlWidth)
                {
                    position = _controlWidth;
                }

                control._thumbRectangleShape.Visibility = Visibility.Visible;
                // ThumbLocation is the thumb's left edge, so half its width is subtracted to
                // centre it. For example, position 100 and width 8 gives 96; at position 0 the
                // result is negative, -4.
                control.ThumbLocation = position - control._thumbRectangleShape.Width / 2;
            }
        }
    }
}
