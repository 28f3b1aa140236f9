/*
 * Hosts a .NET Remoting TCP channel for the manual-match remote object, connects to it as a
 * client, and turns its request events into interactive shapes the operator edits on the image
 * display. Each request event creates point or rectangle view models in relative 0–1 coordinates,
 * reports their first positions to the remote object and starts an edit session on the shared
 * ManualMatchViewModel. The matching clean-up event ends that session and sends the operator's
 * final positions back. All handlers run on the WPF dispatcher thread and find the view model
 * through the service locator, so it must be registered during initialization first.
 */
namespace Rendario.XTUI.IFastModule
{
    using System;
    using System.Collections;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Channels;
    using System.Runtime.Remoting.Channels.Tcp;
    using System.Runtime.Serialization.Formatters;
    using System.ServiceModel;
    using System.Threading;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Threading;
    using Rendario.Applications.xTUIServices;
    using Rendario.Sdb.ShellInterfaces.ViewModels.Displays;
    using Rendario.Sdb.ShellInterfaces.ViewModels.Displays.Layers;
    using Rendario.Sdb.ViewModels.Displays.Layers.EditableGraphics.Shapes;
    using Rendario.Wpf.Collections;
    using Rendario.Wpf.DisplayControls.ViewModels.Displays.CoordinateSystems;
    using Rendario.Wpf.DisplayControls.ViewModels.Displays.Layers.EditableGraphics;
    using Rendario.Wpf.DisplayControls.ViewModels.Displays.Layers.EditableGraphics.Graphics;
    using Rendario.Wpf.DisplayControls.ViewModels.Displays.Layers.EditableGraphics.Tools;
    using Rendario.Wpf.DisplayControls.Layers;
    using Rendario.XTUI.IFastModule.ViewModels;
    using Rendario.XTUI.IFastModule.Views;
    using Rendario.XTUI.Infrastructure.Interface.Utilities;
    using Microsoft.Practices.Prism.Modularity;
    using Microsoft.Practices.ServiceLocation;
    using Microsoft.Practices.Unity;

    /// <summary>
    /// Prism module that owns the remoting proxy and the event handlers; it keeps only the proxy as
    /// instance state.
    /// </summary>
    [Serializable]
    internal class Module : IModule
    {
        /// <summary>
        /// Proxy returned by Activator.GetObject; the handlers subscribed to its events write
        /// results back through it.
        /// </summary>
        private ManualMatchRemoteObject remoteObject;

        #region IModule implementation

