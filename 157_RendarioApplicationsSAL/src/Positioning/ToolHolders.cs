/*
 * Exposes the instrument's current tool holder as a string state. CurrentHolder reads and writes
 * the state, and AvailableHolders lists the allowed states, each going through the platform
 * string-state object. The private holder-change handler raises currentHolderChanged with the
 * holder read back from the platform, not the state string it received.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario;

namespace Rendario.Applications.SAL.Positioning
{
    public class ToolHolders : ObjectModelObject, IToolHolderID, IIsAvailable
    {
        #region Private Properties
        /// <summary>
        /// Fetched from the base object on every access rather than cached.
        /// </summary>
        private IControlItemStringState ControlItem { get => GetOMObject<IControlItemStringState>(); }
        #endregion Private Properties

        #region Constructors
        public ToolHolders(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }

        public ToolHolders(RendarioObjectmodelObject objectModel, string objectName) : base(objectModel, objectName) { }

        public ToolHolders(object objectModelObject, string objectName) : base(objectModelObject, objectName) { }
        #endregion Constructors

        #region Public Methods
        public string CurrentHolder { get => ControlItem.State; set => ControlItem.State = value; }
        public string[] AvailableHolders { get => ControlItem.AvailableStates; }
        #endregion Public Methods

        #region Events
        private event EventHandler<EventArgs<string>> currentHolderChanged;

        #region OM Events
        private void OnActiveSampleChanged(string state) => currentHolderChanged?.Invoke(this, new EventArgs<string>(CurrentHolder));
        #endregion OM Events
        #endregion Events
    }
}
