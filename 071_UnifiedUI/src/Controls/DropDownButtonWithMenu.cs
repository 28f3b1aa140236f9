/*
 * A toggle button that opens its DropDown context menu below itself when clicked, and shows
 * checked for as long as that menu is open through the binding of IsChecked to DropDown.IsOpen.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace UnifiedUI.Controls
{
	public class DropDownButtonWithMenu : ToggleButton
	{
		// Using a DependencyProperty as the backing store for DropDown.
		public static readonly DependencyProperty DropDownProperty =
		    DependencyProperty.Register("DropDown", typeof(ContextMenu), typeof(DropDownButtonWithMenu), new UIPropertyMetadata(null));

        public DropDownButtonWithMenu()
            : base()
        {
            var ddToggleBinding = new Binding("DropDown.IsOpen");
            ddToggleBinding.Source = this;
            this.SetBinding(IsCheckedProperty, ddToggleBinding);
        }

	    public ContextMenu DropDown
		{
			get { return (ContextMenu)GetValue(DropDownProperty); }
			set { SetValue(DropDownProperty, value); }
		}

		/// <summary>
		/// Base OnClick is not called, so a click neither toggles IsChecked nor raises Click; the
		/// checked state comes only from the binding.
		/// </summary>
		protected override void OnClick()
		{
            if (DropDown != null)
            {
                DropDown.PlacementTarget = this;
                DropDown.Placement = PlacementMode.Bottom;
                DropDown.IsOpen = true;
            }
		}
	}
}
