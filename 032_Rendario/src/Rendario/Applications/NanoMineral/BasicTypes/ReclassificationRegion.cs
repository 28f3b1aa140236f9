/*
 * Converts reclassification region choices to display text and back. Specific_ROI is shown as "ROI
 * n", and the other values as their names with underscores turned into spaces, e.g. "All ROI".
 */
namespace Rendario.Applications.NanoMineral.BasicTypes
{
    public static class ReclassificationRegion
    {
        private const string RoiText = "ROI {0}";
        
        public enum Values
        {
            Entire_Measurement = 0,
            All_ROI,
            Specific_ROI
        }

        private const int MaxRoiValueToSearch = 10000;

        public static string ReclassificationRegionToString(Values selection, int roiRegion = 0)
        {
            if(selection == Values.Specific_ROI)
                return string.Format(RoiText, roiRegion);

            return selection.ToString().Replace('_', ' ');
        }

        /// <summary>
        /// Enum names must match case-sensitively once spaces become underscores, and roiRegion
        /// then stays -1. Otherwise "ROI n" is matched case-insensitively for n from 0 to 9999, so
        /// "roi 12" gives Specific_ROI and 12. With no match, selection is Entire_Measurement and
        /// the result is false.
        /// </summary>
        public static bool TryParse(string text, out Values selection, out int roiRegion)
        {
            roiRegion = -1;

            if(System.Enum.TryParse(text.Replace(' ', '_'), false, out selection))
                return true;

            // Grrr cycle through all roi to see if there's a match
            for(var r = 0; r < MaxRoiValueToSearch; r++)
            {
                if(string.Compare(ReclassificationRegionToString(Values.Specific_ROI, r), text, System.StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    selection = Values.Specific_ROI;
                    roiRegion = r;
                    return true;
                }
            }

            selection = Values.Entire_Measurement;

            return false;
        }
    }
}
