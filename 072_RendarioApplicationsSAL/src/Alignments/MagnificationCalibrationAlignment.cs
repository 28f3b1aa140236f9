/*
 * Gives named double properties over float and boolean control items from the service alignment
 * alias list. The constructor builds that list and caches each control item once. Getters then
 * read Value, and setters call SetTargetValue with the default call type. LensCurrent and Focus
 * are nullable because the alias list returns null for them when the lookup fails.
 * SaveMagCalibrationAlignments writes true to the boolean save item.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Alignments
{
    internal class MagnificationCalibrationAlignment : IMagnificationCalibrationAlignment
    {
        private const string aliasListObjectModelName = "Instrument.Service.Alignments.AliasList";
        /// <summary>
        /// Static, so each new instance replaces it for all instances; the readonly fields below
        /// keep the items captured by their own constructor.
        /// </summary>
        private static OMObjectAlignmentsAliasList aliasList;

        private readonly IControlItemFloat correctionLineX;
        private readonly IControlItemFloat correctionLineY;
        private readonly IControlItemFloat correctionFrameX;
        private readonly IControlItemFloat correctionFrameY;
        private readonly IControlItemBoolean saveAlignments;
        private readonly IControlItemFloat stigmatorCalXInn;
        private readonly IControlItemFloat stigmatorCalXOut;
        private readonly IControlItemFloat stigmatorCalYInn;
        private readonly IControlItemFloat stigmatorCalYOut;
        private readonly IControlItemFloat lensCurrent;
        private readonly IControlItemFloat focus;

        public MagnificationCalibrationAlignment(ISessionInformation sessionInfo)
        {
            // If reading the object raises SALException, the alias list constructor rethrows it
            // with its own message, so no item is cached.
            aliasList = new OMObjectAlignmentsAliasList(sessionInfo, aliasListObjectModelName);
            // Each alias property does a name lookup with an "as" cast, so an item of another type
            // comes back as null.
            correctionLineX = aliasList.CorrectionLineXControlItem;
            correctionLineY = aliasList.CorrectionLineYControlItem;
            correctionFrameX = aliasList.CorrectionFrameXControlItem;
            correctionFrameY = aliasList.CorrectionFrameYControlItem;
            saveAlignments = aliasList.SaveAlignmentsControlItem;
            stigmatorCalXInn = aliasList.StigmatorCalXInn;
            stigmatorCalXOut = aliasList.StigmatorCalXOut;
            stigmatorCalYInn = aliasList.StigmatorCalYInn;
            stigmatorCalYOut = aliasList.StigmatorCalYOut;
            // These two alias lookups return null when they raise COMException, so lensCurrent and
            // focus may be null.
            lensCurrent = aliasList.LensCurrent;
            focus = aliasList.Focus;
        }

        public void SaveMagCalibrationAlignments()
        {
            // Writing true asks the instrument to store the current alignment values.
            saveAlignments.SetTargetValue(
                true,
                enCallType.enCallDefault);
        }

        #region IMagnificationCalibrationAlignment Members

        public double DeflectionCorrectionLineX
        {
            get
            {
                // The value is read from the control item on each access; nothing is cached here.
                return correctionLineX.Value;
            }
            set
            {
                // Each write goes to the instrument at once with the default call type; the other
                // setters work the same way.
                correctionLineX.SetTargetValue(value, enCallType.enCallDefault);
            }
        }

        public double DeflectionCorrectionLineY
        {
            get
            {
                return correctionLineY.Value;
            }
            set
            {
                correctionLineY.SetTargetValue(value, enCallType.enCallDefault);
            }
        }

        public double DeflectionCorrectionFrameX
        {
            get
            {
                return correctionFrameX.Value;
            }
            set
            {
                correctionFrameX.SetTargetValue(value, enCallType.enCallDefault);
            }
        }

        public double DeflectionCorrectionFrameY
        {
            get
            {
                return correctionFrameY.Value;
            }
            set
            {
                correctionFrameY.SetTargetValue(value, enCallType.enCallDefault);
            }
        }

        public double StigmatorCalXInn
        {
            get
            {
                return stigmatorCalXInn.Value;
            }
            set
            {
                stigmatorCalXInn.SetTargetValue(value, enCallType.enCallDefault);
            }
        }

        public double StigmatorCalXOut
        {
            get
            {
                return stigmatorCalXOut.Value;
            }
            set
            {
                stigmatorCalXOut.SetTargetValue(value, enCallType.enCallDefault);
            }
        }

        public double StigmatorCalYInn
        {
            get
            {
                return stigmatorCalYInn.Value;
            }
            set
            {
                stigmatorCalYInn.SetTargetValue(value, enCallType.enCallDefault);
            }
        }

        public double StigmatorCalYOut
        {
            get
            {
                return stigmatorCalYOut.Value;
            }
            set
            {
                stigmatorCalYOut.SetTargetValue(value, enCallType.enCallDefault);
            }
        }

        public double? LensCurrent
        {
            get
            {
                // A missing alias item gives null instead of an exception.
                return lensCurrent == null ? (double?)null : lensCurrent.Value;
            }
            set
            {
                // Requires both a non-null value and an existing item: value.Value throws
                // InvalidOperationException on null, and a null lensCurrent cannot be called.
                lensCurrent.SetTargetValue(value.Value, enCallType.enCallDefault);
            }
        }

        /// <summary>
        /// Like LensCurrent, the getter returns null when the alias list has no item for Focus.
        /// </summary>
        public double? Focus
        {
            get
            {
                return focus == null ? (double?)null : focus.Value;
            }
            // As with LensCurrent, this needs a non-null value and a focus item that the alias
            // list found.
            set
            {
                focus.SetTargetValue(value.Value, enCallType.enCallDefault);
            }
        }
        #endregion
    }
}
