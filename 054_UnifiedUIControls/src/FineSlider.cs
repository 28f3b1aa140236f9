/*
 * Extends a slider with a floating text box that shows and edits the current value, plus a canvas
 * of numbered tick labels. Template parts are cached in fields, cleared whenever a template is
 * applied, and then looked up again by name when needed, so methods check each part for null
 * before using it. On Loaded the control applies its style, formats the text, positions the box
 * beside the thumb, and subscribes to value, size and text box events. After that, changes to
 * value, minimum, maximum and format flow back into the text, the labels and the box position.
 * Text typed into the box becomes Value on Return or on loss of focus.
 */
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using UnifiedUI.Utils.Helpers;

namespace UnifiedUI.Controls
{
    public class FineSlider : UUISlider
    {
        #region fields        

        /// <summary>
        /// Template parts found by name; OnApplyTemplate resets all six to null so they are looked
        /// up again in the new template.
        /// </summary>
        private System.Windows.Controls.Primitives.TickBar tickBar;

        private Canvas topTickNumberingCanvas;

        private Canvas bottomTickNumberingCanvas;

        private TextBox textbox;

        private StackPanel stackpanel;

        private Track track;

        #endregion

        #region const

        /// <summary>
        /// Fixed size of each tick label, and also the minimum distance (vertical or horizontal)
        /// between a label and the previously placed one in RefreshUpTickBarState.
        /// </summary>
        private const double labelHeight = 10;
        private const double labelWidth = 30;

        #endregion

        #region dependency properties

        public static readonly DependencyProperty ValueTextChangedProperty = DependencyProperty.RegisterAttached("ValueTextChanged", typeof(RoutedPropertyChangedEventHandler<string>), typeof(FineSlider), null);
        /// <summary>
        /// When true, edits in the text box are not parsed or applied to Value.
        /// </summary>
        public static readonly DependencyProperty IsTextOverwrittenProperty = DependencyProperty.Register("IsTextOverwritten", typeof(bool), typeof(FineSlider), new PropertyMetadata(false));
        /// <summary>
        /// On a vertical slider, true places Minimum at offset 0 (the top of the canvas) and false
        /// places it at the bottom; it also decides whether labels count up from Minimum or down
        /// from Maximum.
        /// </summary>
        public static readonly DependencyProperty TickBarOffsetRevertedProperty = DependencyProperty.Register("TickBarOffsetReverted", typeof(bool), typeof(FineSlider), new PropertyMetadata(true));
        public static readonly DependencyProperty BottomNumberedTickVisibilityProperty = DependencyProperty.Register("BottomNumberedTickVisibility", typeof(Visibility), typeof(FineSlider), new PropertyMetadata(Visibility.Visible));
        public static readonly DependencyProperty TopNumberedTickVisibilityProperty = DependencyProperty.Register("TopNumberedTickVisibility", typeof(Visibility), typeof(FineSlider),new PropertyMetadata(Visibility.Visible));
        /// <summary>
        /// Numeric format applied to Value and to the tick labels; changing it reformats both
        /// through UpdateTracking.
        /// </summary>
        public static readonly DependencyProperty StringFormatProperty = DependencyProperty.Register("StringFormat", typeof(string), typeof(FineSlider), new PropertyMetadata("N0",new PropertyChangedCallback(StringFormatChanged)));
        /// <summary>
        /// Step between numbered labels on the top canvas.
        /// </summary>
        public static readonly DependencyProperty UpTickBarFrequencyProperty = DependencyProperty.Register("UpTickBarFrequency", typeof(double), typeof(FineSlider), new PropertyMetadata(1.0));
        public static readonly DependencyProperty DownTickBarFrequencyProperty = DependencyProperty.Register("DownTickBarFrequency", typeof(double), typeof(FineSlider), new PropertyMetadata(1.0));

        #endregion

        #region properties

        public bool IsTextOverwritten
        {
            get { return (bool)GetValue(IsTextOverwrittenProperty); }
            set { SetValue(IsTextOverwrittenProperty, value); }
        }

        public bool TickBarOffsetReverted
        {
            get { return (bool)GetValue(TickBarOffsetRevertedProperty); }
            set { SetValue(TickBarOffsetRevertedProperty, value); }
        }

        public Visibility BottomNumberedTickVisibility
        {
            get { return (Visibility)GetValue(BottomNumberedTickVisibilityProperty); }
            set { SetValue(BottomNumberedTickVisibilityProperty, value); }
        }

        public Visibility TopNumberedTickVisibility
        {
            get { return (Visibility)GetValue(TopNumberedTickVisibilityProperty); }
            set { SetValue(TopNumberedTickVisibilityProperty, value); }
        }

