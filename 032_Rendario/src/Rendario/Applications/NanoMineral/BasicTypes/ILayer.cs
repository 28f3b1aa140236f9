using System;

namespace Rendario.Applications.NanoMineral.BasicTypes
{
    /// <summary>
    /// A layer of a mapping project, as read from the project file.
    /// </summary>
    public interface ILayer
    {
        Guid Guid { get; set; }
        string DisplayName { get; set; }
        bool Visible { get; set; }
    }
}
