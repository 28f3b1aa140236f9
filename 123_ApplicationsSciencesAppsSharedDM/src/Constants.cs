/*
 * Shared layout values for the WPF views: the originator id, a uniform 4-unit spacing expressed as
 * Thickness values for each combination of sides, and fixed sizes for several controls and grid
 * columns.
 */
namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf
{
    using System.Windows;

    public static class Constants
    {
        /// <summary>
        ///     The originator for this application
        /// </summary>
        public static string OriginatorId { get; } = "DMP";

        /// <summary>
        /// Padding and Margin hold the same value, 4 on every side.
        /// </summary>
        public static Thickness Padding { get; } = new Thickness(4);

        public static Thickness Margin { get; } = new Thickness(4);

        /// <summary>
        /// Thickness takes left, top, right, bottom in that order; each named margin puts 4 on the
        /// sides its name lists and 0 on the rest, e.g. LeftTopBottomMargin is (4, 4, 0, 4).
        /// </summary>
        public static Thickness LeftMargin { get; } = new Thickness(4, 0, 0, 0);

        public static Thickness TopMargin { get; } = new Thickness(0, 4, 0, 0);

        public static Thickness RightMargin { get; } = new Thickness(0, 0, 4, 0);

        public static Thickness BottomMargin { get; } = new Thickness(0, 0, 0, 4);

        public static Thickness LeftTopMargin { get; } = new Thickness(4, 4, 0, 0);

        public static Thickness LeftRightMargin { get; } = new Thickness(4, 0, 4, 0);

        public static Thickness LeftBottomMargin { get; } = new Thickness(4, 0, 0, 4);

        public static Thickness LeftTopRightMargin { get; } = new Thickness(4, 4, 4, 0);

        public static Thickness LeftTopBottomMargin { get; } = new Thickness(4, 4, 0, 4);

        public static Thickness TopRightMargin { get; } = new Thickness(0, 4, 4, 0);

        public static Thickness TopBottomMargin { get; } = new Thickness(0, 4, 0, 4);

        public static Thickness RightBottomMargin { get; } = new Thickness(0, 0, 4, 4);

        public static Thickness RightTopBottomMargin { get; } = new Thickness(0, 4, 4, 4);
        /// <summary>
        /// These sizes are WPF device-independent units of 1/96 inch.
        /// </summary>
        public static double DataSelectionControlWidth { get; } = 1470;
        public static double DataSelectionControlHeight { get; } = 670;
        /// <summary>
        /// A GridLength built from a bare number is an absolute width, not star or auto, so these
        /// columns stay at 300 units whatever the window size.
        /// </summary>
        public static GridLength ProjectListWidth { get; } = new GridLength(300);
        public static GridLength EntityInfoWidthWidth { get; } = new GridLength(300);
        public static double AddDatasetControlWidth { get; } = 700;
        public static double DescriptionHeight { get; } = 80;
        public static double SelectGridControlWidth { get; } = 500;
    }
}
