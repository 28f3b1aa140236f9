// Class of the microscope access layer that no part holds; its callers raise it without data.
using System;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>Raised when another detector is attached to an image data source.</summary>
    public class AttachedDetectorEventArgs : System.EventArgs
    {
    }
}
