namespace Rendario.Applications.SAL.SpecimenExchange
{
    using System.Collections.Generic;
    using Rendario.Common.Quantities;
    using System.Collections;
    using Rendario.XT.Instrument.gen;
    using Rendario.Applications.SAL.Infrastructure;
    using System;

    /// <summary>
    /// Represents the sample list from the holder.
    /// </summary>
    internal class HolderSampleList : IHolderSampleList
    {
        /// <summary>
        /// Kept to build HolderSample and SampleEnumerator instances on demand.
        /// </summary>
        private readonly SessionInformation sessionInfo;
        /// <summary>
        /// Written only by SetActiveSample(string) and never read back elsewhere.
        /// </summary>
        private string sampleName;

        /// <summary>
        /// Object model node that holds the active sample name; writing it selects the sample.
        /// </summary>
        private readonly ISpecimenTypeID activeSampleName;
        private readonly IHolder2 omHolder;
        /// <summary>
        /// Started after each selection to move to the sample; a null here makes selection throw
        /// after the name and actions were already written.
        /// </summary>
        private readonly IRunSampleSelectActions action;
        
        private readonly ISelectedPostLoadActions selectedPostLoadActions;
        private readonly ISelectablePostLoadActionsBrowse selectablePostLoadActionsBrowse;
        private readonly ISpecimenTypeIdPropertyBrowse specimenTypeIdPropertyBrowse;

        private const string SpecimenTypeIdObjectModelName = "Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice.Holder.SpecimenTypeID";
        private const string RunSampleSelectActionsObjectModelName = "Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice.Holder.RunSampleSelectActions";

        // Event declarations
        public EventHandler<EventArgs<string>> activeSampleChanged;

        public event EventHandler<EventArgs<string>> ActiveSampleChanged
        {
            add
            {
                this.activeSampleChanged += value;
            }
            remove
            {
                this.activeSampleChanged -= value;
            }
        }

        /// <summary>
        /// Passes through the ActiveSampleChanged event
        /// </summary>
        /// <param name="source">source of the event.</param>
        /// <param name="state">state value passed through.</param>
        private void OnActiveSampleChanged(object source, EventArgs<string> state)
        {
            var handler = this.activeSampleChanged;
            if (handler != null)
            {
                // Sender is this list rather than the object model source, and the name is read
                // fresh from the object model instead of taken from the incoming args.
                handler(this, new EventArgs<string>(this.activeSampleName.ActualValue));
            }
        }

        public HolderSampleList(SessionInformation sessionInfo, IHolder2 omHolder)
        {
            this.sessionInfo = sessionInfo;
            this.omHolder = omHolder;

            // Same object model path as HolderSample uses for IsActive, so both see the same
            // active name.
            this.activeSampleName = SalLogger.Create<SpecimenTypeID,ISpecimenTypeID>(sessionInfo, SpecimenTypeIdObjectModelName);
            this.action = SalLogger.Create<RunSampleSelectActions, IRunSampleSelectActions>(sessionInfo, RunSampleSelectActionsObjectModelName);
            this.selectedPostLoadActions = SalLogger.Create<SelectedPostLoadActions, ISelectedPostLoadActions>(sessionInfo);
            this.selectablePostLoadActionsBrowse = SalLogger.Create<SelectablePostLoadActionsBrowse, ISelectablePostLoadActionsBrowse>(sessionInfo);
            this.specimenTypeIdPropertyBrowse = SalLogger.Create<SpecimenTypeIdPropertyBrowse, ISpecimenTypeIdPropertyBrowse>(sessionInfo);

            // Initialize the post-load action settings to the state as they were when the 
            // StageHolder was last touched
            this.GlobalLoadActionSettings = this.selectedPostLoadActions.EnumValue;

            // Subscribe to the Active Sample OM Changed event and pass it to the SAL subscribers
            this.activeSampleName.ActualValueChanged += this.OnActiveSampleChanged;
        }

        /// <summary>
        /// Enumerator to provide enumeration for the HolderSampleList
        /// </summary>
        /// <returns>Enumerator</returns>
        public IEnumerator<IHolderSample> GetEnumerator()
        {
            // A new enumerator on each call, reading the live SamplesList length on every
            // MoveNext.
            return new SampleEnumerator(this.sessionInfo, this.omHolder);
        }

        /// <summary>
        /// Enumerator to provide enumeration for the HolderStageList
        /// </summary>
        /// <returns>Enumerator</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return new SampleEnumerator(this.sessionInfo, this.omHolder);
        }

