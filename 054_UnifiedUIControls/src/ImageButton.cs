/*
 * Builds a button whose content is an optional vector image followed by optional text, and sizes
 * it from the current theme's font-size resources. Changes to Text, Image, Size, FlowDirection or
 * FontSize all go through PropertyChanged, which calls OnApplyTemplate; that rebuilds Content from
 * scratch and then calls UpdateLayout. UpdateLayout also runs on every SizeChanged. It matches
 * FontSize against the Small, Base and Medium font resources and sets padding, height, image
 * scale, text gap and the template border's corner radius. ImageScale and HorizontalMargin carry
 * those results into bindings made in OnApplyTemplate, so later layout passes reach the existing
 * content without a rebuild.
 */
namespace UnifiedUI.Controls {
    using System.Windows;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Media;
    using UnifiedUI.Theme;
    using UnifiedUI.Utils;
    using UnifiedUI.Utils.Helpers;

    /// <summary>
    /// Represents a Button (inheritant of Button), which has an Image at the left side and a Text at the right side.
    /// </summary>
    public class ImageButton : Button {
        /// <summary>
        /// Name of the template part whose corner radius UpdateLayout sets; nothing is set when no
        /// child with this name is found.
        /// </summary>
        private const string BorderName = "Border";

        /// <summary>
        /// Identifies the <see cref="ImageButton.Text"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(ImageButton), new PropertyMetadata(string.Empty, PropertyChanged));

        /// <summary>
        /// Identifies the <see cref="ImageButton.Image"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ImageProperty = DependencyProperty.Register("Image", typeof(ControlTemplate), typeof(ImageButton), new PropertyMetadata(null, PropertyChanged));

        /// <summary>
        /// Identifies the <see cref="ImageButton.Size"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty SizeProperty = DependencyProperty.Register("Size", typeof(ButtonSizeEnum), typeof(ImageButton), new PropertyMetadata(ButtonSizeEnum.Auto, PropertyChanged));

        /// <summary>
        /// Gap chosen by UpdateLayout (0, 5, 8 or 20); bound to the MinWidth of the grid column
        /// between image and text.
        /// </summary>
        internal static readonly DependencyProperty HorizontalMarginProperty = DependencyProperty.Register("HorizontalMargin", typeof(int), typeof(ImageButton), new PropertyMetadata(0));

        /// <summary>
        /// Scale factor chosen by UpdateLayout (1, 1.5 or 2.5); bound to both axes of the image's
        /// ScaleTransform.
        /// </summary>
        internal static readonly DependencyProperty ImageScaleProperty = DependencyProperty.Register("ImageScale", typeof(double), typeof(ImageButton), new PropertyMetadata(1.0));

        /// <summary>
        /// Gets or sets the text, which will be shown at the right side of the <see cref="ImageButton"/>.
        /// </summary>
        public string Text { get => (string)this.GetValue(TextProperty); set => this.SetValue(TextProperty, value); }

        /// <summary>
        /// Gets or sets the image of the <see cref="ImageButton"/> which should be shown at the left side.  This property is of the type <see cref="ControlTemplate"/>, because the images are put into the <see cref="ControlTemplate"/> as Paths.
        /// </summary>
        public ControlTemplate Image { get => (ControlTemplate)this.GetValue(ImageProperty); set => this.SetValue(ImageProperty, value); }

        /// <summary>
        /// Gets or sets the <see cref="ButtonSizeEnum"/> value of the <see cref="ImageButton"/>.
        /// </summary>
        public ButtonSizeEnum Size { get => (ButtonSizeEnum)this.GetValue(SizeProperty); set => this.SetValue(SizeProperty, value); }

        internal int HorizontalMargin { get => (int)this.GetValue(HorizontalMarginProperty); set => this.SetValue(HorizontalMarginProperty, value); }

        internal double ImageScale { get => (double)this.GetValue(ImageScaleProperty); set => this.SetValue(ImageScaleProperty, value); }

        /// <summary>
        /// Adds PropertyChanged to the inherited FlowDirection and FontSize metadata for this type,
        /// so a change to either rebuilds the content and reruns UpdateLayout just as Text, Image
        /// and Size do.
        /// </summary>
        static ImageButton() {
            FrameworkElement.FlowDirectionProperty.OverrideMetadata(typeof(ImageButton), new FrameworkPropertyMetadata(PropertyChanged));
            Control.FontSizeProperty.OverrideMetadata(typeof(ImageButton), new FrameworkPropertyMetadata(PropertyChanged));
        }

        /// <summary>
        /// Creates a new <see cref="ImageButton"/> object.
        /// </summary>
        public ImageButton() {
            // Every resize, including the first layout pass, reruns UpdateLayout so the sizing
            // keeps following the current theme resources.
            this.SizeChanged += this.ImageButton_SizeChanged;
            UIElementAutomationPeer.CreatePeerForElement(this);
        }

        private void ImageButton_SizeChanged(object sender, SizeChangedEventArgs e) {
            if (sender is ImageButton imageButton) {
                UpdateLayout(imageButton);
            }
        }

