/*
 * Turns detector name strings into ScanningDetector objects with a detector type. Names are first
 * normalised, so "DF-I" and "DF-O" both become "DF-S" and repeats collapse, and each remaining
 * name is then typed by an exact, case-sensitive lookup. The single-name and IEnumerable overloads
 * both funnel into the array overload. Because of the de-duplication, the result can be shorter
 * than the input.
 */
using System.Collections.Generic;
using System.Linq;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Interface.Converters
{
    public static class DetectorNameToScanningDetectorConverter
    {
        public static ScanningDetector Convert(string detector)
        {
            // A single name always yields exactly one detector, because Distinct cannot remove the
            // only element.
            return Convert(new[]{detector}).First();
        }

        public static ScanningDetector[] Convert(string[] detectors)
        {
            // Reassigning the parameter leaves the caller's array untouched. Select builds a new
            // array from it.
            detectors = MapDfiAndDfoToDfs(detectors);

            return detectors.Select(CreateScanningDetectorInstance)
                .ToArray();
        }

        public static ScanningDetector[] Convert(IEnumerable<string> detectors)
        {
            string[] detectorArray = detectors.ToArray();
            return Convert(detectorArray);
        }

        /// <summary>
        /// Replace works on substrings, not whole names, so "DF-IX" becomes "DF-SX". Distinct then
        /// merges the results, for example ["DF-I", "DF-O", "BF"] gives ["DF-S", "BF"]. A null
        /// element throws a NullReferenceException here.
        /// </summary>
        private static string[] MapDfiAndDfoToDfs(string[] detectors)
        {
            return detectors.Select(d => d.Replace("DF-I", "DF-S")
                                          .Replace("DF-O", "DF-S"))
                            .Distinct()
                            .ToArray();
        }

        private static ScanningDetector CreateScanningDetectorInstance(string detectorName)
        {
            ScanningDetectorType detectorType = GetScanningDetectorType(detectorName);
            var ret = new ScanningDetector
            {
                Name = detectorName,
                DetectorType = detectorType
            };

            return ret;
        }

        private static ScanningDetectorType GetScanningDetectorType(string detectorName)
        {
            // Matching is exact and case-sensitive, so "haadf" falls through to Unknown.
            switch (detectorName)
            {
                case "HAADF": return ScanningDetectorType.Annular;
                case "BF":
                case "BF-S": return ScanningDetectorType.BrightField;
                case "DF2":
                case "DF4":
                case "DF-S": return ScanningDetectorType.Integrating;
            }

            return ScanningDetectorType.Unknown;
        }
    }
}
