namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The monochromator focus: the alignment value and the user's focus on top of it.
    /// </summary>
    public class MonochromatorFocus
    {
        public MonochromatorFocus(double alignmentFocus, double userFocus)
        {
            AlignmentFocus = alignmentFocus;
            UserFocus = userFocus;
        }

        public double AlignmentFocus { get; set; }

        public double UserFocus { get; set; }
    }
}
