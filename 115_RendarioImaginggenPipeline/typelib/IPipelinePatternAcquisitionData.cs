// Stands in for IPipelinePatternAcquisitionData of the Rendario.Imaging.gen.Pipeline type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.Imaging.gen.Scanning;

namespace Rendario.Imaging.gen.Pipeline
{
    public interface IPipelinePatternAcquisitionData
    {
        IRawPatternAcquisitionBuffer this[int index] { get; }

        int GetReadAccess();

        void ReleaseReadAccess(int readAccess);
    }
}
