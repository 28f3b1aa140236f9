using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using EventManager = System.Windows.EventManager;
using Image = System.Windows.Controls.Image;
using System.ComponentModel;
using System.Windows.Controls.Primitives;
using System.Windows.Automation.Peers;
using UnifiedUI.Models;

namespace UnifiedUI.Controls
{
    /// <summary>
    /// User control for the <see cref="MultiLevelLegend"/>, representing a single step. 
    /// A user control is dynamically created from an underlying <see cref="Step"/>. 
    /// This control is composed of a Border, an image as well as a textblock. The image and the textblock are each wrapped inside a container.
    /// </summary>
    [TemplatePart(Name = initalImageName, Type = typeof(Border))]
    [TemplatePart(Name = globalBorderControlName, Type = typeof(ContentControl))]
    public class StepControl : UserControl
    {
        #region Events

        /// <summary>
        /// Raised when  the control's Border is clicked.
        /// </summary>        
        public event RoutedEventHandler Click
        {
            add { AddHandler(ClickEvent, value); }
            remove { RemoveHandler(ClickEvent, value); }
        }
        #endregion Events

        #region Properties

        /// <summary>
        /// Get or set the <see cref="Orientation"/>. 
        /// By default this value is vertical.
        /// </summary>
        internal Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        /// <summary>
        /// Get or set the IsSelected property.
        /// IsSelected determines whether or not the current step control is selected.
        /// The default value is false.
        /// </summary>
        internal bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        /// <summary>
        /// Get or set the IsSelectable property.
        /// IsSelectable determines whether or not the current step control can be selected.
        /// The default value is false.
        /// </summary>
        internal bool IsSelectable
        {
            get { return (bool)GetValue(IsSelectableProperty); }
            set { SetValue(IsSelectableProperty, value); }
        }

        /// <summary>
        /// Get or set the DisplaysSpinner property.
        /// The default value is false.
        /// </summary>
        public bool DisplaysSpinner
        {
            get { return (bool)GetValue(DisplaysSpinnerProperty); }
            set { SetValue(DisplaysSpinnerProperty, value); }
        }

        /// <summary>
        /// Get or set the GlobalBorderThickness Property.
        /// </summary>
        public Thickness GlobalBorderThickness
        {
            get { return (Thickness)GetValue(GlobalBorderThicknessProperty); }
            set { SetValue(GlobalBorderThicknessProperty, value); }
        }
        /// <summary>
        /// Get or set the IsFirstStepControl Property.
        /// </summary>
        internal bool IsFirstStep
        {
            get { return (bool)GetValue(IsFirstStepControlProperty); }
            set { SetValue(IsFirstStepControlProperty, value); }
        }
        /// <summary>
        /// Get or set the top or the left content as a Content Control.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ContentControl AdditionalContent
        {
            get => (ContentControl)GetValue(AdditionalContentProperty);
            set
            {
                SetValue(AdditionalContentProperty, value);
            }
        }

        /// <summary>
        /// Get or set the progression as number.
        /// </summary>
        public int Progression
        {
            get { return (int)GetValue(ProgressionProperty); }
            set
            {
                SetValue(ProgressionProperty, value);
            }
        }

        /// <summary>
        /// Get or set the ComponentName property.
        /// </summary>
        public string ComponentName
        {
            get { return (string)GetValue(ComponentNameProperty); }
            set { SetValue(ComponentNameProperty, value); }
        }

