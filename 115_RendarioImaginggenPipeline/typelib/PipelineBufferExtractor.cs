// Stands in for PipelineBufferExtractor of the Rendario.Imaging.gen.Pipeline type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen.Pipeline
{
    [ComImport]
    [Guid("A6C463AC-7FD6-4AED-AF88-F9D3B31F8C7E")]
    [CoClass(typeof(PipelineBufferExtractorClass))]
    public interface PipelineBufferExtractor : IPipelineBufferExtractor, IPipelineBufferExtractorEvents_Event
    {
    }
}
