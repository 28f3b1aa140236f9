/*
 * Looks up named alignment items in the service alias list and hands them out as typed control
 * items. The constructor casts the underlying object to an interface list once. Each property then
 * indexes that list by a fixed alias name on every call and casts the result with as, so an item
 * of another type comes back as null. LensCurrent and Focus also turn a COMException from the
 * lookup into null, so callers can treat those two items as optional.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    using Common = global::Common;

    public class OMObjectAlignmentsAliasList : ObjectModelObject
    {
        /// <summary>
        /// Set once in the constructor. Because the cast uses as, this stays null if the
        /// object-model object is not an IInterfaceList.
        /// </summary>
        private readonly Common.IInterfaceList aliases = null;

        /// <summary>
        /// These alias names are the keys passed to aliases.Item, so each must match an entry name
        /// in the list.
        /// </summary>
        private const string lineXCorrectionObjectModelName = "DeflectionCorrLineX";
        private const string lineYCorrectionObjectModelName = "DeflectionCorrLineY";
        private const string frameXCorrectionObjectModelName = "DeflectionCorrFrameX";
        private const string frameYCorrectionObjectModelName = "DeflectionCorrFrameY";
        private const string saveAlignmentsObjectModelName = "SaveAlignment27";
        private const string stigmatorCalXInnObjectModelName = "CorrStigXInn";
        private const string stigmatorCalXOutObjectModelName = "CorrStigXOut";
        private const string stigmatorCalYInnObjectModelName = "CorrStigYInn";
        private const string stigmatorCalYOutObjectModelName = "CorrStigYOut";
        private const string lensCurrentObjectModelName = "LensRef";
        private const string focusObjectModelName = "ObjectiveLens";

        public OMObjectAlignmentsAliasList(ISessionInformation sessionInfo, string objectName) :
            base(sessionInfo, objectName)
        {
            // A SALException raised while reading OMObject is rewrapped with a message pointing to
            // platform procedures, and the original is kept as the inner exception.
            try
            {
                aliases = OMObject as Common.IInterfaceList;
            }
            catch (SALException ex)
            {
                throw new SALException("The service alignment alias list does not exist. It probably has been deprecated. Use platform procedures to correct alignment.", ex);
            }
            
        }

        //Alignments
        public Common.IControlItemBoolean SaveAlignmentsControlItem
        {
            // Each call performs a fresh lookup. Unlike LensCurrent and Focus, a COMException from
            // the indexer propagates to the caller here and in the other properties without a try
            // block.
            get { return aliases.Item[saveAlignmentsObjectModelName] as Common.IControlItemBoolean; }
        }

        public Common.IControlItemFloat CorrectionLineXControlItem
        {
            get { return aliases.Item[lineXCorrectionObjectModelName] as Common.IControlItemFloat; }
        }

        public Common.IControlItemFloat CorrectionLineYControlItem
        {
            get { return aliases.Item[lineYCorrectionObjectModelName] as Common.IControlItemFloat; }
        }

        public Common.IControlItemFloat CorrectionFrameXControlItem
        {
            get { return aliases.Item[frameXCorrectionObjectModelName] as Common.IControlItemFloat; }
        }

        public Common.IControlItemFloat CorrectionFrameYControlItem
        {
            get { return aliases.Item[frameYCorrectionObjectModelName] as Common.IControlItemFloat; }
        }

        public Common.IControlItemFloat StigmatorCalXInn
        {
            get { return aliases.Item[stigmatorCalXInnObjectModelName] as Common.IControlItemFloat; }
        }
        public Common.IControlItemFloat StigmatorCalYInn
        {
            get { return aliases.Item[stigmatorCalYInnObjectModelName] as Common.IControlItemFloat; }
        }

        public Common.IControlItemFloat StigmatorCalXOut
        {
            get { return aliases.Item[stigmatorCalXOutObjectModelName] as Common.IControlItemFloat; }
        }

        public Common.IControlItemFloat StigmatorCalYOut
        {
            get { return aliases.Item[stigmatorCalYOutObjectModelName] as Common.IControlItemFloat; }
        }

        public Common.IControlItemFloat LensCurrent
        {
            get 
            {
                try
                {
                    // A COMException from the lookup is reported as null rather than thrown, which
                    // is what makes MagnificationCalibrationAlignment.LensCurrent nullable.
                    return aliases.Item[lensCurrentObjectModelName] as Common.IControlItemFloat;
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    return null;
                }

            }
        }

        public Common.IControlItemFloat Focus
        {
            get
            {
                try
                {
                    // Uses the same COMException-to-null handling as LensCurrent.
                    return aliases.Item[focusObjectModelName] as Common.IControlItemFloat;
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    return null;
                }

            }
        }
    }
}
