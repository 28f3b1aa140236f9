using System.Runtime.InteropServices;

namespace Core.Shared.Installer
{
	/// <summary>
	/// Entry points that always target the local machine by passing an empty computer name to the
	/// lower helpers.
	/// </summary>
	public static class HelperMethods
	{
		//-----------------
		// User Accounts
		//-----------------

		public static bool IsUserAccountAvailable([MarshalAs(UnmanagedType.LPWStr)] string userName)
		{
			return UserAccounts.IsAvailable(string.Empty, userName);
		}

		public static bool RemoveUserAccount([MarshalAs(UnmanagedType.LPWStr)] string userName)
		{
			return UserAccounts.Remove(string.Empty, userName);
		}

		public static bool AddServiceAccount([MarshalAs(UnmanagedType.LPWStr)] string userName,
			[MarshalAs(UnmanagedType.LPWStr)] string password, [MarshalAs(UnmanagedType.LPWStr)] string comment)
		{
			return UserAccounts.AddServiceAccount(string.Empty, userName, password, comment);
		}

		public static bool ValidatePassword([MarshalAs(UnmanagedType.LPWStr)] string password)
		{
			// The length check of eight characters sits here, not in PasswordStrongEnough, which
			// only counts character classes.
			if (string.IsNullOrEmpty(password)) return false;
			if (password.Length < 8) return false;
			return PasswordUtils.PasswordStrongEnough(password);
		}

		public static bool GrantUserLogonRight([MarshalAs(UnmanagedType.LPWStr)] string userName)
		{
			// Grants the right to log on as a service; the account must already exist, since its
			// SID is looked up by name.
			return new LsaWrapper().SetPrivilege(userName, "SeServiceLogonRight");
		}

		//-----------------
		// File System
		//-----------------

		/// <summary>
		/// Method to check the availability of network share
		/// </summary>
		/// <returns>
		/// true - If share is available on the network
		/// false - If share is not present on the network or we have an insufficient access to query on network
		/// </returns>
		/// <param name="shareName"> Name of the sharing folder</param>
		public static bool IsShareAvailable([MarshalAs(UnmanagedType.LPWStr)] string shareName)
		{
			return FileSystem.IsShareAvailable(string.Empty, shareName);
		}

		/// <summary>
		/// Method to remove share
		/// </summary>
		/// <returns>
		/// true - If share is removed from the network
		/// false - If share is not removed from the network
		/// </returns>
		/// <param name="shareName"> Name of the sharing folder</param>
		public static bool DeleteShare([MarshalAs(UnmanagedType.LPWStr)] string shareName)
		{
			return FileSystem.DeleteShare(string.Empty, shareName);
		}

		/// <summary>
		/// Method to create share
		/// </summary>
		/// <returns>
		/// true - If share is created on the network
		/// false - If share is not created on the network because of insufficient rights
		/// </returns>
		public static bool CreateShare([MarshalAs(UnmanagedType.LPWStr)] string userName,
			[MarshalAs(UnmanagedType.LPWStr)] string path, [MarshalAs(UnmanagedType.LPWStr)] string shareName,
			[MarshalAs(UnmanagedType.LPWStr)] string shareComment)
		{
			// Shares are always created with full control granted to the one user; no other
			// entries are placed in the share ACL.
			return FileSystem.AddShare(string.Empty, path, shareName, shareComment, userName,
				FileSystem.SharePermission.FullControl, true);
		}

		/// <summary>
		/// Method to set the user access rights
		/// </summary>
		/// <returns>
		/// true - If user rights are set
		/// false - If user rights are not set because of insufficient rights
		/// </returns>
		public static bool GrantUserFullControl([MarshalAs(UnmanagedType.LPWStr)] string userName,
			[MarshalAs(UnmanagedType.LPWStr)] string path)
		{
			// Grants full control on the folder and, through inheritance, on everything below it.
			return FileSystem.SetAccessControl(userName, path, FileSystem.SharePermission.FullControl, true);
		}

		/// <summary>
		/// Check if a path is a network path
		/// </summary>
		/// <param name="path"></param>
		/// <returns>True if path is a network path, false otherwise. If an exception occurs it will return false.</returns>
		public static bool IsNetworkPath([MarshalAs(UnmanagedType.LPWStr)] string path)
		{
			return FileSystem.CheckNetworkPath(path);
		}
	}
}
