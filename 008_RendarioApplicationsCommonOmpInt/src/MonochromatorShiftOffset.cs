namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The shift of one monochromator axis: the alignment value and the user's offset on top of it.
    /// </summary>
    public class MonochromatorShiftOffset
    {
        public MonochromatorShiftOffset(double alignmentShift, double userShift)
        {
            AlignmentShift = alignmentShift;
            UserShift = userShift;
        }

        public double AlignmentShift { get; set; }

        public double UserShift { get; set; }
    }
}
