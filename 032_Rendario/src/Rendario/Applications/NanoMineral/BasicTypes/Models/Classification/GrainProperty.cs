/*
 * Area of a grain in pixels and in square microns, with whether its acquisition was long, tied
 * back to its grain by GrainId.
 */
using System;

namespace Rendario.Applications.NanoMineral.BasicTypes.Models.Classification
{
    /// <summary>
    /// Measured properties of a grain.
    /// </summary>
    public class GrainProperty
    {
        public Guid GrainId { get; set; }
        public long AreaPixels { get; set; }
        public double AreaMicronsSquared { get; set; }
        public bool IsLongAcquisition { get; set; }
    }
}