        public string StringFormat
        {
            get { return (string)GetValue(StringFormatProperty); }
            set { SetValue(StringFormatProperty, value); }
        }

        public double UpTickBarFrequency
        {
            get { return (double)GetValue(UpTickBarFrequencyProperty); }
            set
            {
                SetValue(UpTickBarFrequencyProperty, value);
                // This refresh runs only when the property is assigned through this setter; labels
                // are also rebuilt on render, on size changes and on range changes.
                RefreshUpTickBarState();
            }
        }

        public double DownTickBarFrequency
        {
            get { return (double)GetValue(DownTickBarFrequencyProperty); }
            set
            {
                SetValue(DownTickBarFrequencyProperty, value);
            }
        }

        #endregion       
       

        #region ctor
        /// <summary>
        /// Template-dependent setup waits for Loaded, since the parts exist only once the style and
        /// template are applied.
        /// </summary>
        public FineSlider():base()
        {
            Loaded += FineSlider_Loaded;
            UIElementAutomationPeer.CreatePeerForElement(this);
        }
        #endregion

        #region events

        /// <summary>
        /// Raised with the parsed number when typed text falls outside Minimum..Maximum; Value is
        /// left unchanged in that case.
        /// </summary>
        public delegate void ThumbValueRequestEventHandler(object sender, double value);
        public event ThumbValueRequestEventHandler OnThumbValueRequest;
        /// <summary>
        /// Raise when value text changed
        /// </summary>
        public event RoutedPropertyChangedEventHandler<string> ValueTextChanged;
        #endregion

        #region private method

        /// <summary>
        /// UpdateTracking does nothing until both the text box and the track have been found.
        /// </summary>
        private static void StringFormatChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var instance = d as FineSlider;

            if(instance != null)
            {
                instance.UpdateTracking();
            }
        }
        //Initialize the control properties elements
        private void InitializeProperties()
        {
            if (textbox == null)
            {
                // The text box is taken directly from the template by name, while the other parts
                // are searched for in the visual tree.
                textbox = (TextBox)GetTemplateChild("PART_FloatingTextbox");
                if (textbox != null)
                {
                    RefreshTextboxValue();
                }
            }

            if (track == null)
            {
                track = TreeHelper.FindChild<Track>(this, "PART_Track");
            }
            if (stackpanel == null)
            {
                stackpanel = TreeHelper.FindChild<StackPanel>(this, "PART_FloatingPanel");
            }
        }

