/*
 * Checks that every page of the image shift calibration tutorial names its image by a WPF pack URI
 * into the assembly that holds ImageShiftCalibrationTutorialBuilder, and that the path in that URI
 * is an entry of the assembly's compiled "<name>.g.resources" stream.
 */
using System.Collections;
using System.Linq;
using System.Resources;
using System.Text.RegularExpressions;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Interactivity;
using Xunit;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Tests
{
    public class TutorialTests
    {
        [Fact]
        public void EveryPageOfTheImageShiftCalibrationTutorialShowsAnImageOfItsAssembly()
        {
            var assembly = typeof(ImageShiftCalibrationTutorialBuilder).Assembly;
            string name = assembly.GetName().Name;
            using (var reader = new ResourceReader(assembly.GetManifestResourceStream(name + ".g.resources")))
            {
                var parts = reader.Cast<DictionaryEntry>().Select(entry => (string)entry.Key).ToList();
                foreach (var page in ImageShiftCalibrationTutorialBuilder.BuildImageShiftCalibrationTutorial())
                {
                    // A URI that does not match leaves both groups empty, so the assertions below
                    // fail instead of throwing.
                    Match uri = Regex.Match(page.ImagePath, @"^pack://application:,,,/([^/;]+);component/(.+)$");
                    Assert.Equal(name, uri.Groups[1].Value);
                    Assert.Contains(uri.Groups[2].Value.ToLowerInvariant(), parts);
                }
            }
        }
    }
}