        /// <summary>
        /// The Text is written under the container's image.
        /// The default value of Text is an empty string.
        /// </summary>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// The Image is displayed in the middle of the control. 
        /// Using different sizes for the Width and Height properties will generate in an automatic rescale of the image.
        /// The default value of Image is null.
        /// </summary>
        public ControlTemplate Image
        {
            get { return (ControlTemplate)GetValue(ImageProperty); }
            set
            {
                SetValue(ImageProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="Click"/> routed event.
        /// </summary>
        public static RoutedEvent ClickEvent =
            EventManager.RegisterRoutedEvent("Click", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(StepControl));

        // Using a DependencyProperty as the backing store for Orientation.  This enables animation, styling, binding, etc...
        internal static readonly DependencyProperty OrientationProperty =
            DependencyProperty.Register("Orientation", typeof(Orientation), typeof(StepControl),
              new PropertyMetadata(Orientation.Vertical));

        // Using a DependencyProperty as the backing store for IsSelected.  This enables animation, styling, binding, etc...
        internal static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register("IsSelected", typeof(bool), typeof(StepControl),
              new PropertyMetadata(false));

        // Using a DependencyProperty as the backing store for IsSelectable.  This enables animation, styling, binding, etc...
        internal static readonly DependencyProperty IsSelectableProperty =
            DependencyProperty.Register("IsSelectable", typeof(bool), typeof(StepControl),
              new PropertyMetadata(false, IsSelectableChanged));

        // Using a DependencyProperty as the backing store for DisplaysSpinner.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty DisplaysSpinnerProperty =
            DependencyProperty.Register("DisplaysSpinner", typeof(bool), typeof(StepControl),
              new PropertyMetadata(false, PropertyChanged));

        /// <summary>
        /// Identifies the <see cref="GlobalBorderThickness"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty GlobalBorderThicknessProperty =
            DependencyProperty.Register("GlobalBorderThickness", typeof(Thickness), typeof(StepControl),
              new PropertyMetadata(new Thickness(1)));
        /// <summary>
        /// Identifies the <see cref="IsFirstStep"/> dependency property.
        /// </summary>
        internal static readonly DependencyProperty IsFirstStepControlProperty =
            DependencyProperty.Register("IsFirstStep", typeof(bool), typeof(StepControl),
              new PropertyMetadata(false));
        /// <summary>
        /// Identifies the <see cref="AdditionalContent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AdditionalContentProperty =
            DependencyProperty.Register("AdditionalContent", typeof(ContentControl), typeof(StepControl),
              new PropertyMetadata(null, PropertyChanged));
        /// <summary>
        /// Identifies the <see cref="Progression"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ProgressionProperty =
           DependencyProperty.Register("Progression", typeof(int), typeof(StepControl),
              new PropertyMetadata(0));

        /// <summary>
        /// Identifies the <see cref="ComponentName"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ComponentNameProperty =
           DependencyProperty.Register("ComponentName", typeof(string), typeof(StepControl),
              new PropertyMetadata(string.Empty));

        /// <summary>
        /// Identifies the <see cref="Text"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(StepControl),
              new PropertyMetadata(string.Empty));

        /// <summary>
        /// Identifies the <see cref="Image"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ImageProperty =
            DependencyProperty.Register("Image", typeof(ControlTemplate), typeof(StepControl),
              new PropertyMetadata(null, PropertyChanged));

        #endregion Properties

        #region Private Fields

        private const string ButtonStyleResourceKey = "StepControlButtonStyle";
        private const string ToggleButtonStyleResourceKey = "StepControlToggleButtonStyle";
        private const string ExtraSmallSpinnerResourceKey = "ExtraSmallSpinner";
        /// <summary>
        /// True only while an image swap is under way. It tells PropertyChanged not to restore
        /// lastImage.
        /// </summary>
        private bool imageForced = false;
        private ControlTemplate lastImage;

        /// <summary>
        /// Opacity of every hover, focus and press highlight, 0.2 of the theme color.
        /// </summary>
        private const double MouveOverOpacity = 0.2;

        private const string initalImageName = "PART_Image";

        /// <summary>
        /// Gets the image content presenter responsible for displaying the control's image.
        /// </summary>
        private ContentControl imageContentPresenter { get; set; }

        #endregion Private Fields

        #region Constructors

        public StepControl()
        {
            Loaded += StepControl_Loaded;
            DataContextChanged += StepControl_DataContextChanged;
            Unloaded += StepControl_Unloaded;

            GotFocus += StepControl_GotFocus;
            LostFocus += StepControl_LostFocus;
            KeyDown += StepControl_KeyDown;

            UIElementAutomationPeer.CreatePeerForElement(this);
        }
        #endregion Constructors

        #region Events

        private void StepControl_LostFocus(object sender, RoutedEventArgs e)
        {
            var stepControl = sender as StepControl;
            // Keeps the hover highlight while the pointer is still over the control after focus
            // leaves.
            if (stepControl != null && stepControl.IsSelectable && !stepControl.IsMouseOver)
            {
                GlobalBorder.Background = Brushes.Transparent;
            }
        }
        private bool IsStepControlFocused()
        {
            return GlobalBorder != null && GlobalBorder.IsFocused;
        }

        private void StepControl_GotFocus(object sender, RoutedEventArgs e)
        {
            var stepControl = sender as StepControl;

            if (stepControl != null && stepControl.IsSelectable)
            {
                var foreground = TryFindResource(Theme.Palettes.UnifiedUIBrushes.ForegroundBrush) as SolidColorBrush;
                // A new brush is built from the theme color so the opacity does not touch the
                // shared resource brush. Focus and hover use ForegroundBrush, and a press uses
                // ForegroundSubLevel1Brush, all at MouveOverOpacity.
                GlobalBorder.Background = new SolidColorBrush(foreground.Color) { Opacity = MouveOverOpacity };
            }
        }

        private void StepControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                var stepControl = sender as StepControl;

                // IsStepControlFocused needs keyboard focus on the border itself. Return pressed
                // while focus is inside AdditionalContent does not select the step.
                if (stepControl != null && stepControl.IsSelectable && stepControl.IsStepControlFocused())
                {
                    // Return only ever selects and never deselects, unlike the mouse path, which
                    // toggles.
                    stepControl.IsSelected = true;
                    if (stepControl.GlobalBorder != null)
                    {
                        var foreground = TryFindResource(Theme.Palettes.UnifiedUIBrushes.ForegroundSubLevel1Brush) as SolidColorBrush;
                        GlobalBorder.Background = new SolidColorBrush(foreground.Color) { Opacity = MouveOverOpacity };
                    }
                    var routedEventArgs = new RoutedEventArgs();
                    routedEventArgs.RoutedEvent = ClickEvent;
                    RaiseEvent(routedEventArgs);
                }
            }
        }

