// Stands in for the ImagePipelineComponent_Type enumeration of the microscope server's Rendario.XT.Imaging.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Imaging.gen
{
    public enum ImagePipelineComponent_Type
    {
        ImagePipelineComponent_Type_PatternAcquisitionFilter
    }
}
