/*
 * A menu toggle button that opens its own context menu on click, at least as wide as the button.
 * It switches between a normal and a highlighted style resource according to IsHighlighted.
 * AddMenuItem skips a new item whose string header equals one already present.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using UnifiedUI.Utils.Helpers;

namespace UnifiedUI.Controls
{
    public class NodeMenuToggleButton : MenuToggleButton
    {
        private const string _nodeMenuToggleButtonStyle = "NodeMenuToggleButtonStyle";
        private const string _nodeMenuToggleButtonHighLightStyle = "NodeMenuToggleButtonHighLightStyle";

        public NodeMenuToggleButton(): base()
        {
            this.Loaded += NodeMenuToggleButton_Loaded;
            this.ContextMenu = new ContextMenu();
        }

        private void NodeMenuToggleButton_Loaded(object sender, RoutedEventArgs e)
        {
            SetNodeMenuToggleButtonStyle();
        }

        bool _isHighlighted = false;
        public bool IsHighlighted
        {
            get { return _isHighlighted;  }
            set 
            {
                _isHighlighted = value;
                SetNodeMenuToggleButtonStyle();
            }
        }

        private void SetNodeMenuToggleButtonStyle()
        {
            string styleResourceKey = IsHighlighted ? _nodeMenuToggleButtonHighLightStyle : _nodeMenuToggleButtonStyle;
            // SetResourceReference ties the style to the resource key, so a later change of that
            // resource is picked up.
            this.SetResourceReference(Control.StyleProperty, styleResourceKey);
        }

        protected override void OnClick()
        {
            // base.OnClick is not called, so a click only opens the menu.
            if (this.ContextMenu != null) 
            {
                this.ContextMenu.IsOpen = true;
                this.ContextMenu.MinWidth = this.ActualWidth;
            }
        }

        internal void AddMenuItem(MenuItem menuItem)
        {
            // Stays true unless an existing item has an equal, non-null string header, so items
            // with non-string headers are added every time.
            bool exist = true;
            string header = menuItem.Header as string;

            foreach (var item in this.ContextMenu.Items) 
            {
                string h = (item as MenuItem).Header as string;
                if (h != null && header != null && h.Equals(header))
                {
                    exist = false;
                }
            }

            if (exist)
            {
                this.ContextMenu.Items.Add(menuItem); 
            }
        }
    }
}
