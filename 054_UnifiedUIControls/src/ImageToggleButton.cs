/*
 * Builds a toggle button whose content is an optional vector image followed by optional text, and
 * sizes it from the current theme's font-size resources. Changes to Text, Image, FlowDirection and
 * FontSize go through PropertyChanged, which calls OnApplyTemplate to rebuild Content and then
 * UpdateLayout. Size and IsHighlighted are registered without that callback. UpdateLayout also
 * runs on Loaded, Click, MouseEnter and SizeChanged. It sets padding, height, image scale, text
 * gap, the border thickness of the template's Border, and the corner radius of both Border and
 * HiddenBorder. ImageScale and HorizontalMargin reach the built content through bindings, so these
 * reruns need no rebuild.
 */
namespace UnifiedUI.Controls {
    using System.Windows;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;
    using UnifiedUI.Theme;
    using UnifiedUI.Utils;
    using UnifiedUI.Utils.Helpers;

    /// <summary>
    /// Represents a ToggleButton (inheritant of ToggleButton), which has an Image at the left side and a Text at the right side.
    /// </summary>
    public class ImageToggleButton : ToggleButton {
        /// <summary>
        /// Template part whose border thickness follows the size whenever it is found; its corner
        /// radius is set only when HiddenBorder is found too.
        /// </summary>
        private const string BorderName = "Border";
        /// <summary>
        /// Second template part. It gets a corner radius only when Border is also found, and then
        /// both receive the same value.
        /// </summary>
        private const string HiddenBorderName = "HiddenBorder";

        /// <summary>
        /// Identifies the <see cref="ImageToggleButton.Text"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(ImageToggleButton), new PropertyMetadata(string.Empty, PropertyChanged));

        /// <summary>
        /// Identifies the <see cref="ImageToggleButton.Image"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ImageProperty = DependencyProperty.Register("Image", typeof(ControlTemplate), typeof(ImageToggleButton), new PropertyMetadata(null, PropertyChanged));

        /// <summary>
        /// Identifies the <see cref="ImageToggleButton.Size"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty SizeProperty = DependencyProperty.Register("Size", typeof(ButtonSizeEnum), typeof(ImageToggleButton), new PropertyMetadata(ButtonSizeEnum.Auto));

        /// <summary>
        /// Identifies the <see cref="ImageToggleButton.IsHighlighted"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty IsHighlightedProperty = DependencyProperty.Register("IsHighlighted", typeof(bool), typeof(ImageToggleButton), new PropertyMetadata(false));

        /// <summary>
        /// Gap chosen by UpdateLayout (0, 5, 8 or 20); bound to the MinWidth of the grid column
        /// between image and text.
        /// </summary>
        internal static readonly DependencyProperty HorizontalMarginProperty = DependencyProperty.Register("HorizontalMargin", typeof(int), typeof(ImageToggleButton), new PropertyMetadata(0));

        /// <summary>
        /// Scale factor chosen by UpdateLayout (1, 1.5 or 2.5); bound to both axes of the image's
        /// ScaleTransform.
        /// </summary>
        internal static readonly DependencyProperty ImageScaleProperty = DependencyProperty.Register("ImageScale", typeof(double), typeof(ImageToggleButton), new PropertyMetadata(1.0));

        /// <summary>
        /// Gets or sets the text, which will be shown at the right side of the <see cref="ImageToggleButton"/>.
        /// </summary>
        public string Text { get => (string)this.GetValue(TextProperty); set => this.SetValue(TextProperty, value); }

        /// <summary>
        /// Gets or sets the image of the <see cref="ImageToggleButton"/> which should be shown at the left side.  This property is of the type <see cref="ControlTemplate"/>, because the images are put into the <see cref="ControlTemplate"/> as Paths.
        /// </summary>
        public ControlTemplate Image { get => (ControlTemplate)this.GetValue(ImageProperty); set => this.SetValue(ImageProperty, value); }

        /// <summary>
        /// Gets or sets the <see cref="ButtonSizeEnum"/> value of the <see cref="ImageToggleButton"/>.
        /// </summary>
        public ButtonSizeEnum Size { get => (ButtonSizeEnum)this.GetValue(SizeProperty); set => this.SetValue(SizeProperty, value); }

        /// <summary>
        /// Gets or sets whether this <see cref="ImageToggleButton"/> must have some highlight in order to draw more attention to the user.
        /// </summary>
        public bool IsHighlighted { get => (bool)this.GetValue(IsHighlightedProperty); set => this.SetValue(IsHighlightedProperty, value); }

