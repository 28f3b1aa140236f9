/*
 * Draws loop arrows for a control whose items sit in a row or column. DrawLoops measures every
 * item in ItemsSource along the control's orientation through the subclass's GetLoopItemInfo. Each
 * Loop turns those sizes into a length and offset, and the resulting path, plus an optional tag
 * pill, goes into _loopsGrid. Each pill re-centres itself and sizes its container once laid out.
 * ManageLoops, reached through the static LoopsChanged callback, clears and redraws the grid once
 * the control is loaded.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using UnifiedUI.Models.Interfaces;
using UnifiedUI.Utils.Helpers;

namespace UnifiedUI.Controls
{
    public abstract class Loopable : UserControl
    {
        #region Fields
        protected int _gapBetweenLoopItems, _loopStickWidth, _loopArrowDepth, _loopArrowCurve;
        protected string _tagStyleName;
        protected Grid _loopsGrid;
        #endregion

        #region Abstract method
        /// <summary>
        /// Calculate loop info
        /// </summary>
        /// <param name="loopItem"></param>
        /// <param name="property">The dependency property of the loopitem</param>
        /// <returns></returns>
        protected abstract System.Tuple<ILoopItem, double> GetLoopItemInfo(ILoopItem loopItem, DependencyProperty property);
        public abstract Task<object> GetControlPropertyAsync(ILoopItem loopItem, DependencyProperty dependencyProperty);
        #endregion

        public virtual Orientation Orientation { get; set; }
        public virtual ObservableCollection<Loop> Loops { get; set; }
        public virtual ObservableCollection<ILoopItem> ItemsSource { get; set; }

        public void DrawLoops()
        {
            // Items are stacked along the orientation, so each item's extent along a loop is its
            // ActualHeight when vertical and ActualWidth when horizontal.
            var dependencyProperty = (Orientation == Orientation.Vertical) ? FrameworkElement.ActualHeightProperty : FrameworkElement.ActualWidthProperty;

            if (_loopsGrid == null || Loops == null || ItemsSource == null) return;
            foreach (var l in Loops)
            {
                // The size list is rebuilt from every item for each loop, in ItemsSource order;
                // CalculateLoopProperty sums sizes before the loop's end item into the margin and
                // those between end and start into the length.
                var infoList = new List<Tuple<ILoopItem, double>>();
                foreach (var i in ItemsSource)
                {
                    var info = GetLoopItemInfo(i, dependencyProperty);
                    infoList.Add(info);
                }
                var (length, margin) = l.CalculateLoopProperty(infoList, _loopStickWidth, _gapBetweenLoopItems);

                // CalculateLoopProperty returns (-1, -1) when either item is missing from the
                // list, so such loops are skipped.
                if (length <= 0 || margin < 0) continue;
                var loopPath = l.GenerateLoopPath(length, margin, Orientation, _loopStickWidth, _loopArrowDepth, _loopArrowCurve);

                Grid loopContainer = new Grid();
                if (Orientation == Orientation.Vertical)
                {
                    loopContainer.HorizontalAlignment = HorizontalAlignment.Left;
                    loopContainer.VerticalAlignment = VerticalAlignment.Stretch;
                }
                else if (Orientation == Orientation.Horizontal)
                {
                    loopContainer.HorizontalAlignment = HorizontalAlignment.Stretch;
                    loopContainer.VerticalAlignment = VerticalAlignment.Top;
                }

                loopContainer.Children.Add(loopPath);

                if (l.IndicatorTag != null)
                {
                    var indicator = new Pill()
                    {
                        Text = l.IndicatorTag.Label,
                        Background = l.IndicatorTag.Color,
                        Style = (Style)TryFindResource(_tagStyleName)
                    };
                    if (Orientation == Orientation.Vertical)
                    {
                        indicator.VerticalAlignment = VerticalAlignment.Top;
                        indicator.HorizontalAlignment = HorizontalAlignment.Right;
                        // The pill's top edge starts at the loop's midpoint, e.g. 70 for margin 40
                        // and length 60; LoopTag_Loaded later moves it up by half its own height
                        // to centre it there.
                        indicator.Margin = new Thickness(0, margin + length / 2, 0, 0);
                    }
                    else if (Orientation == Orientation.Horizontal)
                    {
                        indicator.VerticalAlignment = VerticalAlignment.Bottom;
                        indicator.HorizontalAlignment = HorizontalAlignment.Left;
                        indicator.Margin = new Thickness(margin + length / 2, 0, 0, 0);
                    }

                    if (l.StartLoopItem == l.EndLoopItem)
                        indicator.Size = PillSizeEnum.Small;

                    // The pill's actual size exists only after layout, so final placement happens
                    // in the Loaded handler.
                    indicator.Loaded += LoopTag_Loaded;
                    loopContainer.Children.Add(indicator);
                }

                if (loopPath != null && _loopsGrid != null)
                    _loopsGrid.Children.Add(loopContainer);
            }
        }
        private void LoopTag_Loaded(object sender, RoutedEventArgs e)
        {
            var tag = sender as Pill;
            if (tag != null)
            {
                Grid loopContainer = tag.Parent as Grid;
                if (loopContainer != null)
                {
                    var path = TreeHelper.FindVisualChildren<System.Windows.Shapes.Path>(loopContainer)?.First();
                    if (path != null)
                    {
                        // Detaching here keeps a later reload of the pill from shifting its margin
                        // a second time.
                        tag.Loaded -= LoopTag_Loaded;
                        if (Orientation == Orientation.Vertical)
                        {
                            tag.Margin = new Thickness(0, tag.Margin.Top - tag.ActualHeight / 2, 0 ,0);
                            // The path is offset arrowDepth from the container's left edge, so the
                            // container spans path plus offset, widened by half the pill's width
                            // less one stick width.
                            loopContainer.Width = (path.ActualWidth + _loopArrowDepth) + tag.ActualWidth / 2 - _loopStickWidth;
                        }
                        else if (Orientation == Orientation.Horizontal)
                        {
                            tag.Margin = new Thickness(tag.Margin.Left - tag.ActualWidth / 2, 0, 0, 0);
                            loopContainer.Height = (path.ActualHeight + _loopArrowDepth) + tag.ActualHeight / 2 - _loopStickWidth;
                        }
                    }
                }
            }
        }
        protected void ManageLoops()
        {
            // Drawing needs the items' actual sizes, so nothing happens before the control is
            // loaded; with no loops the grid is only collapsed and earlier children stay.
            if (_loopsGrid != null && IsLoaded)
            {
                _loopsGrid.Visibility = (Loops == null || Loops.Count == 0) ? Visibility.Collapsed : Visibility.Visible;
                if (Loops != null && Loops.Count > 0)
                {
                    // Clearing first keeps a redraw from stacking new paths over those already
                    // shown.
                    _loopsGrid.Children.Clear();
                    this.DrawLoops();
                }
            }
        }
        protected static void LoopsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var loopable = d as Loopable;
            if (loopable != null) loopable.ManageLoops();
        }
    }
}