        /// <summary>
        /// FontSize is compared for exact equality with SmallFontSize, BaseFontSize and
        /// MediumFontSize in that order, and any other value takes the large settings. For example,
        /// a FontSize equal to MediumFontSize gives padding 5,3,5,3, ImageScale 1.5, a gap of at
        /// least 8 and the MediumButtonSize height.
        /// </summary>
        private void UpdateLayout(ImageButton imageButton) {
            // Null before a template is applied; then only the corner-radius steps are skipped.
            Border border = TreeHelper.FindChild<Border>(imageButton, BorderName);
            // Inside a ButtonGroupPanel or an ActionTextBox the border's corner radius is left
            // untouched; these flags gate every CornerRadius assignment below.
            bool isInButtonGroupPanel = TreeHelper.FindAncestor<ButtonGroupPanel>(imageButton) != null;
            bool isInActionTextBox = TreeHelper.FindAncestor<ActionTextBox>(imageButton) != null;

            // With no current theme fonts nothing below runs, so padding, height and ImageScale
            // keep their last values. ImageScale starts at its registered default of 1.
            if (UnifiedUIStyle.GetCurrentFonts(Application.Current) != null) {
                double fontSize = imageButton.FontSize;

                // Each cast unboxes the found resource. If the key is missing, TryFindResource
                // returns null and the cast throws, so the three font-size resources must exist as
                // doubles.
                if (fontSize == (double)this.TryFindResource("SmallFontSize")) {
                    imageButton.Padding = new Thickness(0);
                    imageButton.ImageScale = 1;
                    imageButton.HorizontalMargin = 0;
                    // SetResourceReference keeps Height and MinHeight tied to the resource key, so
                    // a later change to that resource resizes the button without another call.
                    imageButton.SetResourceReference(Button.HeightProperty, "SmallButtonSize");
                    imageButton.SetResourceReference(Button.MinHeightProperty, "SmallButtonSize");

                    if (border != null && !isInButtonGroupPanel && !isInActionTextBox) {
                        // FindResource throws if the key is absent, unlike the TryFindResource
                        // lookups above.
                        border.CornerRadius = (CornerRadius)Application.Current.FindResource("SmallCornerRadius");
                    }
                } else if (fontSize == (double)this.TryFindResource("BaseFontSize")) {
                    imageButton.Padding = new Thickness(0);
                    imageButton.ImageScale = 1;
                    imageButton.HorizontalMargin = 5;
                    imageButton.SetResourceReference(Button.HeightProperty, "BaseButtonSize");
                    imageButton.SetResourceReference(Button.MinHeightProperty, "BaseButtonSize");

                    if (border != null && !isInButtonGroupPanel && !isInActionTextBox) {
                        border.CornerRadius = (CornerRadius)Application.Current.FindResource("BaseCornerRadius");
                    }
                } else if (fontSize == (double)this.TryFindResource("MediumFontSize")) {
                    imageButton.Padding = new Thickness(5, 3, 5, 3);
                    imageButton.ImageScale = 1.5;
                    imageButton.HorizontalMargin = 8;
                    imageButton.SetResourceReference(Button.HeightProperty, "MediumButtonSize");
                    imageButton.SetResourceReference(Button.MinHeightProperty, "MediumButtonSize");

                    if (border != null && !isInButtonGroupPanel && !isInActionTextBox) {
                        border.CornerRadius = (CornerRadius)Application.Current.FindResource("MediumCornerRadius");
                    }
                } else {
                    // Fallback for every font size that matched none of the three resources:
                    // widest padding, the image drawn 2.5 times larger and a gap of at least 20.
                    imageButton.Padding = new Thickness(20, 10, 20, 10);
                    imageButton.ImageScale = 2.5;
                    imageButton.HorizontalMargin = 20;
                    imageButton.SetResourceReference(Button.HeightProperty, "LargeButtonSize");
                    imageButton.SetResourceReference(Button.MinHeightProperty, "LargeButtonSize");

                    if (border != null && !isInButtonGroupPanel && !isInActionTextBox) {
                        border.CornerRadius = (CornerRadius)Application.Current.FindResource("LargeCornerRadius");
                    }
                }
            }
        }

        /// <summary>
        /// Shared change callback; it calls OnApplyTemplate directly, so each change replaces
        /// Content even when the template itself is unchanged.
        /// </summary>
        private static void PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            if (d is ImageButton imageButton) {
                imageButton.OnApplyTemplate();
            }
        }

        /// <summary>
        /// It is automatically called, when the UI of the child needs to be updated, according to the parent's visual element.
        /// </summary>
        public override void OnApplyTemplate() {
            // Base runs first so the template parts exist when UpdateLayout searches for them at
            // the end.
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
            // Fixed left-to-right so the image is not mirrored when the button's FlowDirection is
            // right-to-left.
            contentControl.FlowDirection = FlowDirection.LeftToRight;

            // With neither text nor image, the content is a 10 by 10 square filled with the
            // Background the button has at this moment; it is copied, not bound.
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
                // changes on the button reach the text without a rebuild.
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
