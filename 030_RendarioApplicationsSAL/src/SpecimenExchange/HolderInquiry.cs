/*
 * Gathers the object-model values that describe a holder offered as a load candidate: its numeric
 * and name identifiers, whether the ID is valid, flip and wafer capabilities, wafer capacity, the
 * default sample, and a load-lock ID validation action. The constructor creates each child once
 * through SalLogger.Create, binding it to this object's name plus a suffix. Every property returns
 * the stored instance unchanged. The children are typed parameters: an integer for the ID, strings
 * for the name and default sample, booleans for the two capability flags and ID validity, and a
 * float for capacity.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    class HolderInquiry : ObjectModelObject, IHolderInquiry
    {
        IHolderInquiryID inquiryID;
        ICanFlipSamples canFlipSamples;
        ICanHoldWafer canHoldWafer;
        IWaferCapacity waferCapacity;
        IHolderNameInquiryID holderNameInquiryID;
        IIsHolderIDValid holderIDValid;
        IDefaultSample defaultSample;
        IValidateIDAtLoadlock validateIDAtLoadlock;

        public HolderInquiry(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
            // Suffixes differ from property names: for objectName "Exterior.LoadCandidate" the ID
            // binds to "Exterior.LoadCandidate.LoadCandidateID".
            inquiryID = SalLogger.Create<HolderInquiryID, IHolderInquiryID>(sessionInfo, objectName + ".LoadCandidateID");
            canFlipSamples = SalLogger.Create<CanFlipSamples, ICanFlipSamples>(sessionInfo, objectName + ".CanFlipSamples"); 
            canHoldWafer = SalLogger.Create<CanHoldWafer, ICanHoldWafer>(sessionInfo, objectName + ".CanHoldWafer");
            // Capacity is a float parameter, not an integer like the holder ID.
            waferCapacity = SalLogger.Create<WaferCapacity, IWaferCapacity>(sessionInfo, objectName + ".WaferCapacity");
            // The name identifier is bound under ".LoadCandidateName" and read as a string
            // parameter.
            holderNameInquiryID = SalLogger.Create<HolderNameInquiryID, IHolderNameInquiryID>(sessionInfo, objectName + ".LoadCandidateName");
            holderIDValid = SalLogger.Create<IsHolderIDValid, IIsHolderIDValid>(sessionInfo, objectName + ".IsHolderIDValid");
            defaultSample = SalLogger.Create<DefaultSample, IDefaultSample>(sessionInfo, objectName + ".DefaultSample");
            // The suffix spells LoadLock with a capital second L, unlike the ValidateIDAtLoadlock
            // type. The action also builds its own hint beneath this path.
            validateIDAtLoadlock = SalLogger.Create<ValidateIDAtLoadlock, IValidateIDAtLoadlock>(sessionInfo, objectName + ".ValidateIDAtLoadLock");
        }
        
        public IHolderInquiryID HolderInquiryID
        {
            get
            {
                return inquiryID;
            }
        }
        public ICanFlipSamples CanFlipSamples
        {
            get
            {
                return canFlipSamples;
            }
        }
        public ICanHoldWafer CanHoldWafer
        {
            get
            {
                return canHoldWafer;
            }
        }
        public IWaferCapacity WaferCapacity
        {
            get
            {
                return waferCapacity;
            }
        }

        public IHolderNameInquiryID HolderNameInquiryID
        {
            get
            {
                return holderNameInquiryID;
            }
        }

        public IIsHolderIDValid IsHolderIDValid
        {
            get
            {
                return holderIDValid;
            }
        }

        public IDefaultSample DefaultSample
        {
            get
            {
                return defaultSample;
            }
        }

        /// <summary>
        /// Returns the action itself; its hint is reached through the action's Hint property.
        /// </summary>
        public IValidateIDAtLoadlock ValidateIDAtLoadlock
        {
            get
            {
                return validateIDAtLoadlock;
            }
        }
    }
}
