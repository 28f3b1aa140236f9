/*
 * Draws a point marker as a two-level cross inside a 60-unit square centered on the point's
 * display location. An invisible filled rectangle covers that square for hit testing, and point
 * faces other than Cross use the base drawing. RenderBounds supplies the square and
 * ManualDrawCross draws into it. A dragged resize corner is shifted back to the center before it
 * is converted to resolution coordinates.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

using Rendario.Wpf.DisplayControls.Common;
using Rendario.Wpf.DisplayControls.EditableGraphics;
using Rendario.Wpf.Math;

namespace Rendario.XTUI.IFastModule.Views
{
    class ManualMatchGraphicPosition : GraphicPosition
    {
        /// <summary>
        /// Side of the square marker in display units; RenderBounds and the handle offsets both use
        /// half of it.
        /// </summary>
        private const double MarkerSize = 60;
        private const double BigCrossThickness = 3;
        /// <summary>
        /// The big cross stops this far from the center, and the small cross fills the space from
        /// here inward to SmallCrossCenterGapRadius.
        /// </summary>
        private const double BigCrossCenterGapRadius = 12;
        private const double SmallCrossThickness = 1.0;
        private const double SmallCrossCenterGapRadius = 4.0;
        private const double CenterPointRadius = 0.5;

        /// <summary>
        /// Defaults to lime green and binds two-way by default; each cross drawing copies the value
        /// into Stroke.
        /// </summary>
        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register(
            "Color",
            typeof(Color),
            typeof(ManualMatchGraphicPosition),
            new DecoratorPropertyMetadata(Colors.LimeGreen, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        #region Properties

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        #endregion

        #region Public

        public override void Draw(DrawingContext drawingContext)
        {
            if (Face == PointStyle.Cross)
            {
                ManualDrawCross(drawingContext);
            }
            else
            {
                base.Draw(drawingContext);
            }
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            // Invoking an empty delegate at Render priority blocks until queued work of Render or
            // higher priority has run, and only then does the base handler process the press.
            Dispatcher.Invoke(DispatcherPriority.Render, EmptyDelegate);
            base.OnMouseDown(e);
        }

        #endregion

        #region Private

        private static readonly Action EmptyDelegate = delegate { };

        private void ManualDrawCross(DrawingContext drawingContext)
        {
            Stroke = Color;
            var bounds = RenderBounds;
            // A fully transparent rectangle that still has a fill counts for hit testing, so the
            // whole square accepts mouse input and not only the thin cross lines.
            var pixelButEnoughForHitTestGeometry = new Pen(new SolidColorBrush(Colors.Red), 1);
            drawingContext.PushOpacity(0.0);
            drawingContext.DrawRectangle(Brushes.Red, pixelButEnoughForHitTestGeometry, bounds);
            drawingContext.Pop();

            var center = Utility.Center(bounds);
            // The Pen is cloned so that changing the thickness does not alter the shared Pen.
            var bigCrossPen = Pen.Clone();
            bigCrossPen.Thickness = BigCrossThickness;
            var smallCrossPen = new Pen(new SolidColorBrush(Colors.DimGray), SmallCrossThickness);

            // A short line pair forms the center dot: with a center of (200, 150) the horizontal
            // line spans x 199.5 to 200.5.
            var centerPointA = new Point(center.X - CenterPointRadius, center.Y);
            var centerPointB = new Point(center.X + CenterPointRadius, center.Y);
            var centerPointC = new Point(center.X, center.Y - CenterPointRadius);
            var centerPointD = new Point(center.X, center.Y + CenterPointRadius);
            drawingContext.DrawLine(smallCrossPen, centerPointA, centerPointB);
            drawingContext.DrawLine(smallCrossPen, centerPointC, centerPointD);

            var leftEnd = new Point(bounds.Left, center.Y);
            var rightEnd = new Point(bounds.Right, center.Y);
            var topEnd = new Point(center.X, bounds.Top);
            var bottomEnd = new Point(center.X, bounds.Bottom);

            var leftGap = new Point(center.X - BigCrossCenterGapRadius, center.Y);
            var rightGap = new Point(center.X + BigCrossCenterGapRadius, center.Y);
            var topGap = new Point(center.X, center.Y - BigCrossCenterGapRadius);
            var bottomGap = new Point(center.X, center.Y + BigCrossCenterGapRadius);

            // The outer arms run from the square's edges to the gap; with bounds from x 170 to 230
            // and a center at 200, the left arm covers 170 to 188.
            drawingContext.DrawLine(bigCrossPen, leftEnd, leftGap);
            drawingContext.DrawLine(bigCrossPen, rightEnd, rightGap);
            drawingContext.DrawLine(bigCrossPen, topEnd, topGap);
            drawingContext.DrawLine(bigCrossPen, bottomEnd, bottomGap);


            var smallLeftEnd = new Point(center.X - SmallCrossCenterGapRadius, center.Y);
            var smallRightEnd = new Point(center.X + SmallCrossCenterGapRadius, center.Y);
            var smallTopEnd = new Point(center.X, center.Y - SmallCrossCenterGapRadius);
            var smallBottomEnd = new Point(center.X, center.Y + SmallCrossCenterGapRadius);

            // The inner arms continue in thin gray from the gap to 4 units from the center, for
            // example x 188 to 196, which leaves open space around the dot.
            drawingContext.DrawLine(smallCrossPen, leftGap, smallLeftEnd);
            drawingContext.DrawLine(smallCrossPen, rightGap, smallRightEnd);
            drawingContext.DrawLine(smallCrossPen, topGap, smallTopEnd);
            drawingContext.DrawLine(smallCrossPen, bottomGap, smallBottomEnd);
        }

        protected override Geometry GetResizedGeometryInternal(ref int handleId, Point displayLocation)
        {
            // Each handle case adds or subtracts half the marker size on each axis, turning a
            // dragged corner into the marker center; for handle 0, a drag to (100, 100) becomes
            // (130, 130). Any other handle id passes through unchanged.
            switch (handleId)
            {
                case 0:
                    displayLocation.X += MarkerSize / 2;
                    displayLocation.Y += MarkerSize / 2;
                    break;
                case 1:
                    displayLocation.X -= MarkerSize / 2;
                    displayLocation.Y += MarkerSize / 2;
                    break;
                case 2:
                    displayLocation.X -= MarkerSize / 2;
                    displayLocation.Y -= MarkerSize / 2;
                    break;
                case 3:
                    displayLocation.X += MarkerSize / 2;
                    displayLocation.Y -= MarkerSize / 2;
                    break;
                default:
                    break;
            }

            // Maps the center from display coordinates back to resolution coordinates before the
            // new geometry is built.
            var newResolutionLocation = TransformToDisplay.InverseTransform(displayLocation);

            return newResolutionLocation.ToGeometry();
        }

        public override Rect RenderBounds
        {
            get
            {
                var rect = new Rect();
                // With an invalid transform the bounds stay a zero-size Rect at the origin;
                // otherwise a DisplayLocation of (200, 150) gives X 170, Y 120, 60 by 60.
                if (TransformToDisplay.Valid)
                {
                    rect.X = DisplayLocation.X - MarkerSize / 2;
                    rect.Y = DisplayLocation.Y - MarkerSize / 2;
                    rect.Width = MarkerSize;
                    rect.Height = MarkerSize;
                }
                return rect;
            }
        }

        #endregion
    }
}
