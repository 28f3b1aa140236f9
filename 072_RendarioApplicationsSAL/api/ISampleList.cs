// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Applications.SAL.Infrastructure;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by SampleList.</summary>
    public interface ISampleList : System.Collections.Generic.IEnumerable<ISample>
    {
        ISample this[int index] { get; }
    }
}
