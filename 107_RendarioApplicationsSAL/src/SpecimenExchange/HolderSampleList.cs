using System;
using System.Collections;
using System.Collections.Generic;
using Rendario.EventArgs;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>
    /// List of samples.
    /// </summary>
    public class HolderSampleList : IHolderSampleList
    {
        /// <summary>
        /// Stores the caller's list without copying it, so later changes to that list show here.
        /// </summary>
        public HolderSampleList(List<IHolderSample> samples)
        {
            this.HolderSamples = samples;
            // The post-load action starts at the enum default.
            this.PostActionSettings = default(PostLoadAction);
        }

        List<IHolderSample> HolderSamples;

        #region IHolderSampleList
        /// <summary>
        /// Empty accessors drop subscribers, so this event never fires.
        /// </summary>
        public event EventHandler<EventArgs<string>> ActiveSampleChanged
        {
            add { }
            remove { }

        }

        #endregion


        #region Implementation of IHolderSampleList

        /// <summary>
        /// Enumerates the shared list directly, so changing that list during enumeration fails.
        /// </summary>
        public IEnumerator<IHolderSample> GetEnumerator()
        {
            return HolderSamples.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return HolderSamples.GetEnumerator();
        }

        /// <summary>
        /// Same as the overload with the default post-load action.
        /// </summary>
        public void SetActiveSample(string name)
        {
            SetActiveSample(name, default(PostLoadAction)); 
        }

        public void SetActiveSample(string name, PostLoadAction postLoadAction)
        {
            // The cast throws if the list holds an IHolderSample that is not a HolderSample.
            foreach (HolderSample item in HolderSamples)
            {
                // Exact, case-sensitive match; with duplicate names the last match becomes active,
                // yet all matches are flagged active.
                if (item.Name == name)
                {
                    ActiveSample = item;
                    item.IsActive = true;
                }
                else
                {
                    item.IsActive = false;
                }
            }
            // Set even when no name matched; then ActiveSample keeps its previous value while
            // every item is inactive.
            this.PostActionSettings = postLoadAction;
        }

        /// <summary>
        /// Only the post-load action is stored; the sample argument is not used.
        /// </summary>
        public void SetActiveSample(IHolderSample holderSample, PostLoadAction postLoadAction)
        {
            this.PostActionSettings = postLoadAction;
        }


        /// <summary>
        /// Current value of the selectable post load action
        /// </summary>
        public PostLoadAction GetSelectablePostLoadAction(IHolderSample sample)
        {
            // One value is shared by all samples, whatever sample is passed.
            return this.PostActionSettings;
        }

        public PostLoadAction GetSelectablePostLoadAction(string sampleName)
        {
            return this.PostActionSettings;
        }

        public IHolderSample ActiveSample { get; set; }


        public int Count
        {
            get { return HolderSamples.Count; }
        }

        public PostLoadAction ActiveSampleSelectableActions
        {
            get
            {
                return this.PostActionSettings;
            }
        }

        /// <summary>
        /// Note that this class is designed such that the SelectablePostLoadAction here is 
        /// not meant to store the information about the post-load action of each sample. 
        /// This object only store the current selection of the PLA rather than the state (on/off)
        /// of each options for a sample.
        /// </summary>
        public PostLoadAction PostActionSettings
        {
            get; set;
        }

        /// <summary>
        /// Plain storage, separate from PostActionSettings; nothing here reads it.
        /// </summary>
        public PostLoadAction GlobalLoadActionSettings { get; set; }

        #endregion
    }


}
