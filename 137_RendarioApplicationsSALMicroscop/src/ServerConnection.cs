/*
 * Opens an XTConnection and records the matching SessionInformation. Connect tries the configured
 * login settings first, then a user name and password, and otherwise makes a connection with no
 * credentials. It throws SALServerConnectionException when the chosen path leaves no connection.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;
using System.Collections.Generic;

namespace Rendario.Applications.SAL.Microscope
{
	internal class ServerConnection
	{
		//Use default server address when no address setting is present.
		private const string Localhost = "localhost";
		private readonly ConnectionSettings connectionSettings = null;
		private readonly string serverAddress = string.Empty;
		private readonly string userName = string.Empty;
		private readonly string password = string.Empty;
		private SessionInformation sessionInfo = null;
		private XTConnection connection = null;

		public XTConnection Connection
		{
			get { return connection; }
		}

		public ServerConnection(string serveraddress, string username, string pwd)
		{
			if (string.IsNullOrEmpty(serveraddress))
			{
				serveraddress = Localhost;
			}
			serverAddress = serveraddress;
			userName = username;
			password = pwd;
		}

		/// <summary>
		/// A null settings object is replaced by a default one. A null or empty ServerAddress
		/// becomes "localhost", so ServerAddress "" gives serverAddress "localhost".
		/// </summary>
		public ServerConnection(ConnectionSettings connectionSettings)
		{
			this.connectionSettings = connectionSettings ?? new ConnectionSettings();
			serverAddress = string.IsNullOrEmpty(this.connectionSettings?.ServerAddress) ? Localhost : this.connectionSettings.ServerAddress;
		}

		public SessionInformation SessionInfo
		{
			get { return sessionInfo; }
		}

		public void Connect()
		{
			// With the settings constructor, userName and password stay empty, so only the first
			// or the last branch can run. With the three-argument constructor, connectionSettings
			// is null, so the first branch never runs.
			bool connectitionIsEstablish;
			//If passord and user are entered as parameter, these are used to do the connection
			if (connectionSettings != null && connectionSettings.LoginSettings != null && connectionSettings.LoginSettings.Count > 0)
			{
				connectitionIsEstablish = ConnectWithLoginSettings();
			}
			else if (!string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(password))
			{
				connectitionIsEstablish = ConnectWithUserNamePassword();
			}
			else
			{
				// This path needs no credentials and always counts as established.
				connection = new XTConnection(serverAddress);
				connectitionIsEstablish = true;
				sessionInfo = new SessionInformation(serverAddress, string.Empty, string.Empty);
			}
			if (!connectitionIsEstablish)
			{
				throw new SALServerConnectionException("Cannot connect to server");
			}
		}

		/// <summary>
		/// 	Try each provided login setting until one is able to provide a session
		/// </summary>
		internal bool ConnectWithLoginSettings()
		{
			var connected = false;
			string address = connectionSettings.ServerAddress;
			IList<LoginSetting> settingsToTry = connectionSettings.LoginSettings;
			// Settings are tried in list order and the first that works wins. A failure to decrypt
			// or to connect just moves on to the next setting.
			foreach (var setting in settingsToTry)
			{
				try
				{
					var decryptedPassword = PasswordDecrypter.DecryptPassword(setting.EncryptedPassword);
					connection = new XTConnection(address, setting.Name, decryptedPassword);
					sessionInfo = new SessionInformation(address, setting.Name, decryptedPassword);
					break;
				}
				catch (Exception)
				{
					//swallow exception so we can move on to the next setting
				}
			}

			// Success means connection is non-null after the loop; Connect throws when this
			// returns false.
			if (connection != null)
				connected = true;

			return connected;
		}


		internal bool ConnectWithUserNamePassword()
		{
			bool connected = false;

			try
			{
				// Exceptions here are swallowed; a false result is what makes Connect throw.
				connection = new XTConnection(serverAddress, userName, password);
				sessionInfo = new SessionInformation(serverAddress, userName, password);

			}
			catch (Exception)
			{
			}

			if (connection != null)
				connected = true;

			return connected;
		}

		public void Disconnect()
		{
		}

		internal void DoDisconnect()
		{
			throw new SALServerConnectionException("Cannot disconnect with server");
		}
	}
}