        private void FineSlider_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            RefreshUpTickBarState();
            UpdateTextboxPosition();    
        }

        private void FineSlider_Loaded(object sender, RoutedEventArgs e)
        {
            // FindResource throws if FineSliderStyle is not in scope. ApplyTemplate runs
            // OnApplyTemplate, which refills the cached parts before UpdateTracking uses them.
            Style = (Style)FindResource("FineSliderStyle");
            ApplyTemplate();
            UpdateTracking();

            if (textbox != null)
            {
                UpdateTextboxPosition();
                // Both events route to one handler, which ignores every key except Return.
                textbox.KeyUp += Textbox_ValidateChanges;
                textbox.LostFocus += Textbox_ValidateChanges;
            }            

            RefreshTextboxValue();
            
            // Repositions the box on every value change; the text itself is rewritten in
            // OnValueChanged.
            ValueChanged += (s, ev) =>
            {
                UpdateTextboxPosition();
            };
            
            SizeChanged += FineSlider_SizeChanged;
        }

        /// <summary>
        /// With range 0..100, typing 150 and pressing Return raises OnThumbValueRequest(150), while
        /// typing 40 sets Value to 40, which rewrites the text through OnValueChanged. Text that
        /// does not parse stays in the box untouched.
        /// </summary>
        private void Textbox_ValidateChanges(object sender, EventArgs e)
        {
            if (!IsTextOverwritten)
            {
                if (e is KeyEventArgs && !Key.Return.Equals(((KeyEventArgs)e).Key))
                {
                    return;
                }

                if (double.TryParse(textbox.Text, out double newValue))
                {
                    if(newValue < Minimum || newValue > Maximum)
                    {
                        OnThumbValueRequest?.Invoke(this, newValue);
                    }
                    else
                    {
                        Value = newValue;
                    }                        
                }
            }
        }

        private void UpdateTracking()
        {
            if (textbox != null && track != null)
            {
                RefreshTextboxValue();
                RefreshUpTickBarState();                

                // This one-shot SizeChanged subscription lets UpdateTextboxPosition run again once
                // the text box has a measured height.
                textbox.SizeChanged += Textbox_SizeChanged;
            }
        }

        /// <summary>
        /// Works only for vertical orientation, lining up the centre of the text box with Value on
        /// the bottom numbering canvas. Example: range 0..10, canvas height 200, box height 20,
        /// Value 3 gives 3*200/10-10 = 50 when reverted, otherwise 200-(60-10)-17 = 133.
        /// </summary>
        private void UpdateTextboxPosition()
        {
            if (bottomTickNumberingCanvas == null)
            {
                bottomTickNumberingCanvas = TreeHelper.FindChild<Canvas>(this, "BottomTickNumberingCanvas");
            }
            if(stackpanel == null)
            {
                stackpanel = TreeHelper.FindChild<StackPanel>(this, "PART_FloatingPanel");
            }
            if (textbox == null)
            {
                textbox = TreeHelper.FindChild<TextBox>(this, "PART_FloatingTextbox");
            }

            if (stackpanel != null && bottomTickNumberingCanvas != null && textbox != null && Orientation == Orientation.Vertical)
            {
                double top;
                if (TickBarOffsetReverted)
                {
                    top = (Value - Minimum) * bottomTickNumberingCanvas.ActualHeight / (Maximum - Minimum) - (textbox.ActualHeight / 2);
                }
                else
                {
                    top = bottomTickNumberingCanvas.ActualHeight - ((Value - Minimum) * bottomTickNumberingCanvas.ActualHeight / (Maximum - Minimum) - (textbox.ActualHeight / 2)) - 17;
                }

                Canvas.SetLeft(stackpanel, 5);
                Canvas.SetTop(stackpanel, top);
            }
        }

        private void Textbox_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Unsubscribes itself, so each UpdateTracking call leads to one reposition.
            textbox.SizeChanged -= Textbox_SizeChanged;
            UpdateTextboxPosition();
        }

        private void OnValueTextChanged(string oldValue, string newValue)
        {
            ValueTextChanged?.Invoke(this, new RoutedPropertyChangedEventArgs<string>(
                oldValue, newValue));
        }

        //Refresh the value in the textbox
        private void RefreshTextboxValue()
        {
            // The text is set, and ValueTextChanged raised, only when the formatted Value differs
            // from what the box shows.
            string oldValue = Value.ToString(StringFormat);

            string newValue = Value.ToString(StringFormat);
            if (textbox != null && !newValue.Equals(textbox.Text))
            {
                textbox.Text = newValue;
                OnValueTextChanged(oldValue, newValue);
            }
        }

        //Refresh the topTickNumberingCanvas base in MAX and MIN
        private void RefreshUpTickBarState()
        {
            if (topTickNumberingCanvas == null)
            {
                topTickNumberingCanvas = TreeHelper.FindChild<Canvas>(this, "TopTickNumberingCanvas");
            }
            if(tickBar == null)
            {
                tickBar = TreeHelper.FindChild<System.Windows.Controls.Primitives.TickBar>(this, "TopTick");
            }
            if (topTickNumberingCanvas != null && tickBar != null)
            {
                topTickNumberingCanvas.Children.Clear();

                // count is the number of steps plus one. Example: range 0..10 with frequency 3
                // gives count = ceil(10/3)+1 = 5, and i runs 5..0 producing 10, 10, 9, 6, 3, 0
                // when reverted; the repeated 10 is then dropped by labelAlreadyDisplayed.
                var count = (int)Math.Ceiling((Maximum - Minimum) / UpTickBarFrequency) + 1;
                // value holds the canvas offset of the last label added and secondValue its
                // number; both stay null until the first label, which is always added.
                var value = (double?)null;
                var secondValue = (double?)null;
                for (double i = count; i >= 0; i--)
                {
                    double thickValue;

                    if (i < count - 1)
                    {
                        
                        if (TickBarOffsetReverted)
                        {
                            thickValue = Convert.ToDouble(Minimum + (UpTickBarFrequency * i));
                        }
                        else
                        {
                            thickValue = Convert.ToDouble(Maximum - (UpTickBarFrequency * i));
                        }                           
                    }
                    else
                    {
                        // For the two highest i, when Maximum is not a multiple of the frequency,
                        // the label is pinned to the far end of the range instead of stepping past
                        // it.
                        if (Maximum % UpTickBarFrequency == 0)
                        {
                            if (TickBarOffsetReverted)
                            {
                                thickValue = Convert.ToDouble(Minimum + (UpTickBarFrequency * i));
                            }
                            else
                            {
                                thickValue = Convert.ToDouble(Maximum - (UpTickBarFrequency * i));
                            }
                                
                        }
                        else
                        {
                            if (TickBarOffsetReverted)
                            {
                                thickValue = Maximum;
                            }
                            else
                            {
                                thickValue = Minimum;
                            }
                                
                        }
                    }
                    // Clamps any overshoot, such as Minimum plus frequency times count, back into
                    // the range.
                    thickValue = thickValue >= Maximum ? Maximum : thickValue;
                    thickValue = thickValue <= Minimum ? Minimum : thickValue;
                    var text = thickValue.ToString(StringFormat);
                    var labelFlow = new Label
                    {
                        Content = text,                        
                        Height = labelHeight,
                        Width = labelWidth
                    };
                    SetResourceReference(Control.FontSizeProperty, "SmallFontSize");
                    SetResourceReference(Control.FontFamilyProperty, "BaseFontFamily");

                    // Compares formatted texts, so two values that print alike, such as 9.6 and 10
                    // under N0, count as duplicates.
                    var labelAlreadyDisplayed = (secondValue.HasValue && ((double)secondValue).ToString(StringFormat).Equals(((double)thickValue).ToString(StringFormat)));

                    if (Orientation == Orientation.Vertical)
                    {
                        labelFlow.HorizontalContentAlignment = HorizontalAlignment.Right;
                        labelFlow.VerticalContentAlignment = VerticalAlignment.Center;
                        // Uses the same mapping as the floating box: reverted puts Minimum at
                        // offset 0, otherwise at the bottom, and subtracting half the label height
                        // centres the label on its tick.
                        var topValue = TickBarOffsetReverted
                            ? (thickValue - Minimum) * topTickNumberingCanvas.ActualHeight / (Maximum - Minimum) - (labelFlow.Height / 2)
                            : topTickNumberingCanvas.ActualHeight - (thickValue - Minimum) * topTickNumberingCanvas.ActualHeight / (Maximum - Minimum) - (labelFlow.Height / 2);
                        // A label is skipped when it would sit within one label height of the
                        // previously placed label or repeat its text, which keeps labels from
                        // overlapping on short canvases.
                        if (!value.HasValue || ( Math.Abs((double)value - topValue) > labelHeight  && !labelAlreadyDisplayed))
                        {
                            Canvas.SetLeft(labelFlow, 0);
                            Canvas.SetTop(labelFlow, topValue);
                            value = topValue;
                            secondValue = thickValue;
                            topTickNumberingCanvas.Children.Add(labelFlow);
                        }
                    }
                    else
                    {
                        labelFlow.HorizontalContentAlignment = HorizontalAlignment.Center;
                        labelFlow.VerticalContentAlignment = VerticalAlignment.Top;

                        // Horizontal labels always run left to right from Minimum, whatever
                        // TickBarOffsetReverted is; e.g. range 0..10, width 300, tick 3 gives
                        // 90-15 = 75.
                        var leftValue = (thickValue - Minimum) * topTickNumberingCanvas.ActualWidth / (Maximum - Minimum) - (labelFlow.Width / 2);
                        if (!value.HasValue || ( Math.Abs((double)value - leftValue) > labelWidth && !labelAlreadyDisplayed))
                        {
                            Canvas.SetTop(labelFlow, 0);
                            Canvas.SetLeft(labelFlow, leftValue);
                            value = leftValue;
                            secondValue = thickValue;
                            topTickNumberingCanvas.Children.Add(labelFlow);
                        }
                    }
                }
            }
        }
        #endregion

        #region Override
        /// <summary>
        /// Unlike RefreshTextboxValue, this writes the text and raises ValueTextChanged on every
        /// change; UpdateLayout then forces a synchronous layout pass.
        /// </summary>
        protected override void OnValueChanged(double oldValue, double newValue)
        {
            base.OnValueChanged(oldValue, newValue);
            if (textbox != null)
            {
                string text = newValue.ToString(StringFormat);
                textbox.Text = text;
                OnValueTextChanged(oldValue.ToString(StringFormat), text);
                UpdateLayout();
            }
        }

        /// <summary>
        /// Labels depend on the canvas ActualHeight and ActualWidth, so they are rebuilt on each
        /// render pass.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            RefreshUpTickBarState();
        }

        /// <summary>
        /// A new range moves every label, can change the formatted text and shifts the box.
        /// </summary>
        protected override void OnMaximumChanged(double oldMaximum, double newMaximum)
        {
            base.OnMaximumChanged(oldMaximum, newMaximum);
            RefreshUpTickBarState();
            RefreshTextboxValue();
            UpdateTextboxPosition();
        }

        protected override void OnMinimumChanged(double oldMinimum, double newMinimum)
        {
            base.OnMinimumChanged(oldMinimum, newMinimum);
            RefreshUpTickBarState();
            RefreshTextboxValue();
            UpdateTextboxPosition();
        }

        /// <summary>
        /// Cached parts may belong to the previous template, so all are cleared before
        /// InitializeProperties looks them up again.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            textbox = null;
            track = null;
            stackpanel = null;
            tickBar = null;
            topTickNumberingCanvas = null;
            bottomTickNumberingCanvas = null;
            InitializeProperties();
        }
        #endregion
    }
}
