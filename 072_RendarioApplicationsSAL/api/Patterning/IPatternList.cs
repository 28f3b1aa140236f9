// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
// It stands in the namespace of the classes that implement it, as the files there name the object model's interface of the same name in full.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>Implemented by PatternList.</summary>
    public interface IPatternList
    {
        void Add(IPattern pattern);
        Int32 Count { get; }
        System.Collections.IEnumerator GetEnumerator();
    }
}
