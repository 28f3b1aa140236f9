/*
 * Maps an enum member to a server path by reading the DescriptionAttribute on that member's field.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace MLWS.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The server path of an API member: its Description.
        /// </summary>
        public static string Endpoint(this Enum apiMethod)
        {
            // ToString gives the member name, so a combined or undefined value finds no field and
            // leaves field null.
            var field = apiMethod.GetType().GetField(apiMethod.ToString());
            var description = field?.GetCustomAttributes(typeof(DescriptionAttribute), false).Cast<DescriptionAttribute>().FirstOrDefault();
            // A missing field or attribute throws instead of returning a null path.
            return description?.Description ?? throw new ArgumentOutOfRangeException(nameof(apiMethod), apiMethod, "No endpoint.");
        }
    }
}