        /// <summary>
        /// Sets up remoting first and then the UI. A failure in the remoting part is only shown in
        /// a message box, so the view model and view are still registered after it.
        /// </summary>
        public void Initialize()
        {
            try
            {
                // Supplies both the listening port for this process and the client connection
                // string used later.
                ManualMatchRemoteObjectConnectionHelper connectionHelper =
                    new ManualMatchRemoteObjectConnectionHelper();

                // Setting the server
                BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
                serverProvider.TypeFilterLevel = TypeFilterLevel.Full;

                // Setting the client
                BinaryClientFormatterSinkProvider clientProvider = new BinaryClientFormatterSinkProvider();

                // The port and channel name are passed as TcpChannel properties; this one channel
                // both serves and calls.
                Hashtable channelProperties = new Hashtable();
                channelProperties["port"] = connectionHelper.ManualMatchRemoteObjectPCPort;
                channelProperties["name"] = "rendario_tcp_ManualMatchRemoteServerObject";

                // The second argument turns off channel security for this registration.
                ChannelServices.RegisterChannel(
                    new TcpChannel(channelProperties, clientProvider, serverProvider), false);

                // Singleton mode means every client call to the "ManualMatchRemoteType" URI
                // reaches one shared server instance.
                RemotingConfiguration.RegisterWellKnownServiceType(
                    typeof(ManualMatchRemoteObject), "ManualMatchRemoteType", WellKnownObjectMode.Singleton);

                // Runs after the channel is registered, so the proxy created inside can use this
                // TCP channel for its outgoing calls.
                ConnectToManualMatchRemotingAgent();

                // Starts the interaction service only if every remoting step above succeeded,
                // since any exception skips it.
                XtUIInteractionServiceManager.StartService();
            }
            catch (RemotingException ex)
            {
                MessageBox.Show("Failed to publish remote objects. Further error detail:" + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // Must run before InitView, which resolves the view model that this call registers.
            InitViewModel();

            InitView();
        }
        #endregion IModule implementation

        #region Initialization

        /// <summary>
        /// Initialize and register the view models and views
        /// </summary>
        private static void InitViewModel()
        {
            // One instance is registered, so the constructor in InitView and each event handler
            // all get this same object back from the locator.
            ManualMatchViewModel viewModel = new ManualMatchViewModel();
            ServiceLocator.Current.GetInstance<IUnityContainer>().RegisterInstance(viewModel);
        }

        private void InitView()
        {
            // Merges the shape templates into the application resources so the shape view models
            // created below can find their visual templates.
            ResourceDictionary myResourceDictionary = new ResourceDictionary
            {
                Source = new Uri(
                    "pack://application:,,,/"
                    + "Rendario.Application.xTUINetCAB.ManualMatchInvisiblePageControlModule;"
                    + "component/Views/ShapeTemplates.xaml")
            };
            Application.Current.Resources.MergedDictionaries.Add(myResourceDictionary);

            // Resolves the instance registered by InitViewModel rather than creating a new one.
            InitLayer(ServiceLocator.Current.GetInstance<ManualMatchViewModel>());
        }

        /// <summary>
        /// Registers a factory that builds the ManualMatchLayer view from the view model's layer;
        /// the lambda captures that layer object.
        /// </summary>
        private static void InitLayer(ManualMatchViewModel mmViewModel)
        {
            ManualMatchLayerViewModel mmLayerViewModel = mmViewModel.Layer;

            DisplayHelper.RegisterViewFactory(mmLayerViewModel, () =>
            {
                return new ManualMatchLayer(mmLayerViewModel);
            });
        }
        #endregion Initialization

        #region Remoting

        /// <summary>
        /// Builds the client proxy and subscribes the six request and clean-up handlers. On failure
        /// remoteObject stays unset and only a message box is shown.
        /// </summary>
        private void ConnectToManualMatchRemotingAgent()
        {
            try
            {
                ManualMatchRemoteObjectConnectionHelper connectionHelper =
                    new ManualMatchRemoteObjectConnectionHelper();

                remoteObject = (ManualMatchRemoteObject)Activator
                    .GetObject(typeof(ManualMatchRemoteObject), connectionHelper.GetConnectingString());

                // Each request has an "Arrive" event that starts an edit session and a "CleanUp"
                // event that ends it and returns the results.
                remoteObject.OnAskForFeatureFindArrive += remoteObject_OnAskForFeatureFindArrive;
                remoteObject.OnAskForFeatureFindCleanUp += remoteObject_OnAskForFeatureFindCleanUp;
                remoteObject.OnAskForPointRequestArrive += remoteObject_OnAskForPointRequestArrive;
                remoteObject.OnAskForPointCleanUp += remoteObject_OnAskForPointCleanUp;
                remoteObject.OnAskForRegionOfInterestRequestArrive += remoteObject_OnAskForRegionOfInterestRequestArrive;
                remoteObject.OnAskForRegionOfInterestCleanUp += remoteObject_OnAskForRegionOfInterestCleanUp;
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Failed to create Manual Match Remoting Agent. Further error detail:" + Environment.NewLine + ex.Message,
                    "Manual Match iFast Module");
            }
        }

        /// <summary>
        /// Handles a feature-find request by showing one blue marker in the centre of display quad
        /// `index`. appName is not used here.
        /// </summary>
        private void remoteObject_OnAskForFeatureFindArrive(string appName, ushort index)
        {
            try
            {
                Dispatcher dispatcher = Application.Current.Dispatcher;
                // Remote events arrive on a remoting worker thread. The handler calls itself again
                // on the UI thread through a blocking Invoke and then returns, so the code below
                // always runs on the dispatcher thread. The lambda captures the arguments, so the
                // object array is not read.
                if (!dispatcher.CheckAccess())
                {
                    dispatcher.Invoke(
                        DispatcherPriority.Normal,
                        (SendOrPostCallback)(obj =>
                        {
                            this.remoteObject_OnAskForFeatureFindArrive(appName, index);
                        }),
                        new object[] { appName, index });

                    return;
                }

                ManualMatchViewModel viewModel = ServiceLocator.Current.GetInstance<ManualMatchViewModel>();
                viewModel.SetDisplayQuad(index);

                // RelativeData places shapes in 0–1 coordinates of the display, so (0.5, 0.5) is
                // the centre.
                CoordinateSystemViewModel coordinateSystem = CoordinateSystemViewModels.RelativeData;
                Point point = new Point(0.5, 0.5);

                var shapeArray = new PointShapeViewModel[]
                {
                    CreatePointViewModel(
                        coordinateSystem,
                        point,
                        string.Empty,
                        Colors.Blue,
                        true),
                };
                // Reports the starting marker as an offset from the centre; for (0.5, 0.5) this
                // sends (0, 0). Success is set at once, so the remote side has a valid answer
                // before the operator moves anything.
                remoteObject.SetPositionLocation(point.X - 0.5, point.Y - 0.5);
                remoteObject.OperatorAssistanceSucess = true;

                // Opens an edit session with these shapes and this title; the matching clean-up
                // handler ends it with ShapesEnd.
                viewModel.ShapesBegin(shapeArray, "Place feature");
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "OnAskForFeatureFindArrive failed. Further error detail:" + Environment.NewLine + ex.Message,
                    "Manual Match iFast Module");
            }
        }

