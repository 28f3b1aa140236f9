namespace Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.UITestAutomation.AutomationPeers {
	using System;
	using System.Windows;
	using System.Windows.Automation.Peers;
	using System.Windows.Automation.Provider;
	using Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.UITestAutomation.TestableControls;

	/// <summary>
	/// UITest testability for the SampleSlotStatusEllipseGrid control.
	/// This derived peer handles converting the base FrameworkElementAutomationPeer
	/// into the custom behavior required to test this control in a mixed .NET/native code environment.
	/// This peer and its accompanying control are not required to function with
	/// actual user inputs in use within the application, and are used exclusively for
	/// access within a UITest environment.
	/// </summary>
	public class SampleSlotStatusEllipseGridAutomationPeer : FrameworkElementAutomationPeer, IValueProvider {
		public SampleSlotStatusEllipseGridAutomationPeer(FrameworkElement owner) : base(owner) { }

		/// <summary>
		/// Custom is reported because the control does not match any built-in control type.
		/// </summary>
		protected override AutomationControlType GetAutomationControlTypeCore() {
			return AutomationControlType.Custom;
		}

		/// <summary>
		/// Returning this peer for the Value pattern lets tests read the fill brush; every other
		/// pattern falls back to the base behaviour.
		/// </summary>
		public override object GetPattern(PatternInterface patternInterface) {
			if (patternInterface == PatternInterface.Value) {
				return this;
			}
			return base.GetPattern(patternInterface);
		}

		/// <summary>
		/// The name is the owner's type name, so every instance of this control reports the same
		/// name to tests.
		/// </summary>
		protected override string GetNameCore() {
			return Owner.GetType().Name;
		}

		/// <summary>
		/// Required by the IValueProvider interface, but not used and throws if called
		/// </summary>
		/// <param name="value"></param>
		/// <exception cref="NotSupportedException"></exception>
		public void SetValue(string value) {
			throw new NotSupportedException("This function is not supported for this control.");
		}

		/// <summary>
		/// The owner is cast to SampleSlotStatusEllipseGrid, so this peer must only be created for
		/// that control. The value is the brush's string form, which for a solid colour brush is
		/// its colour text.
		/// </summary>
		public string Value => ((SampleSlotStatusEllipseGrid) Owner).FillBrush.ToString();
		/// <summary>
		/// Always read-only, which matches SetValue throwing.
		/// </summary>
		public bool IsReadOnly { get; } = true;
	}
}
