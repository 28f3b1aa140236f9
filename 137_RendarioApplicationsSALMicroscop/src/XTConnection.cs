/*
 * Holds the session object that ServerConnection and MicroscopeImplBase use for login, locking and
 * session queries. Both constructors ignore their arguments.
 */
using Rendario.Applications.SAL.Microscope;
using System.Diagnostics.CodeAnalysis;

namespace Rendario.Applications.SAL.Microscope
{
	[SuppressMessage("ReSharper", "MemberHidesStaticFromOuterClass")]
	[SuppressMessage("ReSharper", "RedundantAssignment")]
	[SuppressMessage("ReSharper", "ConvertToAutoProperty")]
	[SuppressMessage("ReSharper", "ConvertToAutoPropertyWhenPossible")]
	[SuppressMessage("ReSharper", "ConvertToAutoPropertyWhenPossible")]
	internal class XTConnection
	{
		private const string objectModelNavigationSessionText = "Service.Session";
		/// <summary>
		/// Each connection has its own session, so lock counts and user names are not shared
		/// between connections.
		/// </summary>
		private OMObjectSession session = new OMObjectSession(objectModelNavigationSessionText);

		public OMObjectSession Session
		{
			get { return session; }
		}
		public XTConnection(string serverAddress)
		{
		}

		public XTConnection(string server, string username, string password)
		{
		}
	}
}