        /// <summary>
        /// Ends the feature-find session and sends the marker's final position. If ShapesEnd
        /// returns null, nothing is sent and the values set when the request arrived stay in place.
        /// </summary>
        private void remoteObject_OnAskForFeatureFindCleanUp()
        {
            try
            {
                Dispatcher dispatcher = Application.Current.Dispatcher;
                if (!dispatcher.CheckAccess())
                {
                    dispatcher.Invoke(
                        DispatcherPriority.Normal,
                        (SendOrPostCallback)(obj =>
                        {
                            this.remoteObject_OnAskForFeatureFindCleanUp();
                        }),
                        null);

                    return;
                }

                ManualMatchViewModel viewModel = ServiceLocator.Current.GetInstance<ManualMatchViewModel>();
                var shapeArray = viewModel.ShapesEnd();
                if (shapeArray != null)
                {
                    // Only the first shape is read, because the loop breaks after one pass; a
                    // feature-find session creates only one marker.
                    foreach (PointShapeViewModel shape in shapeArray)
                    {
                        double tarX = shape.Position.X;
                        double tarY = shape.Position.Y;
                        // Convert from 0-1 to [-0.5, 0.5]
                        remoteObject.SetPositionLocation(tarX - 0.5, tarY - 0.5);
                        remoteObject.OperatorAssistanceSucess = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "OnAskForFeatureFindCleanUp failed. Further error detail:" + Environment.NewLine + ex.Message,
                    "Manual Match iFast Module");
            }
        }

        /// <summary>
        /// Handles a point request by laying out noOfPts markers in a horizontal row across the
        /// middle of display quad `index`.
        /// </summary>
        private void remoteObject_OnAskForPointRequestArrive(string appName, ushort index, ushort noOfPts)
        {
            try
            {
                Dispatcher dispatcher = Application.Current.Dispatcher;
                if (!dispatcher.CheckAccess())
                {
                    dispatcher.Invoke(
                        DispatcherPriority.Normal,
                        (SendOrPostCallback)(obj =>
                        {
                            this.remoteObject_OnAskForPointRequestArrive(appName, index, noOfPts);
                        }),
                        new object[] { appName, index, noOfPts });

                    return;
                }

                // Selects the default tool on the editable-graphics layer before the new markers
                // are shown.
                this.SwitchToolToDefault();

                ManualMatchViewModel viewModel = ServiceLocator.Current.GetInstance<ManualMatchViewModel>();

                viewModel.SetDisplayQuad(index);

                // Stored so the clean-up handler can size its result array without the request
                // arguments.
                viewModel.AskForPointCount = noOfPts;

                ushort numberOfPoints = noOfPts;

                CoordinateSystemViewModel coordinateSystem = CoordinateSystemViewModels.RelativeData;

                var shapeArray = new PointShapeViewModel[numberOfPoints];
                // Spaces the points evenly with equal margins. For 3 points the step is 0.25,
                // which gives x = 0.25, 0.5 and 0.75, all at y = 0.5. For 0 points the arrays are
                // empty.
                double stepSize = 1.0 / (numberOfPoints + 1);
                double currentPos = stepSize;

                double[,] positionArray = new double[numberOfPoints, 2];

                for (int i = 0; i < numberOfPoints; i++)
                {
                    string text = string.Empty;
                    // A single point gets no label. With several points they are labelled "1",
                    // "2", … so each can be matched to its colour.
                    if (numberOfPoints > 1)
                    {
                        text = (i + 1).ToString(CultureInfo.InvariantCulture);
                    }
                    // Only the first marker starts selected.
                    bool isSelected = i == 0;

                    shapeArray[i] = CreatePointViewModel(
                        coordinateSystem,
                        new Point(currentPos, 0.5),
                        text,
                        GetColorFromColorPool(i),
                        isSelected);

                    positionArray[i, 0] = currentPos;
                    positionArray[i, 1] = 0.5;

                    currentPos += stepSize;
                }
                // Unlike the clean-up path, these initial positions are sent as raw 0–1 values,
                // with no −0.5 shift.
                remoteObject.SetAskForPointLocation(positionArray);
                remoteObject.OperatorAssistanceSucess = true;

                string title;
                // Zero or one point uses the singular title.
                if (numberOfPoints <= 1)
                {
                    title = "Place point";
                }
                else
                {
                    title = "Place points";
                }
                viewModel.ShapesBegin(shapeArray, title);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "OnAskForPointRequestArrive failed. Further error detail:" + Environment.NewLine + ex.Message,
                    "Manual Match iFast Module");
            }
        }

