using System;

namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// Tells that the test image service is about to acquire a test image.
    /// </summary>
    public class TestImageEventArgs : EventArgs
    {
    }
}
