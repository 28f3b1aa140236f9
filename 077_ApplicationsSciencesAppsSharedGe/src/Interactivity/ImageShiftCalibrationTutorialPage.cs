/*
 * Plain data for one tutorial page: heading, image pack URI, body text and list position.
 */
namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Interactivity
{
    public class ImageShiftCalibrationTutorialPage
    {
        public string Title { get; set; }
        public string ImagePath { get; set; }
        public string Text { get; set; }
        public int Index { get; set; }
    }
}
