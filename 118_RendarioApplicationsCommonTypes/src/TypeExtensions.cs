using Rendario.Common.gen;

namespace Rendario.Applications.Common.Types
{
    /// <summary>
    /// Collection of extension methods
    /// </summary>
    public static class TypeExtensions
    {
        /// <summary>
        /// Convert from a Rendario.Common.gen type to type co-existing in this namespace
        /// </summary>
        /// <param name="value"></param>
        public static RangeData<double> ToRangeData(this RangeFloat value)
        {
            // Explicit null check with a named parameter, since the extension method can be called
            // on a null reference.
            if (object.ReferenceEquals(value, null)) {
                throw new System.ArgumentNullException("value");
            }

            // Reads begin and end through the IRangeFloat interface view of the value.
            IRangeFloat range = value;
            return new RangeData<double>(range.begin, range.end);
        }
    }
}
