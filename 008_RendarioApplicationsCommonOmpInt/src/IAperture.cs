/*
 * One aperture: its name, type, diameter and reference position, a settable Offset vector, and an
 * IOMSource typed only as object.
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
    public interface IAperture
    {
        object IOMSource { get; }
        string Name { get; }
        ApertureType Type { get; }
        double Diameter { get; }
        Vector ReferencePosition { get; }
        Vector Offset { get; set; }
    }
}