        /// <summary>
        /// Ends the point session and sends every marker's final position, shifted by −0.5 on each
        /// axis, in the order ShapesEnd returns them.
        /// </summary>
        private void remoteObject_OnAskForPointCleanUp()
        {
            try
            {
                Dispatcher dispatcher = Application.Current.Dispatcher;
                if (!dispatcher.CheckAccess())
                {
                    dispatcher.Invoke(
                        DispatcherPriority.Normal,
                        (SendOrPostCallback)(obj =>
                        {
                            this.remoteObject_OnAskForPointCleanUp();
                        }),
                        null);

                    return;
                }

                ManualMatchViewModel viewModel = ServiceLocator.Current.GetInstance<ManualMatchViewModel>();

                // Read before ShapesEnd and reset at the end, so the next request starts from
                // zero.
                ushort numberOfPoints = viewModel.AskForPointCount;

                var shapeArray = viewModel.ShapesEnd();

                if (shapeArray != null)
                {
                    // The array is sized from the stored count, so ShapesEnd must return no more
                    // shapes than that. An extra shape would throw on the write and only show the
                    // message box; fewer shapes leave trailing rows at 0.
                    double[,] Locations = new double[numberOfPoints, 2];
                    int outputLocationIndex = 0;

                    foreach (PointShapeViewModel shape in shapeArray)
                    {
                        // A marker left at its start of (0.25, 0.5) is reported as (−0.25, 0).
                        Locations[outputLocationIndex, 0] = shape.Position.X - 0.5;
                        Locations[outputLocationIndex, 1] = shape.Position.Y - 0.5;
                        outputLocationIndex++;
                    }
                    remoteObject.SetAskForPointLocation(Locations);
                    remoteObject.OperatorAssistanceSucess = true;
                }
                // Reset even when ShapesEnd returns null.
                viewModel.AskForPointCount = 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "OnAskForPointCleanUp failed. Further error detail:" + Environment.NewLine + ex.Message,
                    "Manual Match iFast Module");
            }
        }

