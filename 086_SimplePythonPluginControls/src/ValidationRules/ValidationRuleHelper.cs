using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Data;

namespace SimplePythonPlugin.Controls.ValidationRules
{
    public static class ValidationRuleHelper
    {
        /// <summary>
        /// Retrieves the property value from the specified binding expression.
        /// </summary>
        /// <param name="value">An instance of BindingExpression.</param>
        /// <returns>the value of a property that is the source of the specified binding expression.</returns>
        public static object GetBoundValue(object value)
        {
            // For the UpdatedValue and CommittedValue steps, WPF passes the BindingExpression
            // instead of the value, so the source property is read back by reflection.
            if (value is BindingExpression)
            {
                // ValidationStep was UpdatedValue or CommittedValue (Validate after setting)
                // Need to pull the value out of the BindingExpression.
                BindingExpression binding = (BindingExpression)value;

                // Get the bound object and name of the property
                object dataItem = binding.DataItem;
                // Works only for a simple single-property path on DataItem; a nested or indexed
                // path, or a missing property, makes GetProperty return null and the next call
                // throw.
                string propertyName = binding.ParentBinding.Path.Path;

                // Extract the value of the property.
                object propertyValue = dataItem.GetType().GetProperty(propertyName).GetValue(dataItem, null);

                // This is what we really want to validate
                return propertyValue;
            }
            else
            {
                // ValidationStep was RawProposedValue or ConvertedProposedValue
                // The argument is already the value we wanted.
                return value;
            }
        }
    }
}
