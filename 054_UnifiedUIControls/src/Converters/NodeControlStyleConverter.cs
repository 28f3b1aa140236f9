/*
 * Picks a Style for a node's container in a ListBox from the node's position: a single-item list,
 * the first item, the last item, or one in between. The values must be a ListBoxItem and its
 * ListBox, and the target must be Style; otherwise InvalidDataException is thrown. The specific
 * styles are looked up by key with TryFindResource. Any that is missing falls back to the implicit
 * NodeControl style.
 */
using UnifiedUI.Models;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace UnifiedUI.Controls.Converters
{
    public class NodeControlStyleConverter : IMultiValueConverter
    {
        #region private constants

        private const string NodeControlInitStyle_ResourceKey = "NodeControlInitStyle";

        private const string NodeControlEndStyle_ResourceKey = "NodeControlEndStyle";

        private const string NodeControlSingleStyle_ResourceKey = "NodeControlSingleStyle";

        private const string InvalidTargetType_Message = "Expected type is System.Windows.Style";

        private const string InvalidValue_Message = "Two values expected. A System.Windows.Controls.ListBoxItem and a System.Windows.Controls.ListBox";

        #endregion

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType != typeof(Style))
            {
                throw new InvalidDataException(InvalidTargetType_Message);
            }

            if (values.Count() == 2 
                && values[0] is ListBoxItem item
                && values[1] is ListBox listBox)
            {
                // If the item's DataContext is not a Node, the index stays 0 and the item is
                // styled as the first. A Node not found in Items gives -1, which gets the default
                // style when there are two or more items.
                int nodeIndex = 0;

                if (item.DataContext is Node node)
                {
                    nodeIndex = listBox.Items.IndexOf(node);

                }

                // FindResource throws when there is no implicit NodeControl style, even if a
                // specific style would have been used.
                Style defaultStyle = listBox.FindResource(typeof(NodeControl)) as Style;

                Style specificStyle = null;

                // The single-item case is tested first, so a one-item list gets the Single style
                // rather than Init. With three items, index 0 gets Init, 1 the default, and 2 End.
                if (listBox.Items.Count == 1)
                {
                    specificStyle = listBox.TryFindResource(NodeControlSingleStyle_ResourceKey) as Style;
                } 
                else if (nodeIndex == 0) 
                {
                    specificStyle = listBox.TryFindResource(NodeControlInitStyle_ResourceKey) as Style;
                }
                else if (nodeIndex == listBox.Items.Count - 1)
                {
                    specificStyle = listBox.TryFindResource(NodeControlEndStyle_ResourceKey) as Style;
                } 

                if (!(specificStyle is null))
                {
                    return specificStyle;
                }
                return defaultStyle;

            }

            throw new InvalidDataException(InvalidValue_Message);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
