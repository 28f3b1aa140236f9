/*
 * Carries three colors for one change: the color at the start, the color just before this change,
 * and the new color.
 */
namespace UnifiedUI.Controls
{
    using System;
    using System.Windows.Media;

    public class ColorChangedEventArgs : EventArgs
    {
        public ColorChangedEventArgs(Color initialColor, Color previousColor, Color currentColor)
        {
            InitialColor = initialColor;
            PreviousColor = previousColor;
            CurrentColor = currentColor;
        }

        public Color InitialColor { get; }
        public Color PreviousColor { get; }
        public Color CurrentColor { get; }
    }
}
