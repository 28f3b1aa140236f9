using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using UnifiedUI.Models.Interfaces;

namespace UnifiedUI.Controls
{
    /// <summary>
    /// Represents a loop
    /// </summary>
    public class Loop
    {
        #region Fields
        private ILoopItem startLoopItem;
        private ILoopItem endLoopItem;
        private Models.Tag indicatorTag;
        private double loopDepth;
        private const int loopDepthDefault = 10;
        #endregion

        /// <summary>
        /// Start loop item changed event
        /// </summary>
        public event EventHandler StartLoopItemChanged;
        /// <summary>
        /// End loop item changed event
        /// </summary>
        public event EventHandler EndLoopItemChanged;
        /// <summary>
        /// Indicator tag changed event
        /// </summary>
        public event EventHandler IndicatorTagChanged;
        /// <summary>
        /// Loop depth changed event
        /// </summary>
        public event EventHandler LoopDepthChanged;

        /// <summary>
        /// Creates a new instance of the loop class with required parameters
        /// </summary>
        /// <param name="startLoopItem">The start loop item</param>
        /// <param name="endLoopItem">The end loop item</param>
        /// <param name="loopDepth">loopDepth default: 10</param>
        public Loop(ILoopItem startLoopItem, ILoopItem endLoopItem, double loopDepth = loopDepthDefault)
        {
            this.startLoopItem = startLoopItem;
            this.endLoopItem = endLoopItem;
            this.indicatorTag = null;
            this.loopDepth = loopDepth;
        }
        /// <summary>
        /// Creates a new instance of the loop class with string as indicator tag
        /// </summary>
        /// <param name="startLoopItem">The start loop item</param>
        /// <param name="endLoopItem">The end loop item</param>
        /// <param name="tagText">Tag text</param>
        /// <param name="loopDepth">loopDepth default: 10</param>
        public Loop(ILoopItem startLoopItem, ILoopItem endLoopItem, string tagText, double loopDepth = loopDepthDefault)
        {
            this.startLoopItem = startLoopItem;
            this.endLoopItem = endLoopItem;
            this.indicatorTag = new Models.Tag { Label = tagText };
            this.loopDepth = loopDepth;
        }
        /// <summary>
        /// Creates a new instance of the loop class with UUI tag as indicator tag
        /// </summary>
        /// <param name="startLoopItem">The start loop item</param>
        /// <param name="endLoopItem">The end loop item</param>
        /// <param name="indicatorTag">The indicator tag</param>
        /// <param name="loopDepth">loopDepth default: 10</param>
        public Loop(ILoopItem startLoopItem, ILoopItem endLoopItem, Models.Tag indicatorTag, double loopDepth = loopDepthDefault)
        {
            this.startLoopItem = startLoopItem;
            this.endLoopItem = endLoopItem;
            this.indicatorTag = indicatorTag;
            this.loopDepth = loopDepth;
        }

