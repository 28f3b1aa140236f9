/*
 * Declares cooling control: a dewar filling object, refrigerant level per level indicator, a
 * nitrogen temperature check, dewar presence by id, and an availability flag.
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
    public interface ITemperatureControl
    {
        IFillDewars FillDewars { get; }
        double GetRefrigerantLevel(RefrigerantLevels levelIndicator);
        bool IsSystemAtNitrogenTemperature();
        bool IsAvailable { get; }
        bool IsDewarPresent(DewarId dewarId);
    }
}
