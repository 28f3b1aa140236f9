// Helper of the microscope access layer that no part holds: the text of a list of validation errors,
// one line each, that its callers put into the exception they throw.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rendario.Applications.SAL
{
    public static class ValidationErrorListExtensions
    {
        public static string ConcatErrorMessages(this IEnumerable<IValidationError> errors)
        {
            return string.Join(Environment.NewLine, errors.Select(e => e.PropertyName + ": " + e.Message));
        }
    }
}
