using System;

namespace Core.Shared.Utilities.Generics
{
    /// <summary>
    /// Class can be used to create a global accesspoint for a specific type.
    /// Since static variables in a generic class are handled per generic type.
    /// eg.
    /// <code>
    /// AccessPoint{ILogger}.Instance = new Logger();
    /// </code>
    /// </summary>
    /// <typeparam name="T">Type for generic's classes static variable</typeparam>
    public static class AccessPoint<T>
    {
        /// <summary>
        /// A specific <see cref="T"/> instance which is global for the whole application. 
        /// </summary>
        public static T Instance { get; set; }
    }

    /// <summary>
    /// 'unit value' or empty tuple. A single value that conveys no information
    /// (can also be used as a type parameter when you need a value for an object of no information).
    /// </summary>
    public sealed class Empty { }
}
