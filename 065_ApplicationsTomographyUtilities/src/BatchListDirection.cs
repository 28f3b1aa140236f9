using System;

namespace Applications.Tomography.Utilities
{
    /// <summary>
    /// String name enumeration for buttons and possible targets
    /// </summary>
    public enum BatchListDirection
    {
        /// <summary>
        ///  Move up one selected item
        /// </summary>
        Up,

        /// <summary>
        ///  Move to top
        /// </summary>
        Top,

        /// <summary>
        ///  Move down one selected item
        /// </summary>
        Down,

        /// <summary>
        ///  Move to bottom
        /// </summary>
        Bottom
    }
}
