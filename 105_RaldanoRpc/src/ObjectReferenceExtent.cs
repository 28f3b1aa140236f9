using System;

namespace Raldano.Rpc
{
    /// <summary>
    /// Which data an object reference holds: the global identity (service and object ID), the local
    /// object, or both.
    /// </summary>
    [Flags]
    public enum ObjectReferenceExtent
    {
        None = 0,
        Global = 1,
        Local = 2
    }
}
