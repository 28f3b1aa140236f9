// Guard helper of the microscope access layer that no part holds; its callers check arguments with it.
using System;

namespace Rendario.Applications.SAL.Infrastructure
{
    internal static class Throw
    {
        /// <summary>Throws an <see cref="ArgumentNullException"/> when the value is null.</summary>
        public static void IfNull(object value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }
        }
    }
}
