/*
 * Extends IScanningDetector with gain and offset values and their ranges in two forms, insertion
 * and retraction with a split begin and wait form, a settling wait, enable and disable, offset
 * mode, insertion state and a typed context factory.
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
    public interface IStemDetector : IScanningDetector
    {
        RangeData<double> GetGainRange();
        RangeData<double> GetOffsetRange();
        double Gain { get; set; }
        double Offset { get; set; }
        bool IsRetractable { get; }
        RangeData<double> CollectionAngleRange { get; }
        void GetGainRange(out double min, out double max);
        void GetOffsetRange(out double min, out double max);
        void Insert();
        void BeginInsert();
        void WaitInsert();
        void WaitForSettling();
        void Retract();
        /// <summary>
        /// The new modifier hides the base CreateContext so this interface returns
        /// IStemDetectorContext.
        /// </summary>
        new IStemDetectorContext CreateContext();
        OffsetMode OffsetMode { get; }
        void Disable();
        void Enable();
        DetectorInsertionState InsertionState { get; }
    }
}
