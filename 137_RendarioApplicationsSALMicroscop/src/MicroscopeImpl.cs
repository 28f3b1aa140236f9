using Rendario.Applications.SAL.Microscope;

namespace Rendario.Applications.SAL.Microscope
{
	/// <summary>
	/// class that derives from MicroscopeImplBase.
	/// </summary>
	public class MicroscopeImpl : MicroscopeImplBase
	{
		/// <summary>
		/// All setup, including how configuration and connection are obtained, happens in
		/// MicroscopeImplBase; this class only forwards the three constructor forms.
		/// </summary>
		public MicroscopeImpl() : base()
		{
		}

		/// <summary>
		/// constructor that defines the microscope server address and the
		///	username/password which will be used to log in.
		/// </summary>
		/// <param name="serveraddress">The microscope server address</param>
		/// <param name="username">The username to use.</param>
		/// <param name="password">The password for the username.</param>
		public MicroscopeImpl(string serveraddress, string username, string password)
									: base(serveraddress, username, password)
        {
        }

		/// <summary>
		/// constructor that uses the configuration '<paramref name="config"/>'.
		/// </summary>
		/// <param name="config">The microscope config information to use.</param>
		public MicroscopeImpl(Rendario.Applications.SAL.Infrastructure.ISALConfiguration config) : base(config)
		{

		}
	}
}
