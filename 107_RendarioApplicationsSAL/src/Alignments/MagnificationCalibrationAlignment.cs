/*
 * Maps eleven items under Instrument.Options.Alignments.AliasList onto plain properties and one
 * save method for magnification calibration. The constructor creates every control item directly
 * with new, not through SalLogger, and keeps each one in a readonly field. Each getter returns the
 * item's actual value and each setter asks for a new target, so a read reports the device's actual
 * value, not the request last written. Saving works by writing true to the one boolean item.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Instrument;
using Rendario.Applications.SAL.OM;
using System.Windows.Threading;
using Rendario.Applications.SAL.Limits;

namespace Rendario.Applications.SAL.Alignments
{
    internal class MagnificationCalibrationAlignment : IMagnificationCalibrationAlignment
    {
        /// <summary>
        /// Asks for the save by setting the SaveAlignment27 boolean item's target to true; nothing
        /// here waits for the result or checks it.
        /// </summary>
        public void SaveMagCalibrationAlignments()
        {
            saveAlignments.SetTargetValue(true);
        }

        /// <summary>
        /// The four deflection correction properties cover line and frame, each in X and Y, with
        /// one alias item apiece.
        /// </summary>
        public double DeflectionCorrectionLineX
        {
            get { return correctionLineX.ActualValue; }
            set { correctionLineX.SetTargetValue(value); }
        }

        public double DeflectionCorrectionLineY
        {
            get { return correctionLineY.ActualValue; }
            set { correctionLineY.SetTargetValue(value); }
        }

        public double DeflectionCorrectionFrameX
        {
            get { return correctionFrameX.ActualValue; }
            set { correctionFrameX.SetTargetValue(value); }
        }

        public double DeflectionCorrectionFrameY
        {
            get { return correctionFrameY.ActualValue; }
            set { correctionFrameY.SetTargetValue(value); }
        }

        /// <summary>
        /// The four stigmator calibration properties cover X and Y, each with an Inn item and an
        /// Out item.
        /// </summary>
        public double StigmatorCalXInn
        {
            get { return stigmatorCalXInn.ActualValue; }
            set { stigmatorCalXInn.SetTargetValue(value); }
        }

        public double StigmatorCalXOut
        {
            get { return stigmatorCalXOut.ActualValue; }
            set { stigmatorCalXOut.SetTargetValue(value); }
        }

        public double StigmatorCalYInn
        {
            get { return stigmatorCalYInn.ActualValue; }
            set { stigmatorCalYInn.SetTargetValue(value); }
        }

        public double StigmatorCalYOut
        {
            get { return stigmatorCalYOut.ActualValue; }
            set { stigmatorCalYOut.SetTargetValue(value); }
        }

        /// <summary>
        /// Objective lens excitation at magnification calibration
        /// </summary>
        public double? LensCurrent
        {
            // The null-conditional read yields null if the field is null; otherwise the double
            // ActualValue is lifted to double?.
            get { return lensCurrent?.ActualValue; }
            // value.Value throws InvalidOperationException when null is assigned, so callers must
            // pass a number.
            set { lensCurrent.SetTargetValue(value.Value); }
        }

        /// <summary>
        /// Objective focus at magnification calibration
        /// </summary>
        public double? Focus
        {
            // No null-conditional operator is used here, unlike LensCurrent; the double result is
            // simply converted to double?.
            get { return focus.ActualValue; }
            // Assigning null throws here as well, because value.Value is read.
            set { focus.SetTargetValue(value.Value); }
        }

        /// <summary>
        /// Readonly fields; the constructor binds each one once to a single alias-list path.
        /// </summary>
        private readonly IControlItemFloat correctionLineX;
        private readonly IControlItemFloat correctionLineY;
        private readonly IControlItemFloat correctionFrameX;
        private readonly IControlItemFloat correctionFrameY;
        private readonly IControlItemBoolean saveAlignments;
        private readonly IControlItemFloat stigmatorCalXInn;
        private readonly IControlItemFloat stigmatorCalXOut;
        private readonly IControlItemFloat stigmatorCalYInn;
        private readonly IControlItemFloat stigmatorCalYOut;
        /// <summary>
        /// Backs LensCurrent through the LensRef alias.
        /// </summary>
        private readonly IControlItemFloat lensCurrent;
        /// <summary>
        /// Backs Focus through the ObjectiveLens alias.
        /// </summary>
        private readonly IControlItemFloat focus;

        /// <summary>
        /// Property names differ from the alias names: StigmatorCalXInn reads CorrStigXInn and
        /// Focus reads ObjectiveLens, for example. To remap a property, change its path here.
        /// </summary>
        public MagnificationCalibrationAlignment(ISessionInformation sessionInfo)
        {
            correctionLineX = new ControlItemFloat(sessionInfo,
                "Instrument.Options.Alignments.AliasList.DeflectionCorrLineX");

            correctionLineY = new ControlItemFloat(sessionInfo,
                "Instrument.Options.Alignments.AliasList.DeflectionCorrLineY");

            correctionFrameX = new ControlItemFloat(sessionInfo,
                "Instrument.Options.Alignments.AliasList.DeflectionCorrFrameX");

            correctionFrameY = new ControlItemFloat(sessionInfo,
                "Instrument.Options.Alignments.AliasList.DeflectionCorrFrameY");

            // The only boolean item; SaveMagCalibrationAlignments writes to it.
            saveAlignments = new ControlItemBoolean(sessionInfo,
                "Instrument.Options.Alignments.AliasList.SaveAlignment27");

            stigmatorCalXInn = new ControlItemFloat(sessionInfo,
                "Instrument.Options.Alignments.AliasList.CorrStigXInn");

            stigmatorCalXOut = new ControlItemFloat(sessionInfo,
                "Instrument.Options.Alignments.AliasList.CorrStigXOut");

            stigmatorCalYInn = new ControlItemFloat(sessionInfo,
                "Instrument.Options.Alignments.AliasList.CorrStigYInn");

            stigmatorCalYOut = new ControlItemFloat(sessionInfo,
                "Instrument.Options.Alignments.AliasList.CorrStigYOut");

            lensCurrent = new ControlItemFloat(sessionInfo,
                "Instrument.Options.Alignments.AliasList.LensRef");

            focus = new ControlItemFloat(sessionInfo,
                "Instrument.Options.Alignments.AliasList.ObjectiveLens");
        }
    }
}
