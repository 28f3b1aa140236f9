using Rendario.Applications.SAL.Infrastructure;
using System;

namespace Rendario.Applications.SAL.InstrumentServices
{
	/// <summary>
	/// NotAvailable: This is a pseudo object - no event injector is running
	/// </summary>
	internal class InstrumentSessionInfo : ObjectModelObject, IInstrumentSessionInfo
	{
		#region ctor
		/// <summary>
		/// An empty object name is passed, as this object is not bound to any object model object.
		/// </summary>
		internal InstrumentSessionInfo(ISessionInformation sessionInfo)
			: base(sessionInfo, string.Empty)
		{
		}
		#endregion
		#region IInstrumentSessionInfo Members

		#region NotAvailable
		public event EventHandler<EventArgs<UserDetails>> UserLoggedIn
		{
			// Subscribing to this event throws, since no login events are raised; removing does
			// nothing, so that cleanup code does not fail.
			add { throw new NotSupportedException(); }
			remove { }
		}
		public event EventHandler<System.EventArgs> UserLoggedOut
		{
			add { throw new NotSupportedException(); }
			remove { }
		}
		#endregion

		/// <summary>
		/// Indicates if a user has logged into the microscope control.
		/// </summary>
		public bool LoggedIn
		{
			get { return false; }
		}

		/// <summary>
		/// Indicates the username of the logged in user.
		/// </summary>
		public string UserName
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// Indicates the user level of the logged in user.
		/// </summary>
		public string UserLevel
		{
			get { return string.Empty; }
		}

		public event EventHandler<EventArgs<Rendario.Applications.SAL.UserDetails>> UserLevelChanged
		{
			add { throw new NotSupportedException(); }
			remove { }
		}

		/// <summary>
		/// Always false, so callers can test this before subscribing to the events that throw.
		/// </summary>
		public override bool IsAvailable
		{
			get { return false; }
		}

		/// <summary>
		/// Indication if the service has logged in to the microscope control.
		/// This will allow the Service to access tasks without any restrictions.
		/// </summary>
		public bool ServiceLoggedIn
		{
			get { return false; }
		}

		public event EventHandler<EventArgs<bool>> ServiceLoginChanged
		{
			// Unlike the other events, subscribing here is accepted without error, but the event
			// is never raised.
			add { }
			remove { }
		}
		#endregion
	}
}
