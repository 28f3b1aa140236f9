/*
 * Gives typed access to a named object-model object through IUbsCorrection. Each property casts
 * OMObject afresh and reads or writes the Value of the matching sub-item, so nothing is cached
 * here. It covers an enable flag, an update period, per-axis scalar, offset and phase values, and
 * a correction table of four arrays that is read and written as a whole.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;
using SIPrefix = Rendario.Common.Types.SIPrefix;

namespace Rendario.Applications.SAL.Beams
{
    class OMObjectUbsCorrection : ObjectModelObject
    {
        public OMObjectUbsCorrection(ISessionInformation sessionInfo, string ubsCorrectionObjectName)
            : base(sessionInfo, ubsCorrectionObjectName)
        {
        }

        public bool Enabled
        {
            get
            {
                // The cast is explicit, so an object that does not implement IUbsCorrection raises
                // InvalidCastException on every member of this class.
                return ((IUbsCorrection)OMObject).Enabled.Value;
            }
            set
            {
                ((IUbsCorrection)OMObject).Enabled.Value = value;
            }
        }

        public Time UpdatePeriod
        {
            get
            {
                // The period is stored in the object model as an unprefixed number. The getter
                // wraps it with SIPrefix.none and the setter converts back with
                // GetValue(SIPrefix.none), so both directions use the same base unit.
                return new Time(((IUbsCorrection)OMObject).UpdatePeriod.Value, SIPrefix.none);
            }
            set
            {
                ((IUbsCorrection)OMObject).UpdatePeriod.Value = value.GetValue(SIPrefix.none);
            }
        }

        public double XCorrectionScalar
        {
            get
            {
                return ((IUbsCorrection)OMObject).XCorrectionScalar.Value;
            }
            set
            {
                ((IUbsCorrection)OMObject).XCorrectionScalar.Value = value;
            }
        }

        public double YCorrectionScalar
        {
            get
            {
                return ((IUbsCorrection)OMObject).YCorrectionScalar.Value;
            }
            set
            {
                ((IUbsCorrection)OMObject).YCorrectionScalar.Value = value;
            }
        }

        public double XCorrectionOffset
        {
            get
            {
                return ((IUbsCorrection)OMObject).XCorrectionOffset.Value;
            }

            set
            {
                ((IUbsCorrection)OMObject).XCorrectionOffset.Value = value;
            }
        }

        public double YCorrectionOffset
        {
            get
            {
                return ((IUbsCorrection)OMObject).YCorrectionOffset.Value;
            }
            set
            {
                ((IUbsCorrection)OMObject).YCorrectionOffset.Value = value;
            }
        }

        public double XCorrectionPhase
        {
            get
            {
                return ((IUbsCorrection)OMObject).XCorrectionPhase.Value;
            }
            set
            {
                ((IUbsCorrection)OMObject).XCorrectionPhase.Value = value;
            }
        }

        public double YCorrectionPhase
        {
            get
            {
                return ((IUbsCorrection)OMObject).YCorrectionPhase.Value;
            }
            set
            {
                ((IUbsCorrection)OMObject).YCorrectionPhase.Value = value;
            }
        }

        public DCSCorrectionTable GetCorrectionTable()
        {
            // The object-model call fills these four arrays through out parameters, and they go to
            // DCSCorrectionTable in the same order.
            double[] xCorrections = null;
            double[] yCorrections = null;
            double[] xCorrectionPeriods = null;
            double[] yCorrectionPeriods = null;

            ((IUbsCorrection)OMObject).GetCorrectionTable(out xCorrections, out yCorrections,
                out xCorrectionPeriods, out yCorrectionPeriods);

            return new DCSCorrectionTable(xCorrections, yCorrections, xCorrectionPeriods, yCorrectionPeriods);
        }

        /// <summary>
        /// The arrays are passed to the object model as given, in the same order that
        /// GetCorrectionTable reads them: x corrections, y corrections, x periods, then y periods.
        /// </summary>
        public void SetCorrectionTable(double[] xCorrections, double[] yCorrections, double[] xCorrectionPeriods, double[] yCorrectionPeriods)
        {
            ((IUbsCorrection)OMObject).SetCorrectionTable(xCorrections, yCorrections, xCorrectionPeriods, yCorrectionPeriods);
        }
    }
}
