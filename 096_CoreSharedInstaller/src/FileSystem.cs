/*
 * Wraps Windows share and folder-permission operations: it queries, deletes and creates network
 * shares through netapi32, adds NTFS access rules to a directory, and decides whether a path
 * points at the network. Each public method reports its result as a bool. AddShare,
 * SetAccessControl and CheckNetworkPath also catch exceptions in their main block and return
 * false. AddShare builds a one-entry DACL with advapi32 and wraps it in a security descriptor for
 * NetShareAdd. SetAccessControl applies the same SharePermission choice to the folder's own ACL
 * through .NET access-control types.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Security.AccessControl;

namespace Core.Shared.Installer
{
	public static class FileSystem
	{
		[DllImport("netapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern int NetShareGetInfo(
			[MarshalAs(UnmanagedType.LPWStr)] string serverName,
			[MarshalAs(UnmanagedType.LPWStr)] string shareName, int level, out IntPtr bufPtr);

		[DllImport("netapi32.dll", SetLastError = true)]
		private static extern int NetApiBufferFree(IntPtr buffer);

		[DllImport("netapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern int NetShareDel(
			[MarshalAs(UnmanagedType.LPWStr)] string serverName,
			[MarshalAs(UnmanagedType.LPWStr)] string shareName, int reserved);
		/// <summary>
		/// True only when NetShareGetInfo returns status 0, meaning the share can be queried on
		/// that computer. Level 502 selects the SHARE_INFO_502 layout. The buffer is never read and
		/// is freed whenever one came back, whatever the status.
		/// </summary>
		public static bool IsShareAvailable(string computerName, string shareName)
		{
			int status = NetShareGetInfo(computerName, shareName, 502, out IntPtr bufPtr);
			if (bufPtr != IntPtr.Zero)
			{
				NetApiBufferFree(bufPtr);
			}

			return status == 0;
		}

		/// <summary>
		/// Any nonzero status maps to false, including when the share doesn't exist. The reserved
		/// argument must be 0.
		/// </summary>
		public static bool DeleteShare(string computerName, string shareName)
		{
			return NetShareDel(computerName, shareName, 0) == 0;
		}

		[DllImport("netapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern int NetShareAdd([In][MarshalAs(UnmanagedType.LPWStr)] string serverName, uint level, [In] ref SHARE_INFO_502 buf,
			out int errorParameterIndex);

		[DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern uint SetEntriesInAcl(int cCountOfExplicitEntries, [In] ref EXPLICIT_ACCESS pListOfExplicitEntries, [In] IntPtr oldAcl, ref IntPtr newAcl);

		[DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern uint InitializeSecurityDescriptor(ref SECURITY_DESCRIPTOR pSecurityDescriptor, uint dwRevision);

		[DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern uint SetSecurityDescriptorDacl(ref SECURITY_DESCRIPTOR pSecurityDescriptor,
			[MarshalAs(UnmanagedType.Bool)] bool bDaclPresent, [In] IntPtr pDacl, [MarshalAs(UnmanagedType.Bool)] bool bDaclDefaulted);

		[DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern uint IsValidSecurityDescriptor(ref SECURITY_DESCRIPTOR pSecurityDescriptor);

		#region Structures
		[StructLayout(LayoutKind.Sequential)]
		private struct SHARE_INFO_502
		{
			[MarshalAs(UnmanagedType.LPWStr)]
			public string Shi502Netname;

			public uint Shi502Type;

			[MarshalAs(UnmanagedType.LPWStr)]
			public string Shi502Remark;

			public int Shi502Permissions;

			public int Shi502MaxUses;

			public int Shi502CurrentUses;

			[MarshalAs(UnmanagedType.LPWStr)]
			public string Shi502Path;

			[MarshalAs(UnmanagedType.LPWStr)]
			public string Shi502Passwd;

			public int Shi502Reserved;

			public IntPtr Shi502SecurityDescriptor;
		}

		private enum ACCESS_MODE
		{
			NOT_USED_ACCESS = 0,

			GRANT_ACCESS,

			SET_ACCESS,

			DENY_ACCESS,

			REVOKE_ACCESS,

			SET_AUDIT_SUCCESS,

			SET_AUDIT_FAILURE
		}

		private enum MULTIPLE_TRUSTEE_OPERATION
		{
			NO_MULTIPLE_TRUSTEE = 0,
			TRUSTEE_IS_IMPERSONATE
		}

		private enum TRUSTEE_FORM
		{
			TRUSTEE_IS_SID = 0,
			TRUSTEE_IS_NAME,
			TRUSTEE_BAD_FORM,
			TRUSTEE_IS_OBJECTS_AND_SID,
			TRUSTEE_IS_OBJECTS_AND_NAME
		}

		private enum TRUSTEE_TYPE
		{
			TRUSTEE_IS_UNKNOWN = 0,
			TRUSTEE_IS_USER,
			TRUSTEE_IS_GROUP,
			TRUSTEE_IS_DOMAIN,
			TRUSTEE_IS_ALIAS,
			TRUSTEE_IS_WELL_KNOWN_GROUP,
			TRUSTEE_IS_DELETED,
			TRUSTEE_IS_INVALID,
			TRUSTEE_IS_COMPUTER
		}

		private struct SECURITY_DESCRIPTOR
		{
			public byte Revision;

			public byte Sbz1;

			public ushort Control;

			public IntPtr Owner;

			public IntPtr Group;

			public IntPtr Sacl;

			public IntPtr Dacl;
		}

		private struct TRUSTEE
		{
			public uint MultipleTrustee;

			public MULTIPLE_TRUSTEE_OPERATION MultipleTrusteeOperation;

			public TRUSTEE_FORM TrusteeForm;

			public TRUSTEE_TYPE TrusteeType;

			[MarshalAs(UnmanagedType.LPTStr)]
			public string FullName;
		}

		private struct EXPLICIT_ACCESS
		{
			public uint AccessPermissions;

			public ACCESS_MODE AccessMode;

			public uint Inheritance;

			public TRUSTEE Trustee;
		}
		#endregion

		public enum SharePermission
		{
			Read = 1,
			FullControl = 2,
			Change = 3
		}

		/// <summary>
		/// Builds a security descriptor holding a one-entry DACL for a single user, then creates
		/// the share with it. The steps run in order: ACL, descriptor init, DACL attach,
		/// validation, unmanaged copy, NetShareAdd. Any failing step returns false before the later
		/// steps run.
		/// </summary>
		public static bool AddShare(string computerName, string path, string shareName, string shareComment, string userName,
			SharePermission sharePermission, bool allow)
		{

			string domainQualifiedName = userName;
			// A computer name qualifies the trustee, so "SRV1" and "svc" give "SRV1\svc". A null
			// or empty name leaves the bare user name.
			if (!String.IsNullOrEmpty(computerName))
			{
				domainQualifiedName = computerName + @"\" + userName;
			}

			TRUSTEE trustee = new TRUSTEE
			{
				MultipleTrusteeOperation = MULTIPLE_TRUSTEE_OPERATION.NO_MULTIPLE_TRUSTEE,
				MultipleTrustee = 0,
				TrusteeForm = TRUSTEE_FORM.TRUSTEE_IS_NAME,
				FullName = domainQualifiedName,
				TrusteeType = TRUSTEE_TYPE.TRUSTEE_IS_UNKNOWN
			};

			EXPLICIT_ACCESS[] explicitAccesses = new EXPLICIT_ACCESS[1];
			explicitAccesses[0].AccessMode = allow ? ACCESS_MODE.GRANT_ACCESS : ACCESS_MODE.DENY_ACCESS;

			// A value outside these three cases leaves AccessPermissions at its default of 0.
			switch (sharePermission)
			{
			case SharePermission.Read:
				explicitAccesses[0].AccessPermissions = 2684485632;
				break;
			case SharePermission.FullControl:
				explicitAccesses[0].AccessPermissions = 268435456;
				break;
			case SharePermission.Change:
				explicitAccesses[0].AccessPermissions = 1245631;
				break;
			}

			explicitAccesses[0].Inheritance = 0;
			explicitAccesses[0].Trustee = trustee;
			IntPtr iptrToAcl = IntPtr.Zero;
			// Passing the same zero pointer as both old and new ACL builds a fresh ACL holding
			// only this entry. SetEntriesInAcl returns 0 on success and writes the new ACL's
			// address back into iptrToAcl.
			if (SetEntriesInAcl(1, ref explicitAccesses[0], iptrToAcl, ref iptrToAcl) != 0)
			{
				return false;
			}

			SECURITY_DESCRIPTOR securityDescriptor = new SECURITY_DESCRIPTOR { Revision = 1 };

			// These BOOL results are declared as uint, so 0 means failure. The revision value
			// matches the one the struct was seeded with.
			if (InitializeSecurityDescriptor(ref securityDescriptor, 1) == 0)
			{
				return false;
			}

			if (SetSecurityDescriptorDacl(ref securityDescriptor, true, iptrToAcl, false) == 0)
			{
				return false;
			}

			if (IsValidSecurityDescriptor(ref securityDescriptor) == 0)
			{
				return false;
			}

			// NetShareAdd takes the descriptor by pointer, so the struct is copied into CoTaskMem.
			// The finally block frees that memory on every path after the allocation, including
			// the return-false ones.
			IntPtr iptrSecurityDescriptor =
				Marshal.AllocCoTaskMem(Marshal.SizeOf(securityDescriptor));
			try
			{
				Marshal.StructureToPtr(securityDescriptor, iptrSecurityDescriptor, false);
				SHARE_INFO_502 infoStruct = new SHARE_INFO_502
				{
					Shi502Netname = shareName,
					Shi502Type = 0,
					Shi502Remark = shareComment,
					Shi502Permissions = 0,
					Shi502MaxUses = -1,
					Shi502CurrentUses = 0,
					Shi502Path = path,
					Shi502Passwd = null,
					Shi502Reserved = 0,
					Shi502SecurityDescriptor = iptrSecurityDescriptor
				};
				// The index of a rejected parameter is discarded. A nonzero status returns false,
				// and the finally block still runs.
				if (NetShareAdd(computerName, 502, ref infoStruct, out _) != 0)
				{
					return false;
				}
			}
			catch
			{
				return false;
			}
			finally
			{
				Marshal.FreeCoTaskMem(iptrSecurityDescriptor);
			}

			return true;
		}

		/// <summary>
		/// Adds one allow or deny rule to the ACL read from the folder, so existing rules stay.
		/// Read maps to Read, FullControl to FullControl and Change to Modify. Any exception
		/// returns false, including a missing folder, an unknown account and the out-of-range throw
		/// below.
		/// </summary>
		public static bool SetAccessControl(string userName, string path, SharePermission sharePermission, bool allow)
		{
			DirectoryInfo dirInfo = null;
			DirectorySecurity directoryAcl = null;

			try
			{
				dirInfo = new DirectoryInfo(path);
				directoryAcl = dirInfo.GetAccessControl();

				FileSystemRights fileSystemRights;
				switch (sharePermission)
				{
				case SharePermission.Read:
					fileSystemRights = FileSystemRights.Read;
					break;
				case SharePermission.FullControl:
					fileSystemRights = FileSystemRights.FullControl;
					break;
				case SharePermission.Change:
					fileSystemRights = FileSystemRights.Modify;
					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(sharePermission), sharePermission, null);
				}

				// ContainerInherit plus ObjectInherit with no propagation flags applies the rule
				// to the folder and lets it flow to all subfolders and files.
				FileSystemAccessRule fileSystemAccessRule = new FileSystemAccessRule(userName, fileSystemRights,
					InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None,
					allow ? AccessControlType.Allow : AccessControlType.Deny);
				directoryAcl.AddAccessRule(fileSystemAccessRule);

				Directory.SetAccessControl(path, directoryAcl);
			}
			catch
			{
				return false;
			}

			return true;
		}

		public static bool CheckNetworkPath(string path)
		{
			try
			{
				//is the path a UNC path?
				Uri uri = new Uri(path);
				// A relative path makes the Uri constructor throw, so it returns false from the
				// catch without reaching the drive check. A path like \\server\share sets IsUnc.
				if (uri.IsUnc)
				{
					return true;
				}

				//is it a network drive?
				string pathRoot = Path.GetPathRoot(path);
				if (String.IsNullOrEmpty(pathRoot))
				{
					return false;
				}

				// For example, "Z:\data" gives root "Z:\", and the result is true only if that
				// drive's type is Network.
				DriveInfo driveInfo = new DriveInfo(pathRoot);
				return driveInfo.DriveType == DriveType.Network;
			}
			catch
			{
				return false;
			}
		}
	}
}
