/*
 * Validation rule for the hexadecimal color box. It accepts only '#' followed by exactly six hex
 * digits and otherwise returns a message that explains the expected format.
 */
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace UnifiedUI.Controls
{
    public class HexaColorValidator : ValidationRule
    {
        /// <summary>
        /// The checks run in order: empty text, fewer than seven characters, then the pattern.
        /// Example: '#2EA2E' reports missing characters, '#GGGGGG' and '2EA2EC1' fail the pattern,
        /// and '#2ea2ec' passes.
        /// </summary>
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            Regex validationRegex = new Regex(@"^#([A-Fa-f0-9]{6})$");
            StringBuilder sb = new StringBuilder();

            if (string.IsNullOrEmpty(value.ToString()))
            {
                sb.AppendLine("A value is required.");
                sb.Append("Hexadecimal color format is #000000, where 0 can be replaced by the following allowed characters 0-9 and A-F");
                return new ValidationResult(false, sb.ToString());
            }

            if (value.ToString().ToCharArray().Length < 7)
            {
                sb.AppendLine($"`{value}` is an invalid hexadecimal color, characters are missing.");
                sb.Append("Hexadecimal color format is #000000, where 0 can be replaced by the following allowed characters 0-9 and A-F");
                return new ValidationResult(false, sb.ToString());
            }

            if (validationRegex.IsMatch(value.ToString()))
                return ValidationResult.ValidResult;

            sb.AppendLine($"`{value}` is an invalid hexadecimal color.");
            sb.Append("Hexadecimal color format is #000000, where 0 can be replaced by the following allowed characters 0-9 and A-F");
            return new ValidationResult(false, sb.ToString());
        }
    }
}
