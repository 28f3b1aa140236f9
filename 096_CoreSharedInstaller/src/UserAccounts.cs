/*
 * Manages local Windows user accounts through netapi32. It checks whether an account exists,
 * deletes it, and creates a service account that is then added to the local Administrators group.
 * Each method returns true only when the Net API status is 0. The native structs mirror the info
 * levels these calls request.
 */
using System;
using System.Runtime.InteropServices;

namespace Core.Shared.Installer
{
	public static class UserAccounts
	{
		private const int UF_SCRIPT = 0x0001; //The logon script executed. This value must be set for LAN Manager 2.0 or Windows NT.
		private const int UF_PASSWD_CANT_CHANGE = 0x0040;
		/// <summary>
		/// Combined, these flags give 0x10041: the script flag is set, the user can't change the
		/// password, and the password never expires.
		/// </summary>
		private const int UF_DONT_EXPIRE_PASSWD = 0x10000;

		[DllImport("netapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern int NetUserGetInfo(
			[MarshalAs(UnmanagedType.LPWStr)] string serverName,
			[MarshalAs(UnmanagedType.LPWStr)] string userName, int level, out IntPtr bufPtr);

		[DllImport("netapi32.dll", SetLastError = true)]
		private static extern int NetApiBufferFree(IntPtr buffer);

		[DllImport("netapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern int NetUserDel(
			[MarshalAs(UnmanagedType.LPWStr)] string serverName,
			[MarshalAs(UnmanagedType.LPWStr)] string userName);
		/// <summary>
		/// Level 10 selects the USER_INFO_10 layout. The buffer is only freed, never read, so the
		/// result just reports whether the lookup returned status 0.
		/// </summary>
		public static bool IsAvailable(string computerName, string userName)
		{
			IntPtr buf;
			int status = NetUserGetInfo(computerName, userName, 10, out buf);
			if (buf != IntPtr.Zero)
			{
				NetApiBufferFree(buf);
			}
			return status == 0;
		}

		public static bool Remove(string computerName, string userName)
		{
			return NetUserDel(computerName, userName) == 0;
		}
		
		[DllImport("netapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern int NetUserAdd(
			[MarshalAs(UnmanagedType.LPWStr)] string serverName,
			uint level, ref USER_INFO_1 userInfo,
			out uint errorParameterIndex);
		
		[DllImport("NetApi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern int NetLocalGroupAddMembers(
			[MarshalAs(UnmanagedType.LPWStr)] string serverName,
			[MarshalAs(UnmanagedType.LPWStr)] string groupName, 
			uint level, ref LOCALGROUP_MEMBERS_INFO_3 buf, uint totalentries);
		

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct USER_INFO_1
		{
			[MarshalAs(UnmanagedType.LPWStr)] public string name;
			[MarshalAs(UnmanagedType.LPWStr)] public string password;
			public int password_age;
			public int priv;
			[MarshalAs(UnmanagedType.LPWStr)] public string home_dir;
			[MarshalAs(UnmanagedType.LPWStr)] public string comment;
			public int flags;
			[MarshalAs(UnmanagedType.LPWStr)] public string script_path;
		}
		
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct USER_INFO_10
		{
			[MarshalAs(UnmanagedType.LPWStr)]
			public string usri10_name;

			[MarshalAs(UnmanagedType.LPWStr)]
			public string usri10_comment;

			[MarshalAs(UnmanagedType.LPWStr)]
			public string usri10_usr_comment;

			[MarshalAs(UnmanagedType.LPWStr)]
			public string usri10_full_name;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct LOCALGROUP_MEMBERS_INFO_3
		{
			[MarshalAs(UnmanagedType.LPWStr)]
			public string Domain;
		}

		/// <summary>
		/// Creates the account first and adds it to Administrators only if that succeeds. If the
		/// group step fails, the new account stays in place and the method returns false.
		/// </summary>
		public static bool AddServiceAccount(string computerName, string userName, string password, string comment)
		{
			USER_INFO_1 userInfo = new USER_INFO_1
            {
                name = userName,
                password = password,
                priv = 1, //User privileges
                comment = comment,
                flags = UF_SCRIPT | UF_PASSWD_CANT_CHANGE | UF_DONT_EXPIRE_PASSWD,
                home_dir = String.Empty,
				script_path = String.Empty
			};
			// The index of a rejected field is discarded, so callers learn only that creation
			// failed, for example because the name already exists.
			if (NetUserAdd(computerName, 1, ref userInfo, out _) != 0)
			{
				return false;
			}
			// Level 3 carries the member name in the Domain field, here the bare user name, with
			// an entry count of 1.
			LOCALGROUP_MEMBERS_INFO_3 admins = new LOCALGROUP_MEMBERS_INFO_3 { Domain = userName };
			return NetLocalGroupAddMembers(computerName, "Administrators", 3, ref admins, 1) == 0;
		}
	}
}
