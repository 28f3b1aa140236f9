/*
 * Builds WPF cursors from .cur files embedded as resources in the UnifiedUI.Assets assembly, one
 * static property per cursor. Each property pairs with a string constant below that holds the
 * relative pack URI of its file, and the getter resolves that URI through
 * Application.GetResourceStream and wraps the returned stream in a new Cursor. No state is kept
 * between calls, so the properties can be read in any order.
 */
using System;
using System.Windows.Input;

namespace UnifiedUI.Assets {
    /// <summary>
    /// Holds only static members, so callers use it as a catalogue of cursors rather than creating
    /// instances of it.
    /// </summary>
    public sealed class UUICursors {
        /// <summary>
        /// Each read runs the full chain again: the constant becomes a relative Uri,
        /// GetResourceStream locates the embedded file, and its Stream feeds the Cursor
        /// constructor. Reading ActionAdd twice gives two separate Cursor objects loaded from the
        /// same file, so code that needs one shared instance should store the result itself.
        /// </summary>
        public static Cursor ActionAdd { get => new Cursor(System.Windows.Application.GetResourceStream(new Uri(ActionAddPath, UriKind.Relative)).Stream); }
        public static Cursor ActionDelete { get => new Cursor(System.Windows.Application.GetResourceStream(new Uri(ActionDeletePath, UriKind.Relative)).Stream); }
        public static Cursor ActionRotateClockwise { get => new Cursor(System.Windows.Application.GetResourceStream(new Uri(ActionRotateClockwisePath, UriKind.Relative)).Stream); }
        /// <summary>
        /// The hand cursors follow the same pattern, so a new cursor needs both a property here and
        /// a matching path constant below.
        /// </summary>
        public static Cursor HandGrab { get => new Cursor(System.Windows.Application.GetResourceStream(new Uri(HandGrabPath, UriKind.Relative)).Stream); }
        public static Cursor HandPan { get => new Cursor(System.Windows.Application.GetResourceStream(new Uri(HandPanPath, UriKind.Relative)).Stream); }
        public static Cursor PickCircle { get => new Cursor(System.Windows.Application.GetResourceStream(new Uri(PickCirclePath, UriKind.Relative)).Stream); }
        public static Cursor PickContrast { get => new Cursor(System.Windows.Application.GetResourceStream(new Uri(PickContrastPath, UriKind.Relative)).Stream); }
        public static Cursor PickLasso { get => new Cursor(System.Windows.Application.GetResourceStream(new Uri(PickLassoPath, UriKind.Relative)).Stream); }
        public static Cursor PickLassoMinus { get => new Cursor(System.Windows.Application.GetResourceStream(new Uri(PickLassoMinusPath, UriKind.Relative)).Stream); }
        public static Cursor PickLassoPlus { get => new Cursor(System.Windows.Application.GetResourceStream(new Uri(PickLassoPlusPath, UriKind.Relative)).Stream); }
        /// <summary>
        /// The property name and the constant it reads use the spelling PickMangicwand, and the
        /// file name in that constant uses the same spelling, so all three must be changed
        /// together.
        /// </summary>
        public static Cursor PickMangicwand { get => new Cursor(System.Windows.Application.GetResourceStream(new Uri(PickMangicwandPath, UriKind.Relative)).Stream); }
        public static Cursor PickNeighborhood { get => new Cursor(System.Windows.Application.GetResourceStream(new Uri(PickNeighborhoodPath, UriKind.Relative)).Stream); }
        public static Cursor PickPlus { get => new Cursor(System.Windows.Application.GetResourceStream(new Uri(PickPlusPath, UriKind.Relative)).Stream); }
        /// <summary>
        /// The selection cursors load exactly like the others; only the path constant differs.
        /// </summary>
        public static Cursor SelectGrid { get => new Cursor(System.Windows.Application.GetResourceStream(new Uri(SelectGridPath, UriKind.Relative)).Stream); }
        public static Cursor SelectImage { get => new Cursor(System.Windows.Application.GetResourceStream(new Uri(SelectImagePath, UriKind.Relative)).Stream); }
        public static Cursor SelectRectangle { get => new Cursor(System.Windows.Application.GetResourceStream(new Uri(SelectRectanglePath, UriKind.Relative)).Stream); }
        /// <summary>
        /// The tool cursors are built again on every read, just like the rest, so assigning one of
        /// them in a frequently run handler loads the file each time.
        /// </summary>
        public static Cursor ToolBlow { get => new Cursor(System.Windows.Application.GetResourceStream(new Uri(ToolBlowPath, UriKind.Relative)).Stream); }
        public static Cursor ToolBrush { get => new Cursor(System.Windows.Application.GetResourceStream(new Uri(ToolBrushPath, UriKind.Relative)).Stream); }
        public static Cursor ToolCamera { get => new Cursor(System.Windows.Application.GetResourceStream(new Uri(ToolCameraPath, UriKind.Relative)).Stream); }
        public static Cursor ToolEraser { get => new Cursor(System.Windows.Application.GetResourceStream(new Uri(ToolEraserPath, UriKind.Relative)).Stream); }
        public static Cursor ToolMagnify { get => new Cursor(System.Windows.Application.GetResourceStream(new Uri(ToolMagnifyPath, UriKind.Relative)).Stream); }
        public static Cursor ToolPen { get => new Cursor(System.Windows.Application.GetResourceStream(new Uri(ToolPenPath, UriKind.Relative)).Stream); }
        public static Cursor ViewerInteract { get => new Cursor(System.Windows.Application.GetResourceStream(new Uri(ViewerInteractPath, UriKind.Relative)).Stream); }
        public static Cursor ViewerNavigate { get => new Cursor(System.Windows.Application.GetResourceStream(new Uri(ViewerNavigatePath, UriKind.Relative)).Stream); }
        public static Cursor ViewerPan { get => new Cursor(System.Windows.Application.GetResourceStream(new Uri(ViewerPanPath, UriKind.Relative)).Stream); }
        /// <summary>
        /// ViewerZoomZ reads ViewerZoomZPath, whose file name ends in zoom.z.cur, so the name of
        /// the constant and the name of the file do not match one to one.
        /// </summary>
        public static Cursor ViewerZoomZ { get => new Cursor(System.Windows.Application.GetResourceStream(new Uri(ViewerZoomZPath, UriKind.Relative)).Stream); }

