/*
 * A content control whose header brush, header text, context menu and image template are
 * dependency properties, so its control template can bind to them. Once the template is applied,
 * it looks up an image button part named PART_InfoButton and hooks its click. Clicking that button
 * opens the Menu just below the button. The Menu is therefore shown only when both the template
 * part and a menu are present.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace UnifiedUI.Controls
{
    /// <summary>
    /// Passing true makes any code that references this type fail to compile, rather than only
    /// raising a warning.
    /// </summary>
    [System.Obsolete("UnifiedUI.Controls.ComponentInfoBox has been deprecated. Please investigate the use of UnifiedUI.Controls.CardControl.", true)]
    public class ComponentInfoBox : ContentControl
    {
        /// <summary>
        /// Assigned only in OnApplyTemplate; stays null when the template has no element of that
        /// name, or it is not an ImageButton.
        /// </summary>
        protected ImageButton InfoButton { get; set; }

        public static readonly DependencyProperty HeaderBrushProperty =
            DependencyProperty.Register("HeaderBrush", typeof(System.Windows.Media.Brush), typeof(ComponentInfoBox), new PropertyMetadata(null));

        public System.Windows.Media.Brush HeaderBrush
        {
            get { return (System.Windows.Media.Brush)GetValue(HeaderBrushProperty); }
            set { SetValue(HeaderBrushProperty, value); }
        }

        public static readonly DependencyProperty TextHeaderProperty =
            DependencyProperty.Register("TextHeader", typeof(string), typeof(ComponentInfoBox), new PropertyMetadata(null));

        public string TextHeader
        {
            get { return (string)GetValue(TextHeaderProperty); }
            set { SetValue(TextHeaderProperty, value); }
        }

        public static readonly DependencyProperty MenuProperty =
            DependencyProperty.Register("Menu", typeof(ContextMenu), typeof(ComponentInfoBox), new PropertyMetadata(null));

        public ContextMenu Menu
        {
            get { return (ContextMenu)GetValue(MenuProperty); }
            set { SetValue(MenuProperty, value); }
        }

        public static readonly DependencyProperty ImageProperty =
            DependencyProperty.Register("Image", typeof(ControlTemplate), typeof(ComponentInfoBox), new PropertyMetadata(null));

        public ControlTemplate Image
        {
            get { return (ControlTemplate)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The "as" cast yields null for a missing part or a part of the wrong type, so a
            // template without this button simply gets no menu behaviour.
            InfoButton = Template.FindName("PART_InfoButton", this) as ImageButton;
            if (InfoButton is object)
            {
                InfoButton.Click += DropDown_Click;
            }
        }

        private void DropDown_Click(object sender, RoutedEventArgs e)
        {
            if (Menu is object)
            {
                // Anchoring to the info button with Bottom placement makes the menu drop down
                // directly under it.
                Menu.PlacementTarget = InfoButton;
                Menu.Placement = PlacementMode.Bottom;
                Menu.IsOpen = true;
            }
        }
    }
}
