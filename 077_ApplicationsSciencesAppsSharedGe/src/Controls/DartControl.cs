/*
 * Overlays two cross-shaped markers on the template canvas: a fixed one kept at the canvas centre
 * and a movable one placed at DartPositionOnImage. On each render size change, the control
 * rebuilds the cross geometry from the canvas width and DartSizeFactor, stores it in DartGeometry
 * and repositions both markers. The positioning code reads that geometry's Width and Height, so it
 * relies on OnRenderSizeChanged having run. A double-click on the canvas copies
 * MousePositionOnImage into DartPositionOnImage, whose change callback moves the movable marker;
 * because the property binds two-way, the new position is also reported outward. A position whose
 * X is within 1e-06 of zero puts the movable marker at the centre.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Applications.SciencesAppsShared.InfrastructureWpf.Controls.ImageDisplayControls;
using Path = System.Windows.Shapes.Path;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Controls
{
    [TemplatePart(Name = FixedDartName, Type = typeof(Path))]
    [TemplatePart(Name = MovableDartName, Type = typeof(Path))]
    [TemplatePart(Name = DartCanvasName, Type = typeof(Canvas))]
    public sealed class DartControl : Control
    {
        private const string FixedDartName = "FixedDart";
        private const string MovableDartName = "MovableDart";
        private const string DartCanvasName = "DartCanvas";
        
        /// <summary>
        /// An X this close to zero counts as no position, which also covers the default (0, 0).
        /// </summary>
        private const double MoveableDartEpsilon = 1e-06;

        private Path _fixedDart;
        private Path _movableDart;
        private Canvas _dartCanvas;
         
        /// <summary>
        /// Two-way by default, so the double-click position reaches the bound source; every change,
        /// from either side, moves the movable marker.
        /// </summary>
        public static readonly DependencyProperty DartPositionOnImageProperty =
            DependencyProperty.Register(
                nameof(DartPositionOnImage),
                typeof(Point),
                typeof(DartControl),
                new FrameworkPropertyMetadata(default(Point)) {BindsTwoWayByDefault = true, PropertyChangedCallback = OnDartPositionOnImageChanged });

        public static readonly DependencyProperty ShowMovableDartProperty =
            DependencyProperty.Register(
                nameof(ShowMovableDart),
                typeof(bool),
                typeof(DartControl),
                new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty ShowFixedDartProperty =
            DependencyProperty.Register(
                nameof(ShowFixedDart),
                typeof(bool),
                typeof(DartControl),
                new FrameworkPropertyMetadata(true));
        
        
        /// <summary>
        /// The default brush is held in the metadata, so every instance that keeps the default
        /// shares that one brush object.
        /// </summary>
        public static readonly DependencyProperty MovableDartStrokeProperty =
            DependencyProperty.Register(
                nameof(MovableDartStroke),
                typeof(Brush),
                typeof(DartControl),
                new FrameworkPropertyMetadata(new SolidColorBrush(Colors.IndianRed)));

        /// <summary>
        /// Read on double-click only; this class never writes it, so the bound source must keep it
        /// current.
        /// </summary>
        public static readonly DependencyProperty MousePositionOnImageProperty =
            DependencyProperty.Register(
                nameof(MousePositionOnImage),
                typeof(Point),
                typeof(DartControl),
                new FrameworkPropertyMetadata(default(Point)));

        public static readonly DependencyProperty PanZoomDataProperty =
            DependencyProperty.Register(
                nameof(PanZoomData),
                typeof(PanZoomData),
                typeof(DartControl),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Used twice: the cross half-size is the canvas width divided by it, and the line
        /// thickness is the cross width divided by it. With a 480-wide canvas and the default 24,
        /// the half-size is 20, the cross is 40 wide and the line is about 1.67 thick.
        /// </summary>
        public static readonly DependencyProperty DartSizeFactorProperty =
            DependencyProperty.Register(
                nameof(DartSizeFactor),
                typeof(double),
                typeof(DartControl),
                new FrameworkPropertyMetadata(24.0));
        
        /// <summary>
        /// Private dependency property holding the current SimpleCross; it is replaced, not
        /// mutated, on each size change.
        /// </summary>
        private static readonly DependencyProperty DartGeometryProperty =
            DependencyProperty.Register(
                nameof(DartGeometry),
                typeof(SimpleCross),
                typeof(DartControl),
                new FrameworkPropertyMetadata(null));

        static DartControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DartControl), new FrameworkPropertyMetadata(typeof(DartControl)));
        }

        public PanZoomData PanZoomData
        {
            get => (PanZoomData) GetValue(PanZoomDataProperty);
            set => SetValue(PanZoomDataProperty, value);
        }

        private SimpleCross DartGeometry
        {
            get => (SimpleCross)GetValue(DartGeometryProperty);
            set => SetValue(DartGeometryProperty, value);
        }

        public Point DartPositionOnImage
        {
            get => (Point)GetValue(DartPositionOnImageProperty);
            set => SetValue(DartPositionOnImageProperty, value);
        }

        public Point MousePositionOnImage
        {
            get => (Point)GetValue(MousePositionOnImageProperty);
            set => SetValue(MousePositionOnImageProperty, value);
        }

        public bool ShowMovableDart
        {
            get => (bool)GetValue(ShowMovableDartProperty);
            set => SetValue(ShowMovableDartProperty, value);
        }
        
        public bool ShowFixedDart
        {
            get => (bool)GetValue(ShowFixedDartProperty);
            set => SetValue(ShowFixedDartProperty, value);
        }
        
        public Brush MovableDartStroke
        {
            get => (Brush)GetValue(MovableDartStrokeProperty);
            set => SetValue(MovableDartStrokeProperty, value);
        }

        public double DartSizeFactor
        {
            get => (double)GetValue(DartSizeFactorProperty);
            set => SetValue(DartSizeFactorProperty, value);
        }
        
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Parts are looked up by name; a missing one stays null, and only the canvas gets a
            // mouse handler.
            _fixedDart = GetTemplateChild(FixedDartName) as Path;
            _dartCanvas = GetTemplateChild(DartCanvasName) as Canvas;
            _movableDart = GetTemplateChild(MovableDartName) as Path;

            if (_dartCanvas!= null)
            {
                _dartCanvas.MouseDown += DartCanvasMouseDown;
            }
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            // Reads the canvas width, so it needs the DartCanvas part to be present.
            DartGeometry = new SimpleCross(_dartCanvas.ActualWidth / DartSizeFactor, DartSizeFactor);

            UpdateDartPositions();

            base.OnRenderSizeChanged(sizeInfo);
        }

        private void UpdateDartPositions()
        {   
            MoveDartToCenter(_fixedDart);
            MoveMovableDart();
        }
        
        private static void OnDartPositionOnImageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as DartControl)?.MoveMovableDart();
        }

        /// <summary>
        /// A plus sign inside a square of side 2 × size. The vertical stroke runs at x = size from
        /// top to bottom, and the horizontal stroke runs at y = size from left to right, so Width
        /// and Height both equal 2 × size.
        /// </summary>
        private class SimpleCross
        {
            public Point StartPointVertical { get; }
        
            public Point StartPointHorizontal { get; }
            
            public Point EndPointVertical { get; }
        
            public Point EndPointHorizontal { get; }

            /// <summary>
            /// Ties the thickness to the cross width, so larger canvases draw proportionally
            /// thicker lines.
            /// </summary>
            public double LineThickness => Width / DartSizeFactor;
            
            public double Width => System.Math.Abs(EndPointHorizontal.X - StartPointHorizontal.X);
            
            public double Height => System.Math.Abs(EndPointVertical.Y - StartPointVertical.Y);
            
            private double DartSizeFactor { get; }

            public SimpleCross(double size, double dartSizeFactor)
            {
                DartSizeFactor = dartSizeFactor;
                StartPointVertical = new Point(size, 0);
                StartPointHorizontal = new Point(0, size);
                EndPointVertical = new Point(size, 2 * size);
                EndPointHorizontal = new Point(2 * size, size);
            }
        }
        
        private void DartCanvasMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Only double-clicks while the movable marker is visible move it.
            if (e.ClickCount <= 1 || _movableDart.Visibility != Visibility.Visible)
                return;
            
            DartPositionOnImage = MousePositionOnImage;
        }
        
        private void MoveMovableDart()
        {
            // Only X is tested, so a position such as (0, 50) still centres the marker.
            if (System.Math.Abs(DartPositionOnImage.X) < MoveableDartEpsilon)
            {
                MoveDartToCenter(_movableDart);
                return;
            }

            MoveDart(_movableDart, new Point(DartPositionOnImage.X, DartPositionOnImage.Y));
        }

        /// <summary>
        /// Centres the cross on the given point, which is used directly as canvas coordinates: a 40
        /// by 40 cross at (100, 60) gets Left 80 and Top 40.
        /// </summary>
        private void MoveDart(Path dartToBeMoved, Point newPosition)
        {
            dartToBeMoved?.SetValue(Canvas.TopProperty, newPosition.Y - DartGeometry.Height / 2);
            dartToBeMoved?.SetValue(Canvas.LeftProperty, newPosition.X - DartGeometry.Width / 2);
        }

        /// <summary>
        /// Centres the cross in the canvas: on a 300 by 200 canvas with a 40 by 40 cross, Left is
        /// 130 and Top is 80.
        /// </summary>
        private void MoveDartToCenter(Path dartToBeMoved)
        {
            dartToBeMoved?.SetValue(Canvas.TopProperty, _dartCanvas.ActualHeight /2 - DartGeometry.Height /2);
            dartToBeMoved?.SetValue(Canvas.LeftProperty, _dartCanvas.ActualWidth /2 - DartGeometry.Width /2);
        }
    }
}
