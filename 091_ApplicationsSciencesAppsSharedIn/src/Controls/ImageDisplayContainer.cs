/*
 * A content control with a two-pixel border whose brush follows the IsSelected dependency
 * property: it gets the system highlight brush when true and no brush when false.
 */
using System.Windows;
using System.Windows.Controls;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Controls
{
    /// <summary>
    /// Holds one image display of a layout of several; the selected one is highlighted by its border.
    /// </summary>
    public class ImageDisplayContainer : ContentControl
    {
        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register(nameof(IsSelected), typeof(bool), typeof(ImageDisplayContainer), new PropertyMetadata(false, OnIsSelectedChanged));

        public ImageDisplayContainer()
        {
            BorderThickness = new Thickness(2);
        }

        public bool IsSelected
        {
            get => (bool)GetValue(IsSelectedProperty);
            set => SetValue(IsSelectedProperty, value);
        }

        /// <summary>
        /// WPF calls this only when the value changes, so the border keeps its default brush until
        /// IsSelected first becomes true.
        /// </summary>
        private static void OnIsSelectedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ImageDisplayContainer)d).BorderBrush = (bool)e.NewValue ? SystemColors.HighlightBrush : null;
        }
    }
}
