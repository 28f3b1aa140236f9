/*
 * Declares the source: high voltage value, range, fixed values and free steps, on and off calls,
 * measured voltage and emission current, conditioning, emission and flashover recovery settings,
 * source type, and sub-objects for field emission and the monochromator. Three events announce
 * changes of high voltage, of its state, and of flashover recovery.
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
    public interface ISource
    {
        double LastMeasuredHighVoltage { get; }
        event EventHandler<EventArgs> HighVoltageChanged;
        event EventHandler<EventArgs> HighVoltageStateChanged;
        event EventHandler<EventArgs> RecoveringFromFlashoverChanged;
        object IOMSource { get; }
        ConditioningState Conditioning { get; set; }
        IFieldEmissionSource FieldEmissionSource { get; }
        double[] GetHighVoltageFixedFreeSteps();
        double[] GetHighVoltageFixedValues();
        /// <summary>
        /// The range is returned as two out doubles rather than a RangeData.
        /// </summary>
        void GetHighVoltageRange(out double minHt, out double maxHt);
        HighVoltageState HVState { get; }
        double HighVoltage { get; set; }
        void HighVoltageOff();
        void HighVoltageOn();
        bool IsHTEnabled { get; }
        double LastMeasuredEmissionCurrent { get; }
        double MeasureHighVoltage();
        bool Emission { get; set; }
        bool IsRecoveringFromFlashover { get; set; }
        SourceType Type { get; }
        IMonochromator Monochromator { get; }
    }
}
