// Class of the microscope access layer that no part holds: the stage width that the instrument info's stage type names.
// The stage type carries its travel in millimetres (for example "150mm" or "100 mm stage"); a stage type that names
// no width gives null, which the instrument info logs.
using System.Globalization;
using System.Text.RegularExpressions;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.InstrumentServices
{
    internal static class StageTypeLengthProvider
    {
        private static readonly Regex widthInMillimetres = new Regex(@"(\d+(?:\.\d+)?)\s*mm", RegexOptions.IgnoreCase);

        public static Length GetStageWidthFromStageType(string stageType)
        {
            var match = stageType == null ? null : widthInMillimetres.Match(stageType);
            if (match == null || !match.Success)
            {
                return null;
            }

            return new Length(double.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture) / 1000.0);
        }
    }
}
