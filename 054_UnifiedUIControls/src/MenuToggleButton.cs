/*
 * Toggle button that opens a context menu below itself, with its checked state bound to whether
 * that menu is open.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;

namespace UnifiedUI.Controls
{

    public class MenuToggleButton : ToggleButton
    {
        public static readonly DependencyProperty DropDownProperty = DependencyProperty.Register(
            "DropDown", typeof(ContextMenu), typeof(MenuToggleButton), new UIPropertyMetadata(null));

        public ContextMenu DropDown
        {
            get { return (ContextMenu)GetValue(DropDownProperty); }
            set { SetValue(DropDownProperty, value); }
        }

        public MenuToggleButton()
        {
            // Binding to this button's own DropDown.IsOpen makes it appear checked while the menu
            // is open and unchecked once it closes.
            var binding = new Binding("DropDown.IsOpen");
            binding.Source = this;
            SetBinding(IsCheckedProperty, binding);
            // Takes the style keyed by the ToggleButton type, giving it the normal toggle button
            // look.
            SetResourceReference(StyleProperty, typeof(ToggleButton));
            UIElementAutomationPeer.CreatePeerForElement(this);
        }

        /// <summary>
        /// The base is not called, so a click never flips IsChecked itself; it only opens the menu,
        /// made at least as wide as the button.
        /// </summary>
        protected override void OnClick()
        {
            if (DropDown != null)
            {
                DropDown.IsOpen = true;
                DropDown.MinWidth = this.ActualWidth;
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            if (DropDown != null)
            {
                // Placement is reapplied on every render, so a menu assigned after construction
                // still opens under this button.
                DropDown.PlacementTarget = this;
                DropDown.Placement = PlacementMode.Bottom;
            }
        }
    }
}
