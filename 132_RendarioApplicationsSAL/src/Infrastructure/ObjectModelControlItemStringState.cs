/*
 * Wraps an object-model item as a string-state control whose members answer locally with fixed
 * values and never query OMObject. The state is held in an auto-property, controllability is
 * always reported as false, and both state lists are single-element lists.
 */
using System;
using System.Collections.Generic;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL;

namespace Rendario.Applications.SAL.Infrastructure
{
	public class ObjectModelControlItemStringState : ObjectModelObject
	{
		public ObjectModelControlItemStringState(ISessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{
		}

		public ObjectModelControlItemStringState(global::Common.RendarioObjectmodelObject objectModel, string objectName)
			: base(objectModel, objectName)
		{
		}

		public ObjectModelControlItemStringState(object objectModelObject, string objectName)
			: base(objectModelObject, objectName)
		{
		}

		#region Object model replacements

		/// <summary>
		/// Gets or sets the current state
		/// </summary>
		public virtual string State { get; set; } = "";

		public virtual bool IsControllable
		{
			get
			{
				return false;
			}
		}

		public virtual IList<string> AvailableStates
		{
			// Each call builds a new list, so a caller's changes to it are not seen by later
			// calls.
			get { return new List<string>() { "" }; }
		}

		public virtual IList<string> AllowedStates
		{
			get { return new List<string>() { "" }; }
		}

		/// <summary>
		/// This event indicates the controllable status changed
		/// </summary>
		public event EventHandler<Rendario.EventArgs<bool>> ControllableChanged
		{
			// Handlers are discarded, so subscribing has no effect and this event is never raised.
			add { }
			remove { }
		}

		#endregion
	}
}
