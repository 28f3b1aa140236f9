using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Description of the current tool discovery in the system.
    /// When the system is running the current tool may change,
    /// check the functionality and the notification event.
    /// </summary>
    public class ToolHolders : ObjectModelObject, IToolHolderID
    {

        /// <summary>
        /// Resolves the wrapped object model item on every access, so no typed reference is cached
        /// in this class.
        /// </summary>
        private IControlItemStringState ControlItem
        {
            get { return GetOMObject<IControlItemStringState>(); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:ToolHolders"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="objectName">Object model object name.</param>
        public ToolHolders(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:ToolHolders"/> class.
        /// </summary>
        /// <param name="objectModel">The object model.</param>
        /// <param name="objectName">Object model object name.</param>
        public ToolHolders(RendarioObjectmodelObject objectModel, string objectName) : base(objectModel, objectName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:ToolHolders"/> class (Use this constructor).
        /// </summary>
        /// <param name="objectModelObject">The object model object.</param>
        /// <param name="objectName">Object model object name.</param>
        public ToolHolders(object objectModelObject, string objectName) : base(objectModelObject, objectName)
        {
        }

        #region IToolHolderID Members

        /// <summary>
        /// Get/set the current holder specified by an ID.
        /// </summary>
        /// <value>The current holder.</value>
        /// <exceptions>
        /// <exception cref="SALInstrumentException">The requested value is not mapped to a physical object</exception>
        /// </exceptions>
        public string CurrentHolder
        {
            // Returns whatever state string the control item reports, with no mapping or
            // validation here.
            get => ControlItem.State;
            // The string is passed through unchanged, so a value outside AvailableHolders reaches
            // the control item as is.
            set => ControlItem.State = value;
        }

        /// <summary>
        /// Gets the available tool holders.
        /// </summary>
        /// <value>List of available tool holders.</value>
        public string[] AvailableHolders =>
            ControlItem.AvailableStates;

        /// <summary>
        /// Nothing shown adds to this event, and no public accessor is declared here.
        /// </summary>
        private event EventHandler<EventArgs<string>> currentHolderChanged;

        /// <summary>
        /// The state argument is not used. The event carries a fresh read of CurrentHolder instead.
        /// </summary>
        private void OnActiveSampleChanged(string state)
        {
            // Invokes the event only when a handler is attached.
            if (currentHolderChanged != null)
            {
                // Reads the holder again through the control item, so the value sent may differ
                // from the one that triggered the call.
                currentHolderChanged(this, new EventArgs<string>(CurrentHolder));
            }
        }
        #endregion
    }
}
