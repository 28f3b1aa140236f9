/*
 * Reserves room in a tab header for heavier text and binds the header text's font weight to the
 * tab item's IsSelected. The behavior must sit on a Border whose templated parent is a TabItem. On
 * load, each TextBlock and TextBox inside is set to SemiBold and measured, the width is reserved,
 * and the original weight is put back. Then FontWeight is bound to IsSelected through a new
 * BooleanToFontWeightConverter holding that original weight and the highlight flag.
 * SetIsHighlighted later pushes a new flag into those converters, which is how TabControlBehaviors
 * reaches headers already loaded.
 */
using Microsoft.Xaml.Behaviors;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using UnifiedUI.Controls.Converters;
using UnifiedUI.Utils.Helpers;

namespace UnifiedUI.Controls.Behaviors
{
    public class TabItemBehaviors : Behavior<FrameworkElement>
    {
        public static readonly DependencyProperty IsHighlightedProperty =
            DependencyProperty.RegisterAttached("IsHighlighted", typeof(bool), typeof(TabItemBehaviors),
            new UIPropertyMetadata(false));

        public static bool GetIsHighlighted(TabItem tabItem)
        {
            return (bool)tabItem.GetValue(IsHighlightedProperty);
        }

        public static void SetIsHighlighted(TabItem tabItem, bool value)
        {
            // The flag is also copied into each converter, because the bindings watch only
            // IsSelected. A change of IsHighlighted alone would not re-run the conversion, so
            // UpdateTarget forces it.
            tabItem.SetValue(IsHighlightedProperty, value);

            // Before the header has loaded, no bound text elements exist. TabItem_Loaded then
            // reads the stored flag when it creates the converters.
            foreach (TextBlock textBlock in TreeHelper.FindVisualChildren<TextBlock>(tabItem))
            {
                BindingExpression fontWeightBindingExpression = textBlock.GetBindingExpression(TextBlock.FontWeightProperty);
                if (fontWeightBindingExpression != null)
                {
                    if (fontWeightBindingExpression.ParentBinding.Converter is BooleanToFontWeightConverter converter)
                    {
                        converter.IsTabHighlighted = value;
                        fontWeightBindingExpression.UpdateTarget();
                    }
                }
            }

            foreach (TextBox textBox in TreeHelper.FindVisualChildren<TextBox>(tabItem))
            {
                // TextBlock.FontWeightProperty and Control.FontWeightProperty are the same
                // DependencyProperty, both added as owners of TextElement's, so this finds the
                // binding set on the text box.
                BindingExpression fontWeightBindingExpression = textBox.GetBindingExpression(TextBlock.FontWeightProperty);
                if (fontWeightBindingExpression != null)
                {
                    if (fontWeightBindingExpression.ParentBinding.Converter is BooleanToFontWeightConverter converter)
                    {
                        converter.IsTabHighlighted = value;
                        fontWeightBindingExpression.UpdateTarget();
                    }
                }
            }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            // The setup waits for Loaded so that the template's visual children exist for
            // FindVisualChildren.
            this.AssociatedObject.Loaded += TabItem_Loaded;
        }

        protected override void OnDetaching()
        {
            this.AssociatedObject.Loaded -= TabItem_Loaded;

            base.OnDetaching();
        }

        private void TabItem_Loaded(object sender, RoutedEventArgs e)
        {
            // Any other associated element, or a Border outside a TabItem template, is left
            // unchanged.
            if (sender is Border border)
            {
                if (border.TemplatedParent is TabItem tabItem)
                {

                    // Each text element gets its own IsSelected binding with its own converter,
                    // because a binding that is already in use cannot be changed.
                    Binding isSelectedBinding = new Binding("IsSelected");
                    isSelectedBinding.Source = tabItem;
                    isSelectedBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

                    foreach (TextBlock textBlock in TreeHelper.FindVisualChildren<TextBlock>(border))
                    {
                        FontWeight defaultFontWeight = textBlock.FontWeight;

                        // UpdateLayout makes DesiredSize reflect the SemiBold text. For example, a
                        // header 60px wide at normal weight and 64px at SemiBold gets MinWidth 64,
                        // so it does not grow when the weight changes.
                        textBlock.FontWeight = FontWeights.SemiBold;
                        textBlock.UpdateLayout();
                        border.MinWidth = border.DesiredSize.Width;

                        // The original weight is restored before binding, and is also handed to
                        // the converter as DefaultFontWeight.
                        textBlock.FontWeight = defaultFontWeight;

                        // The highlight flag is captured as it is at load time; later changes
                        // reach this converter only through SetIsHighlighted.
                        IValueConverter converter = new BooleanToFontWeightConverter { DefaultFontWeight = defaultFontWeight, IsTabHighlighted = GetIsHighlighted(tabItem) };
                        isSelectedBinding = new Binding("IsSelected") { Source = tabItem, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged, Converter = converter };

                        textBlock.SetBinding(TextBlock.FontWeightProperty, isSelectedBinding);
                    }
                    foreach (TextBox tabItemTextBox in TreeHelper.FindVisualChildren<TextBox>(border))
                    {
                        FontWeight defaultFontWeight = tabItemTextBox.FontWeight;

                        tabItemTextBox.FontWeight = FontWeights.SemiBold;
                        border.UpdateLayout();
                        // For a text box, the reserved width goes on the text box itself, measured
                        // from the whole border at SemiBold.
                        tabItemTextBox.MinWidth = border.DesiredSize.Width;
                        tabItemTextBox.FontWeight = defaultFontWeight;

                        IValueConverter converter = new BooleanToFontWeightConverter { DefaultFontWeight = defaultFontWeight, IsTabHighlighted = GetIsHighlighted(tabItem) };
                        isSelectedBinding = new Binding("IsSelected") { Source = tabItem, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged, Converter = converter };

                        tabItemTextBox.SetBinding(Control.FontWeightProperty, isSelectedBinding);
                    }
                }
            }
        }
    }
}
