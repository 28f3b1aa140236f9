namespace Applications.SciencesAppsShared.Tasks.Helpers
{
    /// <summary>
    /// A moving sum whose window has sloped ends: over the first and the last slope-length items a
    /// value's weight rises from 1/slope to 1 and falls back, in between it counts fully. Each
    /// <see cref="Update"/> moves the window one item on, given the item that enters, the items that
    /// leave and enter the rising and the falling slope, and the item that leaves; with no slope the
    /// window is a plain box.
    /// </summary>
    public class SlopedMovingSum
    {
        private double slope;

        public double Sum { get; private set; }

        public void Update(double enteringItem, double leavingRiseItem, double enteringFallItem, double leavingItem, int slopeLength)
        {
            if (slopeLength <= 0)
            {
                Sum += enteringItem - leavingItem;
                return;
            }

            slope += enteringItem - leavingRiseItem - enteringFallItem + leavingItem;
            Sum += slope / slopeLength;
        }
    }
}
