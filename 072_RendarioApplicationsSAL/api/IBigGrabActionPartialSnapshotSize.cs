// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.Imaging;
using Rendario.XT.Common.gen;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Media.Imaging;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by BigGrabAction.</summary>
    public interface IBigGrabActionPartialSnapshotSize
    {
        void GetActualPartialSnapshotSize(int resolutionX, int resolutionY, ref int x0, ref int y0, ref int width, ref int height);
    }
}