        /// <summary>
        /// Each path has the form /AssemblyName;component/folder/file, which WPF resolves against
        /// the named assembly's embedded resources rather than the file system. The getters pass
        /// UriKind.Relative, so these strings must stay relative and must not start with a scheme.
        /// Because they are const, C# copies their values into any assembly that references them,
        /// and a changed path reaches such assemblies only when they are recompiled.
        /// </summary>
        public const string ActionAddPath = @"/UnifiedUI.Assets;component/Cursors/action.add.cur";
        public const string ActionDeletePath = @"/UnifiedUI.Assets;component/Cursors/action.delete.cur";
        public const string ActionRotateClockwisePath = @"/UnifiedUI.Assets;component/Cursors/action.rotate.clockwise.cur";
        public const string HandGrabPath = @"/UnifiedUI.Assets;component/Cursors/hand.grab.cur";
        public const string HandPanPath = @"/UnifiedUI.Assets;component/Cursors/hand.pan.cur";
        public const string PickCirclePath = @"/UnifiedUI.Assets;component/Cursors/pick.circle.cur";
        public const string PickContrastPath = @"/UnifiedUI.Assets;component/Cursors/pick.contrast.cur";
        public const string PickLassoPath = @"/UnifiedUI.Assets;component/Cursors/pick.lasso.cur";
        public const string PickLassoMinusPath = @"/UnifiedUI.Assets;component/Cursors/pick.lasso.minus.cur";
        public const string PickLassoPlusPath = @"/UnifiedUI.Assets;component/Cursors/pick.lasso.plus.cur";
        /// <summary>
        /// The file name here must match the name of the embedded file exactly, including its
        /// spelling.
        /// </summary>
        public const string PickMangicwandPath = @"/UnifiedUI.Assets;component/Cursors/pick.mangicwand.cur";
        public const string PickNeighborhoodPath = @"/UnifiedUI.Assets;component/Cursors/pick.neighborhood.cur";
        public const string PickPlusPath = @"/UnifiedUI.Assets;component/Cursors/pick.plus.cur";
        public const string SelectGridPath = @"/UnifiedUI.Assets;component/Cursors/select.grid.cur";
        public const string SelectImagePath = @"/UnifiedUI.Assets;component/Cursors/select.image.cur";
        public const string SelectRectanglePath = @"/UnifiedUI.Assets;component/Cursors/select.rectangle.cur";
        public const string ToolBlowPath = @"/UnifiedUI.Assets;component/Cursors/tool.blow.cur";
        public const string ToolBrushPath = @"/UnifiedUI.Assets;component/Cursors/tool.brush.cur";
        public const string ToolCameraPath = @"/UnifiedUI.Assets;component/Cursors/tool.camera.cur";
        public const string ToolEraserPath = @"/UnifiedUI.Assets;component/Cursors/tool.eraser.cur";
        public const string ToolMagnifyPath = @"/UnifiedUI.Assets;component/Cursors/tool.magnify.cur";
        public const string ToolPenPath = @"/UnifiedUI.Assets;component/Cursors/tool.pen.cur";
        public const string ViewerInteractPath = @"/UnifiedUI.Assets;component/Cursors/viewer.interact.cur";
        public const string ViewerNavigatePath = @"/UnifiedUI.Assets;component/Cursors/viewer.navigate.cur";
        public const string ViewerPanPath = @"/UnifiedUI.Assets;component/Cursors/viewer.pan.cur";
        /// <summary>
        /// Adding a file to the Cursors folder has no effect here until it gets both a constant and
        /// a property.
        /// </summary>
        public const string ViewerZoomZPath = @"/UnifiedUI.Assets;component/Cursors/viewer.zoom.z.cur";
    }
}