        internal int HorizontalMargin { get => (int)this.GetValue(HorizontalMarginProperty); set => this.SetValue(HorizontalMarginProperty, value); }

        internal double ImageScale { get => (double)this.GetValue(ImageScaleProperty); set => this.SetValue(ImageScaleProperty, value); }

        /// <summary>
        /// Adds PropertyChanged to the inherited FlowDirection and FontSize metadata for this type,
        /// so a change to either rebuilds the content and reruns UpdateLayout.
        /// </summary>
        static ImageToggleButton() {
            FrameworkElement.FlowDirectionProperty.OverrideMetadata(typeof(ImageToggleButton), new FrameworkPropertyMetadata(PropertyChanged));
            Control.FontSizeProperty.OverrideMetadata(typeof(ImageToggleButton), new FrameworkPropertyMetadata(PropertyChanged));
        }

        /// <summary>
        /// Creates a new <see cref="ImageToggleButton"/> object.
        /// </summary>
        public ImageToggleButton() {
            // Four events rerun UpdateLayout: every resize, loading, each click and each time the
            // pointer enters. Sizing and borders are therefore reapplied well beyond template
            // application.
            this.SizeChanged += this.ImageToggleButton_SizeChanged;
            this.MouseEnter += this.ImageToggleButton_MouseEnter;
            this.Click += this.ImageToggleButton_Click;
            this.Loaded += this.ImageToggleButton_Loaded;
            // Creates the UI Automation peer for this element up front.
            UIElementAutomationPeer.CreatePeerForElement(this);
        }

        /// <summary>
        /// All four handlers do the same thing: rerun UpdateLayout on the sender when it is an
        /// ImageToggleButton.
        /// </summary>
        private void ImageToggleButton_Loaded(object sender, RoutedEventArgs e) {
            if (sender is ImageToggleButton imageToggleButton) {
                UpdateLayout(imageToggleButton);
            }
        }

        private void ImageToggleButton_Click(object sender, RoutedEventArgs e) {
            if (sender is ImageToggleButton imageToggleButton) {
                UpdateLayout(imageToggleButton);
            }
        }

        private void ImageToggleButton_MouseEnter(object sender, MouseEventArgs e) {
            if (sender is ImageToggleButton imageToggleButton) {
                UpdateLayout(imageToggleButton);
            }
        }

        private void ImageToggleButton_SizeChanged(object sender, SizeChangedEventArgs e) {
            if (sender is ImageToggleButton imageToggleButton) {
                UpdateLayout(imageToggleButton);
            }
        }

