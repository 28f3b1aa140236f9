/*
 * A toggle button that shows PopUpContent in a popup. Each click wraps the content in a styled
 * UserControl, centres the popup on the button and then offsets it to the chosen side. IsChecked
 * is bound to PopUp.IsOpen. On close, the wrapper lets go of the content and its size handler so
 * the same content can be shown again.
 */
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace UnifiedUI.Controls
{
	public class PopOverButton : ToggleButton
	{
		/// <summary>
		/// This key is resolved with FindResource on every click, which throws if the style is
		/// missing.
		/// </summary>
		private const string PopOverButton_PopUpStyle = "PopOverButtonToolTipStyle";
		/// <summary>
		/// The gap, in device-independent units, between the button edge and the popup edge.
		/// </summary>
		private const int margin = 5;

		public Popup PopUp { get; set; }

		public PopOverButton()
		{
			// Takes the implicit ToggleButton style instead of a style of its own.
			SetResourceReference(StyleProperty, typeof(ToggleButton));
			Binding b = new Binding
			{
				Path = new PropertyPath("PopUp.IsOpen"),
				Source = this
			};
			_ = SetBinding(IsCheckedProperty, b);
			PopUp = new Popup();
			PopUp.Opened += PopUp_OffsetUpdate;
			PopUp.Closed += PopUp_Closed;

			_ = UIElementAutomationPeer.CreatePeerForElement(this);
		}
		public Control PopUpContent { get => (Control)GetValue(PopUpContentProperty); set => SetValue(PopUpContentProperty, value); }
		public PopUpPlacementMode PopUpPlacement { get => (PopUpPlacementMode)GetValue(PopUpPlacementProperty); set => SetValue(PopUpPlacementProperty, value); }
		private void PopUp_Closed(object sender, EventArgs e)
		{
			// The wiring is undone only if the wrapper still holds this button's current content.
			if (PopUp.Child is UserControl child)
				if (child.Content == PopUpContent)
				{
					IsChecked = false;
					child.SizeChanged -= PopUp_OffsetUpdate;
					child.Content = null;
				}
		}
		private void PopUp_OffsetUpdate(object sender, EventArgs e)
		{
			// With centre placement, an offset of half the summed sizes plus margin puts the edges
			// margin apart; for example, a 100-wide button and a 60-wide popup placed Right give
			// (100+60)/2+5 = 85. This runs on Opened and whenever the wrapper's size changes.
			switch (PopUpPlacement)
			{
				case PopUpPlacementMode.Left:
					PopUp.HorizontalOffset = -((ActualWidth + ((UserControl)PopUp.Child).ActualWidth) / 2 + margin);
					break;
				case PopUpPlacementMode.Top:
					PopUp.VerticalOffset = -((ActualHeight + ((UserControl)PopUp.Child).ActualHeight) / 2 + margin);
					break;
				case PopUpPlacementMode.Right:
					PopUp.HorizontalOffset = (ActualWidth + ((UserControl)PopUp.Child).ActualWidth) / 2 + margin;
					break;
				case PopUpPlacementMode.Bottom:
					PopUp.VerticalOffset = (ActualHeight + ((UserControl)PopUp.Child).ActualHeight) / 2 + margin;
					break;

			}
		}
		/// <summary>
		/// A new wrapper is built on every click, and StaysOpen false closes the popup on an
		/// outside click.
		/// </summary>
		protected override void OnClick()
		{
			UserControl userControl = new UserControl();
			IsChecked = true;
			userControl.Content = PopUpContent;
			userControl.Style = (Style)FindResource(PopOverButton_PopUpStyle);
			userControl.SizeChanged += PopUp_OffsetUpdate;
			PopUp.Child = userControl;
			PopUp.PlacementTarget = this;
			PopUp.Placement = PlacementMode.Center;
			PopUp.AllowsTransparency = true;
			PopUp.IsOpen = true;
			PopUp.StaysOpen = false;
		}
		public static readonly DependencyProperty PopUpContentProperty = DependencyProperty.Register("PopUpContent", typeof(Control), typeof(PopOverButton), new PropertyMetadata(null));
		public static readonly DependencyProperty PopUpPlacementProperty = DependencyProperty.Register("PopUpPlacement", typeof(PopUpPlacementMode), typeof(PopOverButton), new PropertyMetadata(PopUpPlacementMode.Bottom));
	}
}
