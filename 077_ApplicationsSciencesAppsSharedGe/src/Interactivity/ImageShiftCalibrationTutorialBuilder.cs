/*
 * Builds the ordered tutorial page list for the calibration tutorial. A loop over page slots asks
 * GetNextPage for each one and stamps the slot number into the page's Index. Each slot maps to one
 * builder, which fills a pack URI image and a localized title and text from the resources. The
 * notification view model consumes the list and uses the same page count to limit navigation.
 */
using System.Collections.Generic;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Properties;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Interactivity
{
    public static class ImageShiftCalibrationTutorialBuilder
    {
        /// <summary>
        /// This value sets both how many pages are built here and the upper bound for Next in the
        /// notification. It is a public mutable static, so changing it moves both at once. Any
        /// count above 5 adds pages that come from the default branch.
        /// </summary>
        public static int NumberOfPages = 5;

        public static IEnumerable<ImageShiftCalibrationTutorialPage> BuildImageShiftCalibrationTutorial()
        {
            var tutorialPages = new List<ImageShiftCalibrationTutorialPage>();

            // Example: with 5 pages, i runs 0 to 4 and the list holds steps 1 to 5 in that order.
            for (var i = 0; i < NumberOfPages; i++)
            {
                var page = GetNextPage(i);
                // Index is assigned here rather than in the builders, so each page's Index equals
                // its position in the returned list.
                page.Index = i;
                tutorialPages.Add(page);
            }
            return tutorialPages;
        }

        private static ImageShiftCalibrationTutorialPage GetNextPage(int index)
        {
            // Slot 0 is the auto-eucentric page, which uses the step 1 image and text; the
            // slot-to-step mapping lives only in this switch, not in the order of the builder
            // methods below.
            switch (index)
            {
                case 0:
                    return BuildAutoEucentricPage();
                case 1:
                    return BuildCenterYourFeaturePage();
                case 2:
                    return BuildResetCalibrationPage();
                case 3:
                    return BuildCalibrateShiftPage();
                case 4:
                    return BuildStoreCalibrationPage();

                default:
                    // An index outside 0 to 4 yields a page whose Title, ImagePath and Text are
                    // all null.
                    return new ImageShiftCalibrationTutorialPage();
            }
        }

        private static ImageShiftCalibrationTutorialPage BuildCenterYourFeaturePage()
        {
            // The pack URI must match the assembly name and the resource path of an image compiled
            // into it; otherwise the page shows no picture.
            return new ImageShiftCalibrationTutorialPage()
            {
                ImagePath = @"pack://application:,,,/Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf;component/Resources/IsCalTutorialStep2.png",
                Text = Resources.ImageShiftTutorialStep2Text,
                Title = Resources.ImageShiftTutorialStep2Title
            };
        }

        private static ImageShiftCalibrationTutorialPage BuildResetCalibrationPage()
        {
            return new ImageShiftCalibrationTutorialPage()
            {
                ImagePath = @"pack://application:,,,/Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf;component/Resources/IsCalTutorialStep3.png",
                Text = Resources.ImageShiftTutorialStep3Text,
                Title = Resources.ImageShiftTutorialStep3Title
            };
        }

        private static ImageShiftCalibrationTutorialPage BuildAutoEucentricPage()
        {
            return new ImageShiftCalibrationTutorialPage()
            {
                ImagePath = @"pack://application:,,,/Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf;component/Resources/IsCalTutorialStep1.png",
                Text = Resources.ImageShiftTutorialStep1Text,
                Title = Resources.ImageShiftTutorialStep1Title
            };
        }

        private static ImageShiftCalibrationTutorialPage BuildCalibrateShiftPage()
        {
            return new ImageShiftCalibrationTutorialPage()
            {
                ImagePath = @"pack://application:,,,/Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf;component/Resources/IsCalTutorialStep4.png",
                Text = Resources.ImageShiftTutorialStep4Text,
                Title = Resources.ImageShiftTutorialStep4Title
            };
        }

        private static ImageShiftCalibrationTutorialPage BuildStoreCalibrationPage()
        {
            return new ImageShiftCalibrationTutorialPage()
            {
                ImagePath = @"pack://application:,,,/Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf;component/Resources/IsCalTutorialStep5.png",
                Text = Resources.ImageShiftTutorialStep5Text,
                Title = Resources.ImageShiftTutorialStep5Title
            };
        }
    }
}
