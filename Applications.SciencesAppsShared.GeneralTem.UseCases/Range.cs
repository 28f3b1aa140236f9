namespace Applications.SciencesAppsShared.GeneralTem.UseCases
{
    /// <summary>
    /// A range of values from its start to its end.
    /// </summary>
    public class Range
    {
        public Range(double start, double end)
        {
            Start = start;
            End = end;
        }

        public double Start { get; }

        public double End { get; }
    }
}