        /// <summary>
        /// FontSize is compared for exact equality with SmallFontSize, BaseFontSize and
        /// MediumFontSize in that order, and any other value takes the large settings. For example,
        /// a FontSize equal to MediumFontSize gives padding 5,3,5,3, ImageScale 1.5, a gap of at
        /// least 8, the MediumButtonSize height and a 2-pixel border.
        /// </summary>
        private void UpdateLayout(ImageToggleButton imageToggleButton) {
            // Both lookups return null before a template is applied; then the border steps below
            // are skipped.
            Border border = TreeHelper.FindChild<Border>(imageToggleButton, BorderName);
            Border hiddenBorder = TreeHelper.FindChild<Border>(imageToggleButton, HiddenBorderName);

            // Only a ButtonGroupPanel ancestor blocks the corner radius here; border thickness is
            // set regardless of it.
            bool isInButtonGroupPanel = TreeHelper.FindAncestor<ButtonGroupPanel>(imageToggleButton) != null;

            // With no current theme fonts nothing below runs, so padding, height and ImageScale
            // keep their last values. ImageScale starts at its registered default of 1.
            if (UnifiedUIStyle.GetCurrentFonts(Application.Current) != null) {
                double fontSize = imageToggleButton.FontSize;

                // Each cast unboxes the found resource. If the key is missing, TryFindResource
                // returns null and the cast throws, so the three font-size resources must exist as
                // doubles.
                if (fontSize == (double)this.TryFindResource("SmallFontSize")) {
                    imageToggleButton.Padding = new Thickness(0);
                    imageToggleButton.ImageScale = 1;
                    imageToggleButton.HorizontalMargin = 0;
                    // SetResourceReference keeps Height and MinHeight tied to the resource key, so
                    // a later change to that resource resizes the control without another call.
                    imageToggleButton.SetResourceReference(Button.HeightProperty, "SmallButtonSize");
                    imageToggleButton.SetResourceReference(Button.MinHeightProperty, "SmallButtonSize");

                    // Thickness is applied whenever Border is found, even when the corner-radius
                    // step is skipped.
                    if (border != null) {
                        if (hiddenBorder != null && !isInButtonGroupPanel) {
                            // FindResource throws if the key is absent, unlike the TryFindResource
                            // lookups above.
                            hiddenBorder.CornerRadius = (CornerRadius)Application.Current.FindResource("SmallCornerRadius");
                            border.CornerRadius = (CornerRadius)Application.Current.FindResource("SmallCornerRadius");
                        }

                        // Small and base sizes both use a 1-pixel border; medium uses 2 and large
                        // 3.
                        border.BorderThickness = new Thickness(1);
                    }
                } else if (fontSize == (double)this.TryFindResource("BaseFontSize")) {
                    imageToggleButton.Padding = new Thickness(0);
                    imageToggleButton.ImageScale = 1;
                    imageToggleButton.HorizontalMargin = 5;
                    imageToggleButton.SetResourceReference(Button.HeightProperty, "BaseButtonSize");
                    imageToggleButton.SetResourceReference(Button.MinHeightProperty, "BaseButtonSize");

                    if (border != null) {
                        if (hiddenBorder != null && !isInButtonGroupPanel) {
                            hiddenBorder.CornerRadius = (CornerRadius)Application.Current.FindResource("BaseCornerRadius");
                            border.CornerRadius = (CornerRadius)Application.Current.FindResource("BaseCornerRadius");
                        }

                        border.BorderThickness = new Thickness(1);
                    }
                } else if (fontSize == (double)this.TryFindResource("MediumFontSize")) {
                    // Medium size: a little inner padding, the image drawn 1.5 times larger and a
                    // gap of at least 8.
                    imageToggleButton.Padding = new Thickness(5, 3, 5, 3);
                    imageToggleButton.ImageScale = 1.5;
                    imageToggleButton.HorizontalMargin = 8;
                    imageToggleButton.SetResourceReference(Button.HeightProperty, "MediumButtonSize");
                    imageToggleButton.SetResourceReference(Button.MinHeightProperty, "MediumButtonSize");

                    if (border != null) {
                        if (hiddenBorder != null && !isInButtonGroupPanel) {
                            hiddenBorder.CornerRadius = (CornerRadius)Application.Current.FindResource("MediumCornerRadius");
                            border.CornerRadius = (CornerRadius)Application.Current.FindResource("MediumCornerRadius");
                        }

                        border.BorderThickness = new Thickness(2);
                    }
                } else {
                    // Fallback for every font size that matched none of the three resources:
                    // widest padding, the image drawn 2.5 times larger, a gap of at least 20 and a
                    // 3-pixel border.
                    imageToggleButton.Padding = new Thickness(20, 10, 20, 10);
                    imageToggleButton.ImageScale = 2.5;
                    imageToggleButton.HorizontalMargin = 20;
                    imageToggleButton.SetResourceReference(Button.HeightProperty, "LargeButtonSize");
                    imageToggleButton.SetResourceReference(Button.MinHeightProperty, "LargeButtonSize");

                    if (border != null) {
                        if (hiddenBorder != null && !isInButtonGroupPanel) {
                            hiddenBorder.CornerRadius = (CornerRadius)Application.Current.FindResource("LargeCornerRadius");
                            border.CornerRadius = (CornerRadius)Application.Current.FindResource("LargeCornerRadius");
                        }

                        border.BorderThickness = new Thickness(3);
                    }
                }
            }
        }

        /// <summary>
        /// Shared change callback; it calls OnApplyTemplate directly, so each change replaces
        /// Content even when the template itself is unchanged.
        /// </summary>
        private static void PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            if (d is ImageToggleButton imageToggleButton) {
                imageToggleButton.OnApplyTemplate();
            }
        }

