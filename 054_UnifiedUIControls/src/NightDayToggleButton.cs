/*
 * Toggle button showing a sun icon while unchecked and a moon icon while checked, each icon
 * applied as a control template found by resource key.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace UnifiedUI.Controls
{
    /// <summary>
    /// Represents a Day/Night Scene tuggle button
    /// </summary>
    public class NightDayToggleButton : ToggleButton
    {
        private const string TransparentSquareToggleButtonStyle = "TransparentSquareToggleButtonStyle";
        private const string SunIcon = "SunIcon";
        private const string MoonIcon = "MoonIcon";
        /// <summary>
        /// Initializes a new instance of Night/Day Toggle Botton
        /// </summary>
        public NightDayToggleButton()
        {
            this.Checked += NightDayToggleButton_Checked;
            this.Unchecked += NightDayToggleButton_Unchecked;

            this.SetResourceReference(StyleProperty, TransparentSquareToggleButtonStyle);
            // Starts with the sun because a new button is unchecked and no Checked event has fired
            // yet to pick an icon.
            this.UpdateCententTemplate(SunIcon);
            UIElementAutomationPeer.CreatePeerForElement(this);
        }

        private void NightDayToggleButton_Unchecked(object sender, RoutedEventArgs e)
        {
            this.UpdateCententTemplate(SunIcon);
        }

        private void NightDayToggleButton_Checked(object sender, RoutedEventArgs e)
        {
            this.UpdateCententTemplate(MoonIcon);
        }

        /// <summary>
        /// Each call replaces Content with a fresh ContentControl whose template is a dynamic
        /// resource reference, so the icon follows resource changes; the negative margin lets it
        /// extend 3 units past the content area on every side.
        /// </summary>
        private void UpdateCententTemplate(string iconName)
        {
            ContentControl contentControl = new ContentControl()
            {
                Margin = new Thickness(-3)
            };
            contentControl.SetResourceReference(TemplateProperty, iconName);
            this.Content = contentControl;
        }

    }
}
