// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;

namespace Rendario.Applications.SAL
{
    /// <summary>One setting that fails its check, and why.</summary>
    [Serializable]
    public class ValidationError : IValidationError
    {
        public ValidationError(string propertyName, string message)
        {
            this.PropertyName = propertyName;
            this.Message = message;
        }

        public string PropertyName { get; private set; }

        public string Message { get; private set; }

        public override string ToString()
        {
            return this.PropertyName + ": " + this.Message;
        }
    }
}
