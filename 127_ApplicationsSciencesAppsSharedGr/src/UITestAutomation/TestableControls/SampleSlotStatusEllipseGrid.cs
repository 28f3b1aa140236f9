namespace Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.UITestAutomation.TestableControls {
	using System.Windows;
	using System.Windows.Automation.Peers;
	using System.Windows.Controls;
	using System.Windows.Media;

	/// <summary>
	/// UITest testability for the SampleSlotStatusEllipseGrid control.
	/// This control inherits from Grid which isn't given a default AutomationPeer in WPF.
	/// In order for UITest modules to access the control, this custom peer is required.
	/// This control and its accompanying automation peer are not required to function with
	/// actual user inputs in use within the application, and are used exclusively for
	/// access within a UITest environment.
	/// </summary>
    public class SampleSlotStatusEllipseGrid : Grid {
        /// <summary>
        /// FillBrush is the value UI tests read through the automation peer, so it defaults to
        /// Transparent rather than null and no property-changed callback is attached.
        /// </summary>
        public static readonly DependencyProperty FillBrushProperty = DependencyProperty.Register(
            nameof(FillBrush),
            typeof(Brush),
            typeof(SampleSlotStatusEllipseGrid),
            new FrameworkPropertyMetadata(Brushes.Transparent, null));
        public Brush FillBrush {
            // The null fallback keeps the peer's Value from throwing when FillBrush has been
            // explicitly set to null.
            get => (Brush) GetValue(FillBrushProperty) ?? Brushes.Transparent;
            set => SetValue(FillBrushProperty, value);
        }

		public SampleSlotStatusEllipseGrid() {
			// Call this function to ensure that any attempt to access an automation peer
			// on this type of UIElement will create the derived custom automation peer from
			// within SampleSlotStatusEllipseGrid.OnCreateAutomationPeer.
			UIElementAutomationPeer.CreatePeerForElement(this);
		}

		/// <summary>
		/// Grid supplies no automation peer of its own, so without this override the control would
		/// not be reachable from UI tests.
		/// </summary>
		protected override AutomationPeer OnCreateAutomationPeer() {
			return new Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.UITestAutomation.AutomationPeers.SampleSlotStatusEllipseGridAutomationPeer(this);
		}
	}
}
