/*
 * Validates a tile count typed as text, accepting whole numbers from 1 to 256 inclusive and
 * otherwise reporting that range through a formatted resource message.
 */
using System.Globalization;
using System.Windows.Controls;
using Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.Properties;

namespace Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.Converters
{
    public class NumberOfTilesValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var str = value as string;
            // Null, empty or non-integer text passes, so this rule only rejects numbers that parse
            // but fall outside the range: "abc" is valid, while "0" and "300" are not.
            if (str == null || string.IsNullOrEmpty(str) || !int.TryParse(str, out var number))
            {
                return ValidationResult.ValidResult;
            }

            if (number < 1 || number > 256)
            {
                return new ValidationResult(
                    false,
                    string.Format(Resources.NumberOfTiles_InvalidNumber_Message, 
                        1, 
                        256));
            }

            return ValidationResult.ValidResult;
        }
    }
}
