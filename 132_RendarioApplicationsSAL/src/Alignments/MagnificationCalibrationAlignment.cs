/*
 * Gives typed access to the magnification-calibration alignment values held in the service alias
 * list. The constructor builds the alias list from a fixed object name, resolves each control item
 * once and keeps the references. Every property then reads Value, or writes through SetTargetValue
 * with the synchronous call type, on the stored item. SaveMagCalibrationAlignments writes true to
 * the save item. LensCurrent and Focus are nullable because the alias list may return no item for
 * them.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    using Common = global::Common;

    class MagnificationCalibrationAlignment : IMagnificationCalibrationAlignment
    {
        private const string aliasListObjectModelName = "Instrument.Service.Alignments.AliasList";
        /// <summary>
        /// This field is static, so each new instance replaces the list shared by all instances.
        /// The instance fields keep the items resolved by their own constructor.
        /// </summary>
        private static OMObjectAlignmentsAliasList aliasList;

        /// <summary>
        /// Each item is resolved once in the constructor. If the alias resolves to an item of
        /// another type, the as-cast in the alias list leaves this field null.
        /// </summary>
        private readonly Common.IControlItemFloat correctionLineX;
        private readonly Common.IControlItemFloat correctionLineY;
        private readonly Common.IControlItemFloat correctionFrameX;
        private readonly Common.IControlItemFloat correctionFrameY;
        private readonly Common.IControlItemBoolean saveAlignments;
        private readonly Common.IControlItemFloat stigmatorCalXInn;
        private readonly Common.IControlItemFloat stigmatorCalXOut;
        private readonly Common.IControlItemFloat stigmatorCalYInn;
        private readonly Common.IControlItemFloat stigmatorCalYOut;
        private readonly Common.IControlItemFloat lensCurrent;
        private readonly Common.IControlItemFloat focus;

        public MagnificationCalibrationAlignment(ISessionInformation sessionInfo)
        {
            // Nothing is caught here. Any failure while creating the list, or while resolving an
            // item other than LensCurrent and Focus, propagates out of the constructor.
            aliasList = new OMObjectAlignmentsAliasList(sessionInfo, aliasListObjectModelName);
            correctionLineX = aliasList.CorrectionLineXControlItem;
            correctionLineY = aliasList.CorrectionLineYControlItem;
            correctionFrameX = aliasList.CorrectionFrameXControlItem;
            correctionFrameY = aliasList.CorrectionFrameYControlItem;
            saveAlignments = aliasList.SaveAlignmentsControlItem;
            stigmatorCalXInn = aliasList.StigmatorCalXInn;
            stigmatorCalXOut = aliasList.StigmatorCalXOut;
            stigmatorCalYInn = aliasList.StigmatorCalYInn;
            stigmatorCalYOut = aliasList.StigmatorCalYOut;
            lensCurrent = aliasList.LensCurrent; 
            focus = aliasList.Focus;
        }

       
        /// <summary>
        /// Writes true to the save item, using the same synchronous call type as every setter in
        /// this class.
        /// </summary>
        public void SaveMagCalibrationAlignments()
        {
            saveAlignments.SetTargetValue(true, Common.enCallType.SYNC);
        }

        /// <summary>
        /// Each getter reads Value from the stored item on every call, and each setter passes the
        /// new value with enCallType.SYNC. The remaining float properties follow the same pattern.
        /// </summary>
        public double DeflectionCorrectionLineX
        {
            get { return correctionLineX.Value; }
            set 
            {  
                correctionLineX.SetTargetValue(value, Common.enCallType.SYNC);
            }
        }

        public double DeflectionCorrectionLineY
        {
            get { return correctionLineY.Value; }
            set
            {
                correctionLineY.SetTargetValue(value, Common.enCallType.SYNC);
            }
        }

        public double DeflectionCorrectionFrameX
        {
            get { return correctionFrameX.Value; }
            set
            {
                correctionFrameX.SetTargetValue(value, Common.enCallType.SYNC);
            }
        }

        public double DeflectionCorrectionFrameY
        {
            get { return correctionFrameY.Value; }
            set
            {
                correctionFrameY.SetTargetValue(value, Common.enCallType.SYNC);
            }
        }

        public double StigmatorCalXInn
        { 
            get { return stigmatorCalXInn.Value; }
            set
            {
                stigmatorCalXInn.SetTargetValue(value, Common.enCallType.SYNC);
            }
        }

        public double StigmatorCalXOut
        {
            get { return stigmatorCalXOut.Value; }
            set
            {
                stigmatorCalXOut.SetTargetValue(value, Common.enCallType.SYNC);
            }
        }

        public double StigmatorCalYInn
        {
            get { return stigmatorCalYInn.Value; }
            set
            {
                stigmatorCalYInn.SetTargetValue(value, Common.enCallType.SYNC);
            }
        }

        public double StigmatorCalYOut
        {
            get { return stigmatorCalYOut.Value; }
            set
            {
                stigmatorCalYOut.SetTargetValue(value, Common.enCallType.SYNC);
            }
        }

        /// <summary>
        /// Returns null when the alias list supplied no item. The setter needs a non-null value,
        /// because value.Value throws InvalidOperationException for null before any call is made.
        /// </summary>
        public double? LensCurrent
        {
            get
            {
                return lensCurrent is null ? null : (double?)lensCurrent.Value;
            }
            set
            {
                lensCurrent.SetTargetValue(value.Value, Common.enCallType.SYNC);
            }
        }

        /// <summary>
        /// Uses the same null handling as LensCurrent, applied to the focus item.
        /// </summary>
        public double? Focus
        {
            get
            {
                return focus is null ? null : (double?)focus.Value;
            }
            set
            {
                focus.SetTargetValue(value.Value, Common.enCallType.SYNC);
            }
        }
    }
}
