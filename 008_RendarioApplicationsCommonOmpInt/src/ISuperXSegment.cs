/*
 * Declares read-only readings of one detector segment: id and name, dead time fraction,
 * temperature, input and output count rates as ints, and availability.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using Rendario.Imaging;
using Rendario.Types;
using Rendario.SharedObjects;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Interface
{
    public interface ISuperXSegment
    {
        int SegmentId { get; }
        string Name { get; }
        double DeadTimeFraction { get; }
        double Temperature { get; }
        int InputCountRate { get; }
        int OutputCountRate { get; }
        bool IsAvailable { get; }
    }
}