        /// <summary>
        /// The old step's handler is removed so a step that is no longer the DataContext stops
        /// changing this image. If the new step has no image name, the current Image is kept. An
        /// unknown resource key sets Image to null.
        /// </summary>
        private void StepControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            //Update the image if the underlying step changed
            var newStep = e.NewValue as Step;
            if (newStep != null)
            {
                if (!string.IsNullOrEmpty(newStep.Image))
                {
                    Image = TryFindResource(newStep.Image) as ControlTemplate;
                }
                newStep.ImageChanged += Step_ImageChanged;
            }
            var oldStep = e.OldValue as Step;
            if (oldStep != null)
            {
                oldStep.ImageChanged -= Step_ImageChanged;
            }
        }

        private void Step_ImageChanged(object sender, EventArgs e)
        {
            var step = sender as Step;
            if (step != null && !string.IsNullOrEmpty(step.Image))
            {
                Image = TryFindResource(step.Image) as ControlTemplate;
                if (!imageForced)
                {
                    // Raising imageForced while DisplaysSpinner is cleared stops PropertyChanged
                    // from putting lastImage back over the image just taken from the step. The
                    // flag is lowered right after, so a later DisplaysSpinner = false from
                    // elsewhere still restores lastImage.
                    imageForced = true;
                    DisplaysSpinner = false;
                    imageForced = false;
                }
            }
        }

