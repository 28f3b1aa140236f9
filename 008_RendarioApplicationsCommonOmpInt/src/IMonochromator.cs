/*
 * Declares monochromator access: an events object, its state, shift offsets for X and Y, and focus
 * as read-only values. Two methods set a user shift offset as x and y and a user focus value.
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
    public interface IMonochromator
    {
        IMonochromatorEvents Events { get; }
        MonochromatorState State { get; }
        MonochromatorShiftOffset ShiftOffsetY { get; }
        MonochromatorFocus Focus { get; }
        void SetUserShiftOffset(double x, double y);
        void SetUserFocus(double value);
        MonochromatorShiftOffset ShiftOffsetX { get; }
    }
}
