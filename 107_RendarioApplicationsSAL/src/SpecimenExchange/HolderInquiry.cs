/*
 * Simulates a holder lookup: writing an ID to HolderInquiryID triggers a lookup in a fixed table
 * keyed by ID. The matching row is pushed into the observable properties for validity, flip and
 * wafer support, wafer capacity, holder name and default sample. An unknown ID sets validity false
 * and resets the others to false, 0 and "InValid". Each property raises its own change event as it
 * is written, so subscribers see the fields update one at a time. The validation action only wraps
 * the delegate passed in.
 */
using System;
using System.Collections.Generic;
using Rendario.EventArgs;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    class HolderInquiry : IHolderInquiry
    {
        public IHolderInquiryID HolderInquiryID => inquiryID;

        public ICanFlipSamples CanFlipSamples => canFlipSamples;

        public ICanHoldWafer CanHoldWafer => canHoldWafer;

        public IWaferCapacity WaferCapacity => waferCapacity;

        public IHolderNameInquiryID HolderNameInquiryID => holderNameInquiryID;

        public IIsHolderIDValid IsHolderIDValid => holderIDValid;

        public IDefaultSample DefaultSample => defaultSample;

        public IValidateIDAtLoadlock ValidateIDAtLoadlock => validateIDAtLoadlock;

        public bool IsAvailable => true;

        private HolderInquiryID inquiryID = null;
        private CanFlipSamples canFlipSamples = null;
        private CanHoldWafer canHoldWafer = null;
        private WaferCapacity waferCapacity = null;
        private HolderNameInquiryID holderNameInquiryID = null;
        private IsHolderIDValid holderIDValid = null;
        private DefaultSample defaultSample = null;
        private ValidateIDAtLoadlock validateIDAtLoadlock = null;
        /// <summary>
        /// Fixed per-instance table in which only IDs 1, 2, 4 and 25 are valid; any other value,
        /// such as 3 or 0, takes the invalid branch.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<int, HolderDetails> HolderDetailsDictionary;

        public HolderInquiry(Action validationTaskForHoldIDatLL)
        {
            inquiryID = new HolderInquiryID();
            // This subscription is the only trigger that refreshes the dependent properties. Until
            // the first ID is written they keep their defaults: false, 0 and null.
            inquiryID.ActualValueChanged += HolderInquiryActualValueChanged;
            canFlipSamples = new CanFlipSamples();
            canHoldWafer = new CanHoldWafer();
            waferCapacity = new WaferCapacity();
            holderNameInquiryID = new HolderNameInquiryID();
            holderIDValid = new IsHolderIDValid();
            defaultSample = new DefaultSample();
            validateIDAtLoadlock = new ValidateIDAtLoadlock(validationTaskForHoldIDatLL);

            

            HolderDetailsDictionary = new System.Collections.Generic.Dictionary<int, HolderDetails>()
            {
                { 1, new HolderDetails{
                    InquiryID = 1,
                    CanFlipSamples = false,
                    CanHoldWafer = true,
                    HolderNameInquiryID = "Standard",
                    WaferCapacity = new Length(0.3),
                    DefaultSample = "300mm wafer"}},
                { 2, new HolderDetails{
                    InquiryID = 2,
                    CanFlipSamples = true,
                    CanHoldWafer = false,
                    HolderNameInquiryID = "MLPM Only",
                    WaferCapacity = new Length(0.3),
                    DefaultSample = "300mm wafer"}},
                { 4, new HolderDetails{
                    InquiryID = 4,
                    CanFlipSamples = false,
                    CanHoldWafer = false,
                    HolderNameInquiryID = "MLPM Only - No Flip",
                    WaferCapacity = new Length(0.3),
                    DefaultSample = "300mm wafer"}},
                { 25, new HolderDetails{
                    InquiryID = 25,
                    CanFlipSamples = true,
                    CanHoldWafer = true,
                    HolderNameInquiryID = "HT",
                    WaferCapacity = new Length(0.3),
                    DefaultSample = "300mm wafer"}}
            };
        }

        /// <summary>
        /// Example: ID 25 sets valid true, then flip true, wafer true, the table capacity, name
        /// "HT" and sample "300mm wafer". ID 3 sets valid false and resets the rest.
        /// </summary>
        private void HolderInquiryActualValueChanged(object sender, EventArgs<int> eventArg)
        {
            if (HolderDetailsDictionary.ContainsKey(eventArg.Data))
            {
                // Validity is written before the detail fields, so a handler on IsHolderIDValid
                // still reads the previous holder's details.
                holderIDValid.ActualValue = true;

                if (HolderDetailsDictionary.TryGetValue(eventArg.Data, out var holderDetail))
                {
                    canFlipSamples.ActualValue = holderDetail.CanFlipSamples;
                    canHoldWafer.ActualValue = holderDetail.CanHoldWafer;
                    waferCapacity.ActualValue = holderDetail.WaferCapacity;
                    holderNameInquiryID.ActualValue = holderDetail.HolderNameInquiryID;
                    defaultSample.ActualValue = holderDetail.DefaultSample;
                }
                else
                {
                    holderIDValid.ActualValue = false;
                    canFlipSamples.ActualValue = false;
                    canHoldWafer.ActualValue = false;
                    waferCapacity.ActualValue = 0;
                    holderNameInquiryID.ActualValue = "InValid";
                    defaultSample.ActualValue = "InValid";
                }
            }
            else
            {
                // Same order as the valid case, validity first and then each field, and each write
                // raises its event even if the field already holds the reset value.
                holderIDValid.ActualValue = false;
                canFlipSamples.ActualValue = false;
                canHoldWafer.ActualValue = false;
                waferCapacity.ActualValue = 0;
                holderNameInquiryID.ActualValue = "InValid";
                defaultSample.ActualValue = "InValid";
            }            
        }
    }
}
