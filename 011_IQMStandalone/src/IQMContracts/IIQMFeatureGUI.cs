using System.Windows;

namespace IQMContracts
{
    /// <summary>
    /// A plug-in of the IQM program that shows a control in its main window.
    /// </summary>
    public interface IIQMFeatureGUI
    {
        /// <summary>
        /// The control that the main window adds to its panel.
        /// </summary>
        UIElement IQMControl { get; }
    }
}