        private void StepControl_Loaded(object sender, RoutedEventArgs e)
        {
            var control = sender as StepControl;
            if (control != null)
            {
                if (control.DisplaysSpinner)
                {
                    control.DisplaysSpinnerTemplate();
                }
                // ComponentName defaults to an empty string, so this check passes unless null was
                // set. An empty ComponentName leaves Name empty, and the Text fallback below
                // applies. For example, ComponentName "Scan" gives the names "Scan" and
                // "Scan_Image".
                if (control.ComponentName != null)
                {
                    control.Name = control.ComponentName;
                    if (control.imageContentPresenter != null)
                    {
                        control.imageContentPresenter.Name = control.ComponentName + "_Image";
                    }
                }
                if (string.IsNullOrEmpty(control.Name))
                {
                    // Characters not allowed in a name, such as spaces, are removed from Text, so
                    // "Load Data" gives the name "LoadData". A leading digit gets an underscore.
                    var name = new string(control.Text.Where(c => char.IsLetterOrDigit(c) || c == '_').ToArray());
                    if (name.Length > 0 && char.IsDigit(name[0]))
                    {
                        name = "_" + name;
                    }
                    control.Name = name; 
                }
                // Reattaches the border handlers removed on Unloaded and rebuilds Content from the
                // current image.
                control.OnApplyTemplate();
            }
        }

