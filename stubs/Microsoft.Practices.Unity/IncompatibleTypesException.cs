// Stand-in for IncompatibleTypesException of the old Microsoft.Practices.ObjectBuilder library: thrown when an object is not of the type asked for.
using System;

namespace Microsoft.Practices.ObjectBuilder
{
    public class IncompatibleTypesException : Exception
    {
        public IncompatibleTypesException(string message) : base(message)
        {
        }
    }
}