        /// <summary>
        /// It is automatically called, when the UI of the child needs to be updated, according to the parent's visual element.
        /// </summary>
        public override void OnApplyTemplate() {
            // Base runs first so the Border and HiddenBorder parts exist when UpdateLayout
            // searches for them at the end.
            base.OnApplyTemplate();

            // The image is a ContentControl whose Template is the Image property, so the
            // template's drawing becomes its visual; a new one is made on every call.
            ContentControl contentControl = new ContentControl {
                Template = this.Image,
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Center,
                Name = "Image"
            };

            ScaleTransform scaleTransform = new ScaleTransform();

            // One binding to ImageScale drives both ScaleX and ScaleY, keeping the image's aspect
            // ratio when UpdateLayout changes the scale.
            Binding scaleTransformBinding = new Binding("ImageScale") {
                Source = this,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };

            BindingOperations.SetBinding(scaleTransform, ScaleTransform.ScaleXProperty, scaleTransformBinding);
            BindingOperations.SetBinding(scaleTransform, ScaleTransform.ScaleYProperty, scaleTransformBinding);

            TransformGroup transformGroup = new TransformGroup();
            transformGroup.Children.Add(scaleTransform);

            // Scaling around the centre grows the image evenly in every direction instead of from
            // its top-left corner.
            contentControl.RenderTransformOrigin = new Point(0.5, 0.5);
            contentControl.RenderTransform = transformGroup;
            // Fixed left-to-right so the image is not mirrored when the control's FlowDirection is
            // right-to-left.
            contentControl.FlowDirection = FlowDirection.LeftToRight;

            // With neither text nor image, the content is a 10 by 10 square filled with the
            // Background the control has at this moment; it is copied, not bound.
            if (string.IsNullOrEmpty(this.Text) && this.Image == null) {
                this.Content = new Border {
                    Background = this.Background,
                    BorderThickness = new Thickness(0),
                    Margin = new Thickness(0),
                    Width = 10,
                    Height = 10
                };
            } else if (string.IsNullOrEmpty(this.Text) && this.Image != null) {
                // Image only: the scaled image is the whole content. When theme fonts are present,
                // the UpdateLayout call at the end assigns Padding again, replacing the -1.
                this.Content = contentControl;
                this.Padding = new Thickness(-1);
            } else {
                // AccessText turns an underscore-marked character into the access key; long text
                // is cut with an ellipsis.
                AccessText accessText = new AccessText {
                    Text = this.Text,
                    VerticalAlignment = VerticalAlignment.Center,
                    TextTrimming = TextTrimming.CharacterEllipsis
                };

                // Foreground and HorizontalContentAlignment are bound rather than copied, so later
                // changes on the control reach the text without a rebuild.
                Binding foregroundBinding = new Binding("Foreground") {
                    Source = this,
                    UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                };
                accessText.SetBinding(AccessText.ForegroundProperty, foregroundBinding);

                Binding horizontalContentAlignmentBinding = new Binding("HorizontalContentAlignment") {
                    Source = this,
                    UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                };
                accessText.SetBinding(AccessText.HorizontalAlignmentProperty, horizontalContentAlignmentBinding);

                // Three columns in this order: image (auto, minimum from a theme resource), gap
                // (auto, minimum bound to HorizontalMargin) and text (star, takes the remaining
                // width).
                Grid grid = new Grid();

                ColumnDefinition firstColumn = new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Auto) };

                Binding firstColumnMinWidthBinding = new Binding("HorizontalMargin") {
                    Source = this,
                    UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                };

                firstColumn.SetBinding(ColumnDefinition.MinWidthProperty, firstColumnMinWidthBinding);

                // The resource is keyed by the description of ButtonSizeEnum.Base and must be a
                // double, or the cast throws.
                ColumnDefinition secondColumn = new ColumnDefinition {
                    Width = new GridLength(1, GridUnitType.Auto),
                    MinWidth = (double)this.TryFindResource(ButtonSizeEnum.Base.GetDescription())
                };

                // Same object as firstColumn, so the bound gap column is added once, at index 1.
                ColumnDefinition thirdColumn = firstColumn;
                ColumnDefinition fifthColumn = new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) };

                grid.ColumnDefinitions.Add(secondColumn);
                grid.ColumnDefinitions.Add(thirdColumn);
                grid.ColumnDefinitions.Add(fifthColumn);

                Grid.SetColumn(contentControl, 0);
                // Column 2 is the star column, so the text fills whatever width the image and gap
                // leave.
                Grid.SetColumn(accessText, 2);

                grid.Children.Add(contentControl);
                grid.Children.Add(accessText);

                grid.HorizontalAlignment = HorizontalAlignment.Stretch;

                this.Content = grid;
            }

            // Runs last so the new content picks up the current scale and gap at once.
            UpdateLayout(this);
        }
    }
}
