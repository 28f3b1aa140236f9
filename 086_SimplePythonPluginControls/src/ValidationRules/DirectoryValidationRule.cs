/*
 * A WPF validation rule that accepts a path only if it names an existing directory with at least
 * one file directly inside it. The value is first unwrapped by ValidationRuleHelper, so the rule
 * works whether it runs on the proposed value or after the source update. Values that are not
 * strings, null included, pass.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Controls;

namespace SimplePythonPlugin.Controls.ValidationRules
{
    public class DirectoryValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // The "as string" cast turns null and non-string values into null.
            var valueString = ValidationRuleHelper.GetBoundValue(value) as string;

            if (valueString != null)
            {
                return this.Validate(valueString);
            }

            // A null value, such as an unset property, is not flagged; only an actual empty string
            // fails the check below.
            return ValidationResult.ValidResult;
        }

        /// <summary>
        /// Validates a string. String cannot be empty and must be an existing directory that contains at least one file.
        /// </summary>
        /// <param name="valueString"></param>
        /// <returns></returns>
        private ValidationResult Validate(string valueString)
        {
            if (string.IsNullOrEmpty(valueString))
            {
                return new ValidationResult(false, "Value cannot be empty.");
            }

            if (!Directory.Exists(valueString))
            {
                return new ValidationResult(false, "Selected path does not exist.");
            }

            // EnumerateFiles searches only the top level, so a folder whose files all sit in
            // subfolders fails this check.
            if (Directory.EnumerateFiles(valueString).Count() == 0)
            {
                return new ValidationResult(false, "Selected path does not contain any file.");
            }

            return ValidationResult.ValidResult;
        }
    }
}
