/*
 * A WPF validation rule that accepts a path only if it names an existing file. The value is
 * unwrapped by ValidationRuleHelper, so the rule works before or after the source update, and null
 * or non-string values pass.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Controls;

namespace SimplePythonPlugin.Controls.ValidationRules
{
    public class FileValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var valueString = ValidationRuleHelper.GetBoundValue(value) as string;

            if (valueString != null)
            {
                return this.Validate(valueString);
            }

            // A null value is not flagged here; only an actual empty string fails below.
            return ValidationResult.ValidResult;
        }

        /// <summary>
        /// Validates a string. String cannot be empty and must be an existing file.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private ValidationResult Validate(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return new ValidationResult(false, "Value cannot be empty.");
            }

            // File.Exists returns false for a directory path, so a folder path fails with this
            // same "does not exist" message.
            if (!File.Exists(value))
            {
                return new ValidationResult(false, "Selected path does not exist.");
            }

            return ValidationResult.ValidResult;
        }
    }
}
