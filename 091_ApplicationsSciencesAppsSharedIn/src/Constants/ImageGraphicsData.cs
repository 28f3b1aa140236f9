/*
 * String keys for drawing elements of an image overlay: two circles, the start and end points of
 * an arrow line and of two arrowheads, a cross switch and its center. Each value repeats its
 * constant's name, so lookups by string must use exactly that text.
 */
namespace Applications.SciencesAppsShared.InfrastructureWpf.Constants
{
    public static class ImageGraphicsData
    {
        public const string NewGraphicData = "NewGraphicData";
        public const string PrimaryCircle = "PrimaryCircle";
        public const string SecondaryCircle = "SecondaryCircle";
        public const string StartArrowLine = "StartArrowLine";
        public const string EndArrowLine = "EndArrowLine";
        public const string StartArrowHead1 = "StartArrowHead1";
        public const string EndArrowHead1 = "EndArrowHead1";
        public const string StartArrowHead2 = "StartArrowHead2";
        public const string EndArrowHead2 = "EndArrowHead2";
        public const string ShowCross = "ShowCross";
        public const string CrossCenter = "CrossCenter";
    }
}