        /// <summary>
        /// The start loop item
        /// </summary>
        public ILoopItem StartLoopItem
        {
            get
            { return startLoopItem; }
            set
            {
                startLoopItem = value;
                this.StartLoopItemChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The end loop item
        /// </summary>
        public ILoopItem EndLoopItem
        {
            get
            { return endLoopItem; }
            set
            {
                endLoopItem = value;
                this.EndLoopItemChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The indicator tag
        /// </summary>
        public Models.Tag IndicatorTag
        {
            get { return this.indicatorTag; }
            set 
            {
                indicatorTag = value;
                if (IndicatorTagChanged != null) IndicatorTagChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Loop's depth
        /// </summary>
        public double LoopDepth
        {
            get { return loopDepth; }
            set
            {
                loopDepth = value;
                if(LoopDepthChanged != null) LoopDepthChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Calculates loop property such as margin and length
        /// </summary>
        /// <param name="loopItemInfoList">List of loop item info in the format of (ILoopItem, width of the row has loop item)</param>
        /// <param name="stickWidth"></param>
        /// <param name="loopItemControlLineLength"></param>
        /// <returns>First item is the length; Second item is the margin</returns>
        public (double length, double margin) CalculateLoopProperty(List<Tuple<ILoopItem, double>> loopItemInfoList, double stickWidth, double loopItemControlLineLength)
        {
            // Both start at -1 so an end item never found leaves the -1 sentinel; the first width
            // added to margin or length therefore comes out one unit short.
            var margin = -1.0;
            var length = -1.0;
            var isEndLoopItemFound = false;
            var isStartLoopItemFound = false;

            // The walk assumes the end item comes before the start item in the list: widths before
            // the end item build the margin, widths between the two build the length, and the walk
            // stops at the start item.
            foreach(var loopItemInfo in loopItemInfoList)
            {
                var loopItem = loopItemInfo.Item1;
                var loopItemWidth = loopItemInfo.Item2;
                var arrowAlignMarginRight = loopItemWidth/2;
                // Items after the first have a connector line of loopItemControlLineLength before
                // them, so their centre is that line plus half of what remains. Example: width
                // 100, line 20 gives 40 + 20 = 60.
                if (loopItem != loopItemInfoList.First().Item1) arrowAlignMarginRight = (loopItemWidth - loopItemControlLineLength)/2 + loopItemControlLineLength;

                if (loopItem == EndLoopItem)
                {
                    isEndLoopItemFound = true;

                    // A loop from an item to itself spans half the item body and starts a quarter
                    // of the way in, so the arrow sits centred over that one item. Example: first
                    // item width 80 gives length 40 and margin -1 + 20 = 19.
                    if (StartLoopItem == EndLoopItem)
                    {
                        if(EndLoopItem == loopItemInfoList.First().Item1)
                        {
                            length = loopItemWidth / 2;
                            margin += loopItemWidth / 4;
                        }
                        else
                        {
                            length = (loopItemWidth - loopItemControlLineLength) / 2;
                            margin += loopItemControlLineLength + (loopItemWidth - loopItemControlLineLength) / 4;
                        }
                        isStartLoopItemFound = true;
                        break;
                    } else
                    {
                        margin += arrowAlignMarginRight;
                        // Adds the part of the end item right of its centre to the length; the
                        // rest of the item went into the margin.
                        length += loopItemWidth - arrowAlignMarginRight;
                    }
                }
                else if (loopItem == StartLoopItem)
                {
                    isStartLoopItemFound = true;
                    // Only the part of the start item up to its centre counts, so the loop ends at
                    // the item's centre.
                    length += arrowAlignMarginRight;
                    break;
                } 
                else if(isEndLoopItemFound && !isStartLoopItemFound)
                {
                    length += loopItemWidth;
                }
                else if(!isEndLoopItemFound)
                {
                    margin += loopItemWidth;
                }
            }

            // Returns (-1, -1) when either item is missing, the start item precedes the end item,
            // or the span is empty; callers skip drawing on any non-positive length or negative
            // margin.
            if(isEndLoopItemFound && isStartLoopItemFound && length > 0)
            {
                return (length, margin);
            } else
            {
                return (-1, -1);
            }
        }

        /// <summary>
        /// Generates a loop path for rendering
        /// </summary>
        /// <param name="length">The length of the loop</param>
        /// <param name="margin">The margin, to render the path</param>
        /// <param name="orientation">The orientation of the rendering container, a container with vertical orientation will have a vertically rendered loop</param>
        /// <param name="stickWidth">The loop's stick width</param>
        /// <param name="arrowDepth">The arrow depth</param>
        /// <param name="arrowCurve">A factor the loop's arrow curve, default 1, 0 will result in a more squared loop</param>
        /// <returns>a path with the generated loop</returns>
        public System.Windows.Shapes.Path GenerateLoopPath(
            double length,
            double margin,
            Orientation orientation,
            double stickWidth,
            double arrowDepth,
            double arrowCurve = 1)
        {
            // Rounding the length to whole units keeps the far end of the path on an integer
            // coordinate; the remaining values are written with the invariant culture's ToString.
            var l = Convert.ToInt32(length);
            var pathData = "";
            var previousCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            try
            {
            switch (orientation)
            {
                // Vertical loops run down the y axis and bulge to the right by loopDepth. The path
                // first draws the arrow head at the origin, then traces the outer edge, then the
                // inner edge one stickWidth further out, closing back at the top.
                case Orientation.Vertical:
                    pathData += "M 0,0 L 0," + (arrowDepth * -0.5).ToString();
                    pathData += " L " + (arrowDepth * -1).ToString() + "," + (stickWidth / 2).ToString();
                    pathData += " L 0," + (stickWidth + arrowDepth / 2).ToString();
                    pathData += " L 0," + (stickWidth).ToString();
                    pathData += " M 0,0 L 0," + (stickWidth).ToString();
                    // arrowCurve scales the corner radius in stickWidth units; 0 makes each Bezier
                    // collapse to a square corner.
                    pathData += " L " + (loopDepth - stickWidth * arrowCurve).ToString() + "," + (stickWidth).ToString();
                    pathData += " C " + (loopDepth - stickWidth - stickWidth * arrowCurve).ToString() + "," + (stickWidth).ToString();
                    pathData += " " + (loopDepth).ToString() + "," + (stickWidth).ToString() + " " + (loopDepth).ToString() + "," + (stickWidth + stickWidth * arrowCurve).ToString();
                    pathData += " L " + (loopDepth).ToString() + "," + (l - stickWidth * arrowCurve).ToString();
                    pathData += " C " + (loopDepth).ToString() + "," + (l - stickWidth * arrowCurve).ToString();
                    pathData += " " + (loopDepth).ToString() + "," + (l + stickWidth).ToString() + " " + (loopDepth - stickWidth - stickWidth * arrowCurve).ToString() + "," + (l + stickWidth).ToString();
                    pathData += " L " + (arrowDepth * -1).ToString() + "," + (stickWidth + l).ToString();
                    pathData += " L " + (arrowDepth * -1).ToString() + "," + (stickWidth * 2 + l).ToString();
                    pathData += " L " + (loopDepth - stickWidth * (arrowCurve + 1)).ToString() + "," + (stickWidth * 2 + l).ToString();
                    pathData += " C " + (loopDepth - stickWidth * arrowCurve).ToString() + "," + (stickWidth * 2 + l).ToString();
                    pathData += " " + (loopDepth + stickWidth).ToString() + "," + (l + stickWidth * 2).ToString() + " " + (loopDepth + stickWidth).ToString() + "," + (l - stickWidth * arrowCurve).ToString();
                    pathData += " L " + (stickWidth + loopDepth).ToString() + "," + (stickWidth + stickWidth * arrowCurve).ToString();
                    pathData += " C " + (stickWidth + loopDepth).ToString() + "," + (stickWidth + stickWidth * arrowCurve).ToString();
                    pathData += " " + (loopDepth + stickWidth).ToString() + ",0 " + (loopDepth - stickWidth - stickWidth * arrowCurve).ToString() + ",0";
                    break;
                // Horizontal loops mirror the vertical shape along the x axis and hang below the
                // items by loopDepth.
                case Orientation.Horizontal:
                    pathData += "M 0,0 L " + (arrowDepth * -0.5).ToString() + ",0";
                    pathData += " L " + (stickWidth / 2).ToString() + "," + (arrowDepth * -1).ToString();
                    pathData += " L " + (stickWidth + arrowDepth / 2).ToString() + ",0";
                    pathData += " L " + (stickWidth).ToString() + ",0";
                    pathData += " L " + (stickWidth).ToString() + "," + (loopDepth - stickWidth - stickWidth * arrowCurve).ToString();
                    pathData += " C " + (stickWidth).ToString() + "," + (loopDepth - stickWidth - stickWidth * arrowCurve).ToString();
                    pathData += " " + (stickWidth).ToString() + "," + (loopDepth).ToString() + " " + (stickWidth + stickWidth * arrowCurve).ToString() + "," + (loopDepth).ToString();
                    pathData += " L " + (l - stickWidth - stickWidth * arrowCurve).ToString() + "," + (loopDepth).ToString();
                    pathData += " C " + (l - stickWidth - stickWidth * arrowCurve).ToString() + "," + (loopDepth).ToString();
                    pathData += " " + (stickWidth + l).ToString() + "," + (loopDepth).ToString() + " " + (stickWidth + l).ToString() + "," + (loopDepth - stickWidth - stickWidth * arrowCurve).ToString();
                    pathData += " L " + (stickWidth + l).ToString() + "," + (arrowDepth * -1).ToString();
                    pathData += " L " + (stickWidth * 2 + l).ToString() + "," + (arrowDepth * -1).ToString();
                    pathData += " L " + (stickWidth * 2 + l).ToString() + "," + (loopDepth - stickWidth - stickWidth * arrowCurve).ToString();
                    pathData += " C " + (stickWidth * 2 + l).ToString() + "," + (loopDepth - stickWidth - stickWidth * arrowCurve).ToString();
                    pathData += " " + (stickWidth * 2 + l).ToString() + "," + (loopDepth + stickWidth).ToString() + " " + (l - stickWidth - stickWidth * arrowCurve).ToString() + "," + (loopDepth + stickWidth).ToString();
                    pathData += " L " + (stickWidth + stickWidth * arrowCurve).ToString() + "," + (loopDepth + stickWidth).ToString();
                    pathData += " C " + (stickWidth + stickWidth * arrowCurve).ToString() + "," + (loopDepth + stickWidth).ToString();
                    pathData += " 0," + (loopDepth + stickWidth).ToString() + " 0," + (loopDepth - stickWidth - stickWidth * arrowCurve).ToString();
                    break;
                // Any orientation besides the two handled yields no path; DrawLoops checks for
                // null before adding the container to the grid.
                default:
                    return null;
            }
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = previousCulture;
            }
            return new System.Windows.Shapes.Path() {
                Data = Geometry.Parse(pathData),
                Fill = Brushes.White,
                HorizontalAlignment = orientation == Orientation.Vertical ? HorizontalAlignment.Left : HorizontalAlignment.Stretch,
                VerticalAlignment = orientation == Orientation.Vertical ? VerticalAlignment.Stretch : VerticalAlignment.Top,
                Margin =  orientation == Orientation.Vertical ? new Thickness(arrowDepth, margin, 0 ,0) : new Thickness(margin, arrowDepth, 0, 0)
            };
        }
    }
}