        /// <summary>
        /// Activate sample stored in this HolderStage
        /// </summary>
        public void SetActiveSample(string name)
        {
            // A null name is silently ignored; an empty string is passed on through the
            // ActiveSample setter.
            if (name != null)
            {
                // Goes through the setter, so GlobalLoadActionSettings, not the current selection,
                // supplies the post-load actions.
                this.sampleName = name;
                HolderSample sample = new HolderSample(this.sessionInfo, this.sampleName);

                this.ActiveSample = sample;
            }
        }

        /// <summary>
        /// Sets the active sample after it has been transfered to the microscope, works the same as
        /// this.ActiveHolderStorage = HolderStage, but allows the user to select post-load actions.
        /// Any post load actions available to the Holder stage will be allowed, attempts to select
        /// un-selectable actions will fail
        /// </summary>
        /// <param name="name">The name of the sample to set as active</param>
        /// <param name="postLoadAction">Which post-load actions to select</param>
        public void SetActiveSample(string name, PostLoadAction postLoadAction)
        {
            // Null or empty names are silently ignored here, unlike the IHolderSample overload,
            // which throws on null.
            if (!string.IsNullOrEmpty(name))
            {
                HolderSample sample = new HolderSample(this.sessionInfo, name);

                this.SetActiveSample(sample, postLoadAction);
            }
        }

        /// <summary>
        /// Sets the active sample after it has been transfered to the microscope, works the same as
        /// this.ActiveHolderStorage = HolderStage, but allows the user to select post-load actions.
        /// Any post load actions available to the Holder stage will be allowed, attempts to select
        /// un-selectable actions will fail
        /// </summary>
        /// <param name="holderSample">The sample to set as active</param>
        /// <param name="postLoadAction">Which post-load actions to select</param>
        public void SetActiveSample(IHolderSample holderSample, PostLoadAction postLoadAction)
        {
            if ((holderSample != null) && holderSample.Name != null)
            {
                // The name is written before the actions are computed and before the null check on
                // action, so a failure below still leaves the new sample selected.
                this.activeSampleName.ActualValue = holderSample.Name;

                // Requested flags are trimmed to what the sample allows, by CorrectActionFlags,
                // before they are stored.
                PostLoadAction selectable = this.GetSelectablePostLoadAction(holderSample.Name);
                PostLoadAction newAction = postLoadAction.CorrectActionFlags(selectable);

                this.selectedPostLoadActions.EnumValue = newAction;

                if (this.action != null)
                {
                    this.action.Start();
                }
                else
                    throw new SALException("Could not move to the sample location.");
            }
            else
            {
                // The string is passed as the parameter name, not as the message.
                throw new ArgumentNullException("Active sample cannot be null.");
            }
        }

        /// <summary>
        /// Gets the post load actions for the active sample.
        /// </summary>
        public PostLoadAction ActiveSampleSelectableActions
        {
            get
            {
                // Returns None when ActiveSample is null because the sample list is empty.
                IHolderSample sample = this.ActiveSample;
                return sample == null ? PostLoadAction.None : this.GetSelectablePostLoadAction(sample);
            }
        }

        /// <summary>
        /// Gets/Sets the post load actions for the active sample
        /// </summary>
        /// <remarks>These are actions that the active sample will undergo after it is transfered on to the stage</remarks>
        public PostLoadAction PostActionSettings
        {
            get
            {
                return this.selectedPostLoadActions.EnumValue;
            }
            set
            {
                // Filtered against the active sample's selectable actions; an unknown sample gives
                // None, which may clear requested flags.
                PostLoadAction newAction = value.CorrectActionFlags(this.ActiveSampleSelectableActions);

                this.selectedPostLoadActions.EnumValue = newAction;
            }
        }

        /// <summary>
        /// Gets/Sets the Post Load Actions, as stored in the globalLoadActionSettings
        /// </summary>
        /// <remarks>
        /// Whenever an active sample is selected, these actions will be stored for later reretrieval,
        /// this is intended to let you choose the load actions once, even if you change holders
        /// </remarks>
        public PostLoadAction GlobalLoadActionSettings { get; set; }
        
