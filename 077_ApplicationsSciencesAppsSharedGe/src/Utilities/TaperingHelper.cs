/*
 * Maps each taper width setting to the fraction of the image width it tapers: 0 for no filtering
 * or tapering, 1 for full width.
 */
using System.Collections.Generic;
using static Rendario.Applications.Common.Services.ImageFiltersSettings;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Utilities
{
    public static class TaperingHelper
    {
        /// <summary>
        /// Twenty-five percent and quarter of width share the value 0.25.
        /// </summary>
        private static readonly Dictionary<TaperWidth, double> TaperWidthDictionary = new Dictionary<TaperWidth, double>()
        {
            {TaperWidth.NoFilter1, 0 },
            {TaperWidth.NoTapering, 0 },
            // The percentages of the width that the filter settings offer.
            {TaperWidth.Five, 0.05 },
            {TaperWidth.Ten, 0.1 },
            {TaperWidth.Fifteen, 0.15 },
            {TaperWidth.Twenty, 0.2 },
            {TaperWidth.TwentyFive, 0.25 },
            {TaperWidth.EigthOfWidth, 0.125 },
            {TaperWidth.QuarterOfWidth, 0.25 },
            {TaperWidth.HalfOfWidth, 0.5 },
            {TaperWidth.ThreeQuartersOfWidth, 0.75},
            {TaperWidth.FullWidth,1 }
        };

        public static double GetValue(TaperWidth taperWidth)
        {
            // The dictionary indexer throws KeyNotFoundException for any TaperWidth value not
            // listed above.
            return TaperWidthDictionary[taperWidth];
        }
    }
}
