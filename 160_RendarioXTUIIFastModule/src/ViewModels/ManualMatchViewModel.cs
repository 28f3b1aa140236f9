/*
 * Runs a shape-editing session on one image display. ShapesBegin adds the shared Layer to the
 * chosen display, makes it the exclusive input layer and loads the shapes; ShapesEnd hands the
 * same shapes back and detaches the layer. Begin and End must alternate, which CanShapesBegin and
 * CanShapesEnd enforce, and the two commands wrap these methods so UI callers pass data objects
 * instead. SetDisplayQuad picks which of the first four displays the next session uses.
 */
using System;
using System.Collections.Generic;

using Rendario.Sdb.ShellInterfaces.ViewModels.Displays;
using Rendario.Sdb.ShellInterfaces.ViewModels.Displays.Layers;
using Rendario.Wpf.Collections;
using Rendario.Wpf.Commands;
using Rendario.Wpf.DisplayControls.ViewModels.Displays.Layers.EditableGraphics.Graphics;
using Rendario.Wpf.ViewModels;
using Microsoft.Practices.ServiceLocation;

namespace Rendario.XTUI.IFastModule.ViewModels
{
    public class ManualMatchViewModel : ViewModel
    {
        #region Fields

        /// <summary>
        /// Display list from the display area service; ShapesBegin makes the chosen display its
        /// SelectedItem.
        /// </summary>
        private readonly INotifyingSelectableKeyedList<IImageDisplayViewModel, string> displays;

        /// <summary>
        /// Target display for the next session, starting at index 0; ShapesEnd works against
        /// whatever this holds when it is called.
        /// </summary>
        private IImageDisplayViewModel display;

        private UIDelegateCommand<ManualMatchViewModel, ShapesBeginData> shapesBeginCommand;

        private UIDelegateCommand<ManualMatchViewModel, ShapesEndData> shapesEndCommand;

        //Point ask for graphicspoint count during pattern match.
        private ushort askForPointCount = 0;

        //ROI regions ask for count during pattern match
        private ushort askForRegionofInterestCount = 0;

        #endregion

        internal ManualMatchLayerViewModel Layer { get; private set; }

        internal ManualMatchViewModel()
        {
            Layer = new ManualMatchLayerViewModel();
            displays = ServiceLocator.Current.GetInstance<IDisplayAreaViewModel>().Displays;
            display = displays[0];
            // Ties CanShapesBegin to the display's ExclusiveInputLayer and calls
            // OnCanShapesChanged when it changes, so both commands requery.
            RegisterPropertyValueChange(() => CanShapesBegin, () => display.ExclusiveInputLayer, OnCanShapesChanged);
            InitShapesCommands();
        }

        public ushort AskForPointCount
        {
            get
            {
                return askForPointCount;
            }
            set
            {
                askForPointCount = value;
            }
        }

        public ushort AskForRegionofInterestCount
        {
            get
            {
                return askForRegionofInterestCount;
            }
            set
            {
                askForRegionofInterestCount = value;
            }
        }

        public void SetDisplayQuad(int quad)
        {
            // Values other than 0 to 3 leave the current display unchanged; SetDisplayQuad(5), for
            // example, does nothing. Switch only between sessions, since ShapesEnd detaches the
            // layer from whichever display is current at that point.
            switch (quad)
            {
                case 0:                    
                    display = displays[0];
                    break;
                case 1:
                    display = displays[1];
                    break;
                case 2:
                    display = displays[2];
                    break;
                case 3:
                    display = displays[3];
                    break;
                default:
                    break;
            }
        }        

        #region Shapes

        public bool CanShapesBegin
        {
            // True only when no shapes are loaded and no layer holds exclusive input on the
            // current display.
            get { return Layer.Shapes == null && display.ExclusiveInputLayer == null; }
        }

        public IUICommand ShapesBeginCommand
        {
            get { return shapesBeginCommand; }
        }

        public bool CanShapesEnd
        {
            get { return Layer.Shapes != null; }
        }

        public IUICommand ShapesEndCommand
        {
            get { return shapesEndCommand; }
        }

        public void ShapesBegin(IEnumerable<ShapeViewModel> shapes, string message)
        {
            if (!CanShapesBegin)
            {
                throw new InvalidOperationException("Previous shapes are being edited. End it first."); 
            }
            // The state check runs before this, so a null shapes argument during an active session
            // reports the state error first.
            ValidationHelper.ValidateNonNull(shapes, "shapes");
            // The display is selected and the layer attached and given exclusive input before
            // shapes are assigned, so the shapes fill Graphics on a layer that is already
            // attached.
            displays.SelectedItem = display;
            display.Layers.Add(Layer);
            display.ExclusiveInputLayer = Layer;
            Layer.Shapes = shapes;
            Layer.Message = message;
            // Shapes is now non-null, which flips both command states.
            OnCanShapesChanged();
        }

        /// <summary>
        /// Returns the same shapes instance that was edited, then detaches the layer. The display's
        /// exclusive input layer is reset here when it still points to this layer.
        /// </summary>
        public IEnumerable<ShapeViewModel> ShapesEnd()
        {
            if (!CanShapesEnd)
            {
                throw new InvalidOperationException("Shape is not being edited.");
            }
            //* Get the shapes
            IEnumerable<ShapeViewModel> toReturn = Layer.Shapes;
            //* clear the shapes
            Layer.Shapes = null;
            Layer.Message = null;
            if (display.ExclusiveInputLayer == Layer)
            {
                display.ExclusiveInputLayer = null;
            }
            // The layer is removed only after Shapes was cleared, which also emptied its Graphics.
            display.Layers.Remove(Layer);
            OnCanShapesChanged();
            return toReturn; 
        }

        private void InitShapesCommands()
        {
            // The begin command calls CreateShapes only when it executes, so a fresh set of shapes
            // is built for each session.
            shapesBeginCommand = CommandFactory.CreateMethodCommand<ManualMatchViewModel, ShapesBeginData>(this, p => ShapesBegin(p.CreateShapes(), p.Message), p => CanShapesBegin);
            // Resolves to the private overload below, so the caller reads the edited shapes from
            // ShapesEndData.Shapes after executing.
            shapesEndCommand = CommandFactory.CreateMethodCommand<ManualMatchViewModel, ShapesEndData>(this, p => ShapesEnd(p), p => CanShapesEnd);
        }

        private void ShapesEnd(ShapesEndData data)
        {
            data.Shapes = ShapesEnd();
        }

        private void OnCanShapesChanged()
        {
            shapesBeginCommand.RaiseCanExecuteChanged();
            shapesEndCommand.RaiseCanExecuteChanged();
        }

        #endregion

        /// <summary>
        /// Command parameter for starting a session; the factory must be non-null, while Message
        /// may be null and becomes the layer's text.
        /// </summary>
        public class ShapesBeginData
        {
            public ShapesBeginData(Func<IEnumerable<ShapeViewModel>> createShapes, string message)
            {
                ValidationHelper.ValidateNonNull(createShapes, "createShapes");
                CreateShapes = createShapes;
                Message = message;
            }
            public Func<IEnumerable<ShapeViewModel>> CreateShapes { get; private set; }
            public string Message { get; private set; }
        }

        /// <summary>
        /// Output holder that the end command fills with the shapes that were edited.
        /// </summary>
        public class ShapesEndData
        {
            public IEnumerable<ShapeViewModel> Shapes { get; set; }
        }
    }
}