        /// <summary>
        /// Gets the selectable post load actions for a sample within one of the possible storage holders.
        /// </summary>
        /// <remarks>
        /// This function actually changes the value of how the new sample would be presented in addition to getting
        /// the value, to make the call a little faster it is possible to get the selectable actions a slightly faster
        /// way when calling from somewhere that already has the name of the sample placed in the specimenTypeIdPropertyBrowse
        /// object.  Notice that this call resets the Specimen Type ID Property Browse to the way it was when the function started.
        /// </remarks>
        /// <param name="sample">The sample to query</param>
        /// <returns>The current sample selectable actions</returns>
        public PostLoadAction GetSelectablePostLoadAction(IHolderSample sample)
        {
            // A null sample throws NullReferenceException before the try block below can catch it.
            return this.GetSelectablePostLoadAction(sample.Name);
        }

        /// <summary>
        /// Gets the selectable post load actions for a sample within one of the possible storage holders.
        /// </summary>
        /// <remarks>
        /// This function actually changes the value of how the new sample would be presented in addition to getting
        /// the value, to make the call a little faster it is possible to get the selectable actions a slightly faster
        /// way when calling from somewhere that already has the name of the sample placed in the specimenTypeIdPropertyBrowse
        /// object. 
        /// </remarks>
        /// <param name="name">The name of the sample to query</param>
        /// <returns>The current sample selectable actions</returns>
        public PostLoadAction GetSelectablePostLoadAction(string name)
        {
            try
            {
                // Saved so the browse node is restored afterwards, leaving the shared object model
                // state unchanged for other callers.
                string storedValue = this.specimenTypeIdPropertyBrowse.ActualValue;

                // Calling the fast selectable action call, where the name is already set as the ActualValue
                this.specimenTypeIdPropertyBrowse.ActualValue = name;
                // Read only while the browse name is set, because its value depends on that name.
                PostLoadAction selectableActions = this.selectablePostLoadActionsBrowse.EnumValue;

                // Skipped if the read above throws, in which case the browse node keeps the
                // queried name.
                this.specimenTypeIdPropertyBrowse.ActualValue = storedValue;

                return selectableActions;
            }
            catch
            {
                // assuming this just failed because the name is erroneous.
                return PostLoadAction.None;
            }
        }

        /// <summary>
        /// Gets or sets the sample present in this holder stored in the specified <see cref="IHolderStage"/>
        /// Getter returns null if this functionality is not supported on current hardware configuration, or there is no active sample in the holder
        /// Setter does nothing if this functionality is not supported on current hardware configuration
        /// Transition to Exchanging, Positioning, Moving and Idle
        /// </summary>
        /// <remarks>The activated sample will have to wait for sample tray rotation before positioning under the electron beam</remarks>
        /// <exception cref="System.ArgumentNullException">new value is null.</exception>
        public IHolderSample ActiveSample
        {
            get
            {
                // if this code is called on a microscope for which there is no active sample
                // i.e. the Sample List is empty the command would fail, so we look for that
                // special case here, and return null as specified in the SampleExchangeInterfaceContract
                if (this.omHolder.SamplesList.Length == 0)
                {
                    return null;
                }

                // Builds a new wrapper from the live active name on every read, so two reads give
                // different instances.
                return this.GetSample();
            }

            set
            {
                if ((value != null) && value.Name != null)
                {
                    this.activeSampleName.ActualValue = value.Name;
                    
                    PostLoadAction selectable = this.GetSelectablePostLoadAction(value.Name);
                    // Uses GlobalLoadActionSettings, not PostActionSettings, so a per-sample
                    // setting is replaced on each selection.
                    PostLoadAction newAction = this.GlobalLoadActionSettings.CorrectActionFlags(selectable);

                    this.selectedPostLoadActions.EnumValue = newAction;

                    if (this.action != null)
                    {
                        this.action.Start();
                    }
                    else
                        throw new SALException("Could not move to the sample location.");
                }
                else
                {
                    throw new ArgumentNullException("Active sample cannot be null.");
                }
            }
        }

        /// <summary>
        /// Sample Select Actions object readonly
        /// </summary>
        public IRunSampleSelectActions RunSampleSelectActions
        {
            get
            {
                return this.action;
            }
        }

        public int Count
        {
            get
            {
                // Live length from the object model, not a cached count.
                return this.omHolder.SamplesList.Length;
            }
        }

        private IHolderSample GetSample()
        {
            if (omHolder.SamplesList.Length != 0)
            {
                // The name comes from the object model, so the result reports IsActive true unless
                // the value changes in between.
                return SalLogger.Create<HolderSample, IHolderSample>(this.sessionInfo, this.activeSampleName.ActualValue);
            }

            throw new IndexOutOfRangeException(string.Format("Sample list size must be greater than 0."));
        }
    }
}