        /// <summary>
        /// Handles a region-of-interest request by laying out noOfRect square rectangles in a
        /// horizontal row across the middle of display quad `index`.
        /// </summary>
        private void remoteObject_OnAskForRegionOfInterestRequestArrive(string appName, ushort index, ushort noOfRect)
        {
            try
            {
                Dispatcher dispatcher = Application.Current.Dispatcher;
                if (!dispatcher.CheckAccess())
                {
                    dispatcher.Invoke(
                        DispatcherPriority.Normal,
                        (SendOrPostCallback)(obj =>
                        {
                            this.remoteObject_OnAskForRegionOfInterestRequestArrive(appName, index, noOfRect);
                        }),
                        new object[] { appName, index, noOfRect });

                    return;
                }

                ManualMatchViewModel viewModel = ServiceLocator.Current.GetInstance<ManualMatchViewModel>();

                viewModel.SetDisplayQuad(index);

                viewModel.AskForRegionofInterestCount = noOfRect;

                ushort numberOfRectangles = noOfRect;

                CoordinateSystemViewModel coordinateSystem = CoordinateSystemViewModels.RelativeData;
                var shapeArray = new RectangleShapeViewModel[numberOfRectangles];

                // Same spacing as the point request. For 2 rectangles the step is 1/3, so the
                // centres are at x ≈ 0.333 and 0.667.
                double stepSize = 1.0 / (numberOfRectangles + 1);
                double currentPos = stepSize;
                // Each side is 1/(2n) of the display. For n = 2 that is 0.25, so neighbouring
                // squares never overlap, because the side is always smaller than the step 1/(n+1).
                double rectWidth = 1.0 / (2 * numberOfRectangles);
                double rectHeight = 1.0 / (2 * numberOfRectangles);

                double[,] Locations = new double[numberOfRectangles, 4];

                for (int i = 0; i < numberOfRectangles; i++)
                {
                    // Converts the centre to a top-left corner for Rect. For n = 2 the first
                    // rectangle is (0.208, 0.375, 0.25, 0.25).
                    double rectX = currentPos - (rectWidth / 2.0);
                    double rectY = 0.5 - (rectHeight / 2.0);

                    // Rectangles are always labelled, even when there is only one.
                    string text = (i + 1).ToString(CultureInfo.InvariantCulture);

                    shapeArray[i] = CreateRectangleViewModel(
                        coordinateSystem,
                        new Rect(rectX, rectY, rectWidth, rectHeight),
                        false,
                        text);
                    // Each row sends centre x, centre y, width and height in unshifted 0–1 units.
                    Locations[i, 0] = currentPos;
                    Locations[i, 1] = 0.5;
                    Locations[i, 2] = rectWidth;
                    Locations[i, 3] = rectHeight;

                    currentPos += stepSize;
                }
                // As with points, success is flagged immediately after the initial layout.
                remoteObject.SetAskForRegionOfInterest(Locations);
                remoteObject.OperatorAssistanceSucess = true;

                string title;
                if (numberOfRectangles <= 1)
                {
                    title = "Place region of interest";
                }
                else
                {
                    title = "Place regions of interest";
                }
                viewModel.ShapesBegin(shapeArray, title);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "OnAskForRegionOfInterestRequestArrive failed. Further error detail:" + Environment.NewLine + ex.Message,
                    "Manual Match iFast Module");
            }
        }

        /// <summary>
        /// Ends the region session and returns each rectangle's final geometry in the order
        /// ShapesEnd returns them.
        /// </summary>
        private void remoteObject_OnAskForRegionOfInterestCleanUp()
        {
            try
            {
                Dispatcher dispatcher = Application.Current.Dispatcher;
                if (!dispatcher.CheckAccess())
                {
                    dispatcher.Invoke(
                        DispatcherPriority.Normal,
                        (SendOrPostCallback)(obj =>
                        {
                            this.remoteObject_OnAskForRegionOfInterestCleanUp();
                        }),
                        null);

                    return;
                }

                ManualMatchViewModel viewModel = ServiceLocator.Current.GetInstance<ManualMatchViewModel>();

                ushort numberOfrec = viewModel.AskForRegionofInterestCount;

                var shapeArray = viewModel.ShapesEnd();

                if (shapeArray != null)
                {
                    // Sized from the count stored at request time, so the same rule on the number
                    // of returned shapes applies as in the point clean-up.
                    double[,] Locations = new double[numberOfrec, 4];
                    int outputIndex = 0;

                    foreach (RectangleShapeViewModel shape in shapeArray)
                    {
                        // These rows hold the Rect's X, Y, Width and Height exactly as the shape
                        // stores them, with no conversion.
                        Locations[outputIndex, 0] = shape.Rectangle.X;
                        Locations[outputIndex, 1] = shape.Rectangle.Y;
                        Locations[outputIndex, 2] = shape.Rectangle.Width;
                        Locations[outputIndex, 3] = shape.Rectangle.Height;

                        outputIndex++;
                    }
                    remoteObject.SetAskForRegionOfInterest(Locations);
                    remoteObject.OperatorAssistanceSucess = true;
                }
                // Cleared even if the session returned no shapes.
                viewModel.AskForRegionofInterestCount = 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "OnAskForRegionOfInterestCleanUp failed. Further error detail:" + Environment.NewLine + ex.Message,
                    "Manual Match iFast Module");
            }
        }

        #endregion Remoting

        #region ViewModel Factory

        /// <summary>
        /// Builds one manual-match point marker and applies the shared label layout. An empty text
        /// still goes through SetText.
        /// </summary>
        private static PointShapeViewModel CreatePointViewModel(
          CoordinateSystemViewModel coordinateSystem,
          Point point,
          string text,
          Color crossColor,
          bool isSelected = false)
        {
            ManualMatchPointShapeViewModel vm = new ManualMatchPointShapeViewModel()
            {
                IsSelected = isSelected,
                CoordinateSystem = coordinateSystem,
                Position = point,
                CrossColor = crossColor,
            };

            SetText(vm, text);

            return vm;
        }

        /// <summary>
        /// Colours repeat every five points: index 0 is blue, 4 is orange and 5 is blue again.
        /// </summary>
        private static Color GetColorFromColorPool(int index)
        {
            var colorPool = new Color[]
            {
                Colors.Blue,
                Colors.LimeGreen,
                Colors.Red,
                Colors.Magenta,
                Colors.Orange
            };
            int poolSize = colorPool.Length;
            int poolIndex = index % poolSize;

            return colorPool[poolIndex];
        }

        /// <summary>
        /// Builds one manual-match rectangle. The label and its layout are applied only when text
        /// is non-empty.
        /// </summary>
        private static RectangleShapeViewModel CreateRectangleViewModel(
             CoordinateSystemViewModel coordinateSystem,
             Rect rectangle,
             bool canRotate,
             string text)
        {
            var vm = new ManualMatchRectangleShapeViewModel()
            {
                CoordinateSystem = coordinateSystem,
                Rectangle = rectangle,
                CanRotate = canRotate,
            };
            if (!string.IsNullOrEmpty(text))
            {
                SetText(vm, text);
            }

            return vm;
        }

        /// <summary>
        /// Places the label at the shape's bottom-right point, anchored by the label's own top-left
        /// corner, so the text sits below and to the right.
        /// </summary>
        private static void SetText(ShapeViewModel vm, string text)
        {
            vm.Text = text;
            vm.TextPlacementX = System.Windows.Media.AlignmentX.Right;
            vm.TextPlacementY = System.Windows.Media.AlignmentY.Bottom;
            vm.TextPlacementAlignmentX = System.Windows.Media.AlignmentX.Left;
            vm.TextPlacementAlignmentY = System.Windows.Media.AlignmentY.Top;
        }

        /// <summary>
        /// Finds the first editable-graphics layer on the selected display and selects that layer's
        /// default tool. If there is no such layer, nothing changes.
        /// </summary>
        public void SwitchToolToDefault()
        {
            var displayArea = ServiceLocator.Current.GetInstance<IDisplayAreaViewModel>();

            // The `as` cast after FirstOrDefault yields null both when no layer matches and when
            // the list is empty, and the check below covers both cases.
            var viewModel = displayArea.Displays.SelectedItem
                .Layers.FirstOrDefault(vm => vm is EditableGraphicsLayerViewModel<IImageDisplayViewModel>)
                as EditableGraphicsLayerViewModel<IImageDisplayViewModel>;
            if (viewModel != null)
            {
                ToolViewModel defaultTool = viewModel.Tools.DefaultTool;
                viewModel.Tools.SelectedItem = defaultTool;
            }
        }
        #endregion ViewModel Factory
    }
}
