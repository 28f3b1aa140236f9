/*
 * Grants a named account a user right or privilege in the local security policy. SetPrivilege
 * resolves the name to a SID with LookupAccountName, opens the local LSA policy, and adds the
 * right with LsaAddAccountRights. The finally block releases the policy handle and the SID buffer
 * on every exit. The structs and access-flag enum mirror the native LSA types these calls marshal.
 */
using System;
using System.Runtime.InteropServices;

namespace Core.Shared.Installer
{
	public sealed class LsaWrapper
	{
		[StructLayout(LayoutKind.Sequential)]
		private struct LSA_OBJECT_ATTRIBUTES
		{
			public int Length;

			public IntPtr RootDirectory;
			public readonly LSA_UNICODE_STRING ObjectName;

			public uint Attributes;
			public IntPtr SecurityDescriptor;
			public IntPtr SecurityQualityOfService;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct LSA_UNICODE_STRING
		{
			public ushort Length;
			public ushort MaximumLength;
			public IntPtr Buffer;
		}

		[Flags]
		private enum LSA_AccessPolicy : long
		{
			POLICY_VIEW_LOCAL_INFORMATION = 0x00000001L,
			POLICY_VIEW_AUDIT_INFORMATION = 0x00000002L,
			POLICY_GET_PRIVATE_INFORMATION = 0x00000004L,
			POLICY_TRUST_ADMIN = 0x00000008L,
			POLICY_CREATE_ACCOUNT = 0x00000010L,
			POLICY_CREATE_SECRET = 0x00000020L,
			POLICY_CREATE_PRIVILEGE = 0x00000040L,
			POLICY_SET_DEFAULT_QUOTA_LIMITS = 0x00000080L,
			POLICY_SET_AUDIT_REQUIREMENTS = 0x00000100L,
			POLICY_AUDIT_LOG_ADMIN = 0x00000200L,
			POLICY_SERVER_ADMIN = 0x00000400L,
			POLICY_LOOKUP_NAMES = 0x00000800L,
			POLICY_NOTIFICATION = 0x00001000L
		}

		#region Imports

		[DllImport("advapi32.dll")]
		private static extern uint LsaOpenPolicy(ref LSA_UNICODE_STRING systemName, ref LSA_OBJECT_ATTRIBUTES objectAttributes,
			uint desiredAccess, out IntPtr policyHandle);

		[DllImport("advapi32.dll", SetLastError = true)]
		private static extern uint LsaAddAccountRights(
			IntPtr policyHandle,
			IntPtr accountSid,
			LSA_UNICODE_STRING[] userRights,
			uint countOfRights);

		[DllImport("advapi32")]
		public static extern void FreeSid(IntPtr pSid);

		
		[DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern bool LookupAccountName(
			string lpSystemName,
			string lpAccountName,
			IntPtr psid,
			ref uint cbsid,
			System.Text.StringBuilder domainName,
			ref uint cbdomainLength,
			ref int use);
		[DllImport("advapi32.dll")]
		private static extern uint LsaClose(IntPtr objectHandle);

		[DllImport("advapi32.dll")]
		private static extern uint LsaNtStatusToWinError(uint status);
		#endregion

		/// <summary>
		/// True only when the SID lookup, the policy open and the rights add all succeed. A failed
		/// step or any exception returns false.
		/// </summary>
		public bool SetPrivilege(string accountName, string privilegeName)
		{
			IntPtr pSid = IntPtr.Zero;
			uint cbSid = 0;
			System.Text.StringBuilder referencedDomainName = new System.Text.StringBuilder();
			uint cbReferencedDomainName = 0;
			int use = 0;
			IntPtr lsaHandle = IntPtr.Zero;

			try
			{
				// First pass. Get required array size
				LookupAccountName(string.Empty, accountName, pSid, ref cbSid, referencedDomainName, ref cbReferencedDomainName,
					ref use);

				// The first LookupAccountName call passes a null SID and zero sizes. Its result is
				// ignored, but it fills cbSid and cbReferencedDomainName with the required sizes,
				// and those sizes drive these allocations.
				referencedDomainName = new System.Text.StringBuilder((int)cbReferencedDomainName);
				pSid = Marshal.AllocHGlobal((int)cbSid);

                // Second pass. Get Sid
                if (!LookupAccountName(string.Empty, accountName, pSid, ref cbSid, referencedDomainName, ref cbReferencedDomainName,
					ref use))
				{
					return false;
				}

				// An empty system name targets the local computer, and the object attributes stay
				// all zero.
				LSA_UNICODE_STRING systemName = new LSA_UNICODE_STRING();
				LSA_OBJECT_ATTRIBUTES objectAttributes = new LSA_OBJECT_ATTRIBUTES
				{
					Length = 0,
					RootDirectory = IntPtr.Zero,
					Attributes = 0,
					SecurityDescriptor = IntPtr.Zero,
					SecurityQualityOfService = IntPtr.Zero
				};
				// Requests every flag in the enum, 0x1 through 0x1000, which combine to 0x1FFF.
				// The NTSTATUS result is converted to a Win32 code, so 0 means success.
				if (LsaNtStatusToWinError(LsaOpenPolicy(ref systemName, ref objectAttributes,
					    (uint)(LSA_AccessPolicy.POLICY_VIEW_LOCAL_INFORMATION | LSA_AccessPolicy.POLICY_VIEW_AUDIT_INFORMATION |
					           LSA_AccessPolicy.POLICY_GET_PRIVATE_INFORMATION | LSA_AccessPolicy.POLICY_TRUST_ADMIN |
					           LSA_AccessPolicy.POLICY_CREATE_ACCOUNT | LSA_AccessPolicy.POLICY_CREATE_SECRET |
					           LSA_AccessPolicy.POLICY_CREATE_PRIVILEGE | LSA_AccessPolicy.POLICY_SET_DEFAULT_QUOTA_LIMITS |
					           LSA_AccessPolicy.POLICY_SET_AUDIT_REQUIREMENTS | LSA_AccessPolicy.POLICY_AUDIT_LOG_ADMIN |
					           LSA_AccessPolicy.POLICY_SERVER_ADMIN | LSA_AccessPolicy.POLICY_LOOKUP_NAMES |
					           LSA_AccessPolicy.POLICY_NOTIFICATION), out lsaHandle)) != 0)
				{
					return false;
				}

				LSA_UNICODE_STRING[] privileges = new LSA_UNICODE_STRING[1];
				// LSA strings count bytes without the terminator. For "SeServiceLogonRight" (19
				// chars), Length is 38 and MaximumLength is 40, which covers the null that
				// StringToHGlobalUni appends.
				privileges[0] = new LSA_UNICODE_STRING
				{
					Buffer = Marshal.StringToHGlobalUni(privilegeName),
					Length = (ushort)(privilegeName.Length * sizeof(char)),
					MaximumLength = (ushort)((privilegeName.Length + 1) * sizeof(char)),
				};

				// The count of 1 matches the single-element privileges array.
				if (LsaNtStatusToWinError(LsaAddAccountRights(lsaHandle, pSid, privileges, 1)) != 0)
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
				// Both cleanups test for zero, so an early return releases only the resources
				// actually obtained.
				if (lsaHandle != IntPtr.Zero)
				{
					LsaClose(lsaHandle);
				}

				if (pSid != IntPtr.Zero)
				{
					Marshal.FreeHGlobal(pSid);
				}
			}

			return true;
		}
	}
}