        /// <summary>
        /// OnApplyTemplate, which Loaded calls, attaches these handlers again, so unloading and
        /// reloading leaves exactly one of each.
        /// </summary>
        private void StepControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (GlobalBorder != null)
            {
                GlobalBorder.MouseDown -= StepControl_Click;
                GlobalBorder.MouseEnter -= StepControl_MouseEnter;
                GlobalBorder.MouseLeave -= StepControl_MouseLeave;

                GlobalBorder.MouseDown -= StepControl_MouseDown;
                GlobalBorder.MouseUp -= StepControl_MouseUp;
            }
        }

        /// <summary>
        /// This is the shared callback for DisplaysSpinner, AdditionalContent and Image. Every
        /// change ends with OnApplyTemplate, so Content and the border handlers follow the new
        /// values.
        /// </summary>
        private static void PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as StepControl;
            if (control != null)
            {
                if (e.Property.Name == nameof(DisplaysSpinner))
                {
                    if ((bool)e.NewValue == true)
                    {
                        control.DisplaysSpinnerTemplate();
                    }
                    else
                    {
                        if (!control.imageForced)
                        {
                            // Restores the image saved when the spinner was shown. The restore is
                            // skipped when Step_ImageChanged is clearing the spinner, because it
                            // has already set the step's new image.
                            control.Image = control.lastImage;
                        }
                    }
                }
                else if (e.Property.Name == nameof(AdditionalContent))
                {
                    // The content is restyled before the OnApplyTemplate call below.
                    control.SetAddtionalContentSpecificStyle();
                }

                control.OnApplyTemplate();
            }
        }

        private void SetAddtionalContentSpecificStyle()
        {
            if (AdditionalContent != null)
            {
                // Only a ToggleButton or a Button gets a style and hover handlers. Any other
                // content gets only the font size. FindResource throws if a key is missing. The
                // hover handlers are added again on every assignment of AdditionalContent.
                if (AdditionalContent is System.Windows.Controls.Primitives.ToggleButton)
                {
                    AdditionalContent.Style = (Style)FindResource(ToggleButtonStyleResourceKey);
                    AdditionalContent.MouseEnter += AdditionalContent_MouseEnter;
                    AdditionalContent.MouseLeave += AdditionalContent_MouseLeave;
                }
                else if (AdditionalContent is System.Windows.Controls.Button)
                {
                    AdditionalContent.Style = (Style)FindResource(ButtonStyleResourceKey);
                    AdditionalContent.MouseEnter += AdditionalContent_MouseEnter;
                    AdditionalContent.MouseLeave += AdditionalContent_MouseLeave;
                }
                AdditionalContent.FontSize = (double)FindResource("BaseFontSize");
            }
        }

        private void AdditionalContent_MouseLeave(object sender, MouseEventArgs e)
        {
            if (IsSelectable)
            {
                var foreground = TryFindResource(Theme.Palettes.UnifiedUIBrushes.ForegroundBrush) as SolidColorBrush;
                // IsMouseOver is still true when the pointer moves from the extra content back
                // onto this control, so the hover shade returns. Otherwise the background is
                // cleared.
                GlobalBorder.Background = IsMouseOver ? (new SolidColorBrush(foreground.Color) { Opacity = MouveOverOpacity }) : Brushes.Transparent;
            }
        }

        private void AdditionalContent_MouseEnter(object sender, MouseEventArgs e)
        {
          // Clears the step highlight while the pointer is on the extra content, so only one hover
          // shade shows at a time.
          GlobalBorder.Background =Brushes.Transparent;
        }

        private static void IsSelectableChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as StepControl;
            if (control != null)
            {
                if ((bool)e.NewValue == false)
                {
                    // Turning off IsSelectable also clears the selection and the highlight, so a
                    // step cannot stay selected once it can no longer be toggled.
                    control.IsSelected = false;
                    if (control.GlobalBorder != null)
                    {
                        control.GlobalBorder.Background = Brushes.Transparent;
                    }
                }
            }
        }

        private void DisplaysSpinnerTemplate()
        {
            imageForced = true;

            // lastImage is overwritten on every call where Image is not already the spinner, so
            // it holds the latest image shown before the spinner.
            var spinner = TryFindResource(ExtraSmallSpinnerResourceKey) as ControlTemplate;
            if (spinner == null || Image != spinner)
            {
                lastImage = Image;
            }
            // If the spinner resource is not found, the current image stays and no spinner is
            // shown even though DisplaysSpinner is true.
            if (spinner != null)
            {
                Image = spinner;
            }
            imageForced = false;

        }

        /// <summary>
        /// Click is raised on mouse press, before MouseUp toggles IsSelected, so handlers see the
        /// selection as it was before this click. The Return path sets IsSelected first, so its
        /// handlers see true. Unlike the press highlight, this handler does not check
        /// AdditionalContent.
        /// </summary>
        private void StepControl_Click(object sender, RoutedEventArgs e)
        {
            var border = sender as Border;

            if (border != null)
            {
                //Click only fires when user is hovering over the border
                var stepControl = border.TemplatedParent as StepControl;

                if (stepControl != null && stepControl.IsSelectable)
                {
                    var routedEventArgs = new RoutedEventArgs();
                    routedEventArgs.RoutedEvent = ClickEvent;
                    RaiseEvent(routedEventArgs);
                }
            }

        }

        private void StepControl_MouseLeave(object sender, MouseEventArgs e)
        {
            var border = sender as Border;

            if (border != null)
            {
                var stepControl = border.TemplatedParent as StepControl;
                if (stepControl != null)
                {
                    if (stepControl.IsSelectable)
                    {
                        GlobalBorder.Background = Brushes.Transparent;
                        // Clearing the flag here cancels a press that leaves the border before
                        // release.
                        stepControl.isClickOnStepControl = false;
                    }
                }
            }
        }

        private void StepControl_MouseEnter(object sender, MouseEventArgs e)
        {
            var border = sender as Border;

            if (border != null)
            {
                var stepControl = border.TemplatedParent as StepControl;
                if (stepControl != null)
                {
                    if (stepControl.IsSelectable)
                    {
                        // No step highlight is drawn while the pointer is on AdditionalContent, so
                        // it does not sit under the content's own hover style.
                        if (AdditionalContent == null || !AdditionalContent.IsMouseOver)
                        {
                            var foreground = TryFindResource(Theme.Palettes.UnifiedUIBrushes.ForegroundBrush) as SolidColorBrush;
                            GlobalBorder.Background = new SolidColorBrush(foreground.Color) { Opacity = MouveOverOpacity };
                        }
                    }
                }
            }
        }

        private void StepControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var border = sender as Border;

            if (border != null)
            {
                var stepControl = border.TemplatedParent as StepControl;
                if (stepControl != null)
                {
                    if (stepControl.IsSelectable)
                    {
                        if (AdditionalContent == null || !AdditionalContent.IsMouseOver)
                        {
                            var foreground = TryFindResource(Theme.Palettes.UnifiedUIBrushes.ForegroundSubLevel1Brush) as SolidColorBrush;
                            GlobalBorder.Background = new SolidColorBrush(foreground.Color) { Opacity = MouveOverOpacity };
                            //set the boolean to true to be able to check if the click event has to be raised on mouseup
                            stepControl.isClickOnStepControl = true;
                        }
                    }
                }
            }

        }
        private void StepControl_MouseUp(object sender, MouseButtonEventArgs e)
        {
            var border = sender as Border;

            if (border != null)
            {
                var stepControl = border.TemplatedParent as StepControl;
                if (stepControl != null)
                {
                    if (stepControl.IsSelectable)
                    {
                        if (AdditionalContent == null || !AdditionalContent.IsMouseOver)
                        {
                            // IsSelected toggles only when the press also started on the border.
                            // MouseLeave clears the flag, so pressing, dragging off the border and
                            // releasing elsewhere leaves the selection unchanged.
                            if (stepControl.isClickOnStepControl)
                            {

                                var foreground = TryFindResource(Theme.Palettes.UnifiedUIBrushes.ForegroundBrush) as SolidColorBrush;
                                GlobalBorder.Background = new SolidColorBrush(foreground.Color) { Opacity = MouveOverOpacity };
                                stepControl.IsSelected = !stepControl.IsSelected;
                                stepControl.isClickOnStepControl = false;
                            }
                        }
                    }
                }
            }

        }


        #endregion Events

        #region Overrides

        
    private Border GlobalBorder;
        private const string globalBorderControlName = "PART_GeneralBorder"; 
        
        private bool isClickOnStepControl;



        /// <summary>
        /// Invoked when the <see cref="M:System.Windows.FrameworkElement.OnApplyTemplate"/> method is called.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            GlobalBorder = GetTemplateChild(globalBorderControlName) as Border;

            if (GlobalBorder != null)
            {
                // Each handler is removed before it is added because OnApplyTemplate runs again
                // from Loaded and after every PropertyChanged. Without the removal, handlers would
                // stack and one press would raise Click several times. Removing a handler that is
                // not attached has no effect.
                GlobalBorder.MouseDown -= StepControl_Click;
                GlobalBorder.MouseDown += StepControl_Click;
                GlobalBorder.MouseEnter -= StepControl_MouseEnter;
                GlobalBorder.MouseLeave -= StepControl_MouseLeave;
                GlobalBorder.MouseEnter += StepControl_MouseEnter;
                GlobalBorder.MouseLeave += StepControl_MouseLeave;

                GlobalBorder.MouseDown -= StepControl_MouseDown;
                GlobalBorder.MouseUp -= StepControl_MouseUp;
                GlobalBorder.MouseDown += StepControl_MouseDown;
                GlobalBorder.MouseUp += StepControl_MouseUp;
            }

            imageContentPresenter = GetTemplateChild(initalImageName) as ContentControl;

            // Content is rebuilt from Image on every call. When Image is null, the previous
            // content stays in place.
            if (Image != null)
            {
                Content = new ContentControl() { Template = Image, VerticalAlignment = VerticalAlignment.Center, HorizontalAlignment = HorizontalAlignment.Center };
            }

        }


        #endregion Overrides

    }
}
