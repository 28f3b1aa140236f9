/*
 * Draws an ellipse centred on its template canvas, with an on-screen diameter equal to
 * CircleDiameter scaled by the ratio of this control's width to a neighbouring Image's width. That
 * Image is the first one found under this control's grandparent in the visual tree. A double-click
 * on the canvas while the ellipse is visible sets CircleDiameter to twice the click's distance
 * from the image centre, and the property callback then resizes the ellipse. Size changes of the
 * image, the canvas or the control re-run the same positioning.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Controls
{
    public class CircleControl : Control
    {
        /// <summary>
        /// The ellipse from this control's own applied template.
        /// </summary>
        private Ellipse circleShape;
        /// <summary>
        /// Template canvas that hosts the ellipse and receives double-clicks; its actual size gives
        /// the ellipse's centre.
        /// </summary>
        private Canvas circleCanvas;
        /// <summary>
        /// Image found outside the template by GetImageControl; its actual width is the reference
        /// for scaling the diameter.
        /// </summary>
        private Image imageControl;

        /// <summary>
        /// Binds two-way by default, so a diameter set by double-click flows back to the bound
        /// source.
        /// </summary>
        public static readonly DependencyProperty CircleDiameterProperty =
            DependencyProperty.Register(
                nameof(CircleDiameter),
                typeof(double),
                typeof(CircleControl),
                new FrameworkPropertyMetadata(0d) { BindsTwoWayByDefault = true, PropertyChangedCallback = CircleDiameterUpdated });

        private Point radiusPoint;

        static CircleControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CircleControl), new FrameworkPropertyMetadata(typeof(CircleControl)));
        }

        private static void CircleDiameterUpdated(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var circleControl = d as CircleControl;
            if (circleControl == null)
                return;

            // NaN is ignored, leaving the ellipse at its last size.
            if (double.IsNaN((double)e.NewValue))
                return;

            circleControl.CircleOnPosition();
        }

        /// <summary>
        /// Does nothing until the image has a non-zero size. Example: a control width of 400 and an
        /// image width of 200 give a proportion of 2. A diameter of 50 then gives radius 25 and an
        /// ellipse 100 wide. On a 300 by 300 canvas the centre is at 150, so Top and Left become
        /// 150 - 50 = 100.
        /// </summary>
        private void CircleOnPosition()
        {
            if (imageControl != null
                && imageControl.ActualWidth > 0
                && imageControl.ActualHeight > 0)
            {
                // X holds half the canvas height and Y half its width; they feed Canvas.Top and
                // Canvas.Left respectively, so the ellipse is centred in both directions.
                var circleOnPosition = new Point(
                    this.circleCanvas.ActualHeight / 2,
                    this.circleCanvas.ActualWidth / 2);

                var proportion = ActualWidth / imageControl.ActualWidth;

                // A zero or negative diameter leaves the ellipse at its current size and position.
                if (CircleDiameter != null && CircleDiameter > 0)
                {
                    var radius = (double)CircleDiameter / 2;

                    radiusPoint = new Point(circleOnPosition.X - radius, circleOnPosition.Y - radius);
                    circleShape.Width = 2 * radius * proportion;
                    circleShape.Height = 2 * radius * proportion;
                    circleShape?.SetValue(Canvas.TopProperty, circleOnPosition.X - (radius * proportion));
                    circleShape?.SetValue(Canvas.LeftProperty, circleOnPosition.Y - (radius * proportion));
                }
            }
        }

        public double? CircleDiameter
        {
            get => (double)GetValue(CircleDiameterProperty);
            set => SetValue(CircleDiameterProperty, value);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            circleShape = GetTemplateChild("CircleShape") as Ellipse;

            if (circleShape == null)
                return;

            circleCanvas = GetTemplateChild("CircleCanvas") as Canvas;

            if (circleCanvas == null)
                return;

            circleCanvas.MouseDown += CircleCanvas_MouseDown;

            imageControl = GetImageControl();

            imageControl.SizeChanged += ImageControl_SizeChanged;

            circleCanvas.SizeChanged += CircleCanvas_SizeChanged;
        }

        private void CircleCanvas_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            CircleOnPosition();
        }

        private void CircleCanvas_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only double-clicks (ClickCount of 2 or more) on a visible ellipse change the
            // diameter.
            if (e.ClickCount <= 1 || circleShape.Visibility != Visibility.Visible)
                return;

            var currentMouseClickPosition = e.GetPosition(imageControl);
            radiusPoint = new Point(currentMouseClickPosition.X, currentMouseClickPosition.Y);

            // Distance from the click to the image centre, in image coordinates: on a 200 by 100
            // image, a click at (130, 50) is 30 from (100, 50), which gives diameter 60.
            var distanceFromCenter = (Math.Sqrt(Math.Pow(radiusPoint.X - imageControl.ActualWidth / 2, 2) +
                                                Math.Pow(radiusPoint.Y - imageControl.ActualHeight / 2, 2)));
            
            CircleDiameter = distanceFromCenter * 2;
        }

        private Image GetImageControl()
        {
            // Searches from this control's grandparent, so the Image must be a descendant of it;
            // the result is stored in the field as well as returned.
            var parent = VisualTreeHelper.GetParent(VisualTreeHelper.GetParent(this)) as FrameworkElement;

            imageControl = VisualTreeHelperExtension.FindChild<Image>(parent);

            imageControl.SizeChanged += ImageControl_SizeChanged;

            return imageControl;
        }

        private void ImageControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            CircleOnPosition();
        }

        /// <summary>
        /// Skips positioning until the template has supplied the ellipse.
        /// </summary>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            if (circleShape != null)
                CircleOnPosition();

            base.OnRenderSizeChanged(sizeInfo);
        }
    }
}
