/*
 * Lists grid layouts, each tagged with a Description attribute that gives its display text.
 */
using System.ComponentModel;

namespace Applications.SciencesAppsShared.Types.Enums
{
    public enum GridGeometry
    {
        [Description("Square")] 
        Square,

        [Description("Hexagonal")] 
        Hexagonal,

        [Description("Custom")] 
        Custom
    }
}
