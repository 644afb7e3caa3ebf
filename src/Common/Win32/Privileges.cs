/*
 * Enables a named privilege on the current process's own access token through Win32 calls. The
 * process handle opens the token, the privilege name is looked up to get its identifier, and that
 * identifier is written with the enabled attribute into a one-entry privilege structure that is
 * applied to the token. Any exception is swallowed and reported as false.
 */
using System.Runtime.InteropServices;

namespace Landevik.Common.Win32
{
	public class Privileges
	{
		/// <summary>
		/// OR-ed with TOKEN_QUERY at the open call: 32 | 8 gives access mask 40.
		/// </summary>
		private const int  TOKEN_ADJUST_PRIVILEGES = 32;
		private const int TOKEN_QUERY = 8;
		
		// SE_PRIVILEGE_ENABLED,
		private const int SE_PRIVILEGE_ENABLED = 2;

		public const string PRIVILEGE_SHUTDOWN	= "SeShutdownPrivilege";

		[StructLayout(LayoutKind.Sequential)]
		private struct LUID
		{
			public int LowPart;
			public int HighPart;
		}
		
		[StructLayout(LayoutKind.Sequential)]
		private struct LUID_AND_ATTRIBUTES   
		{   
			public LUID pLuid; 
			public int Attributes;   
		} 

		/// <summary>
		/// Holds one privilege entry inline, so its layout matches a count followed by a single
		/// identifier and attribute pair.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private	struct TOKEN_PRIVILEGES  
		{
			public int PrivilegeCount;
			public LUID pLuid; 
			public int Attributes;   
		}
		
		[DllImport("advapi32.dll", CharSet=CharSet.Auto)]
		private static 
		extern int OpenProcessToken(int ProcessHandle, int DesiredAccess, ref int tokenhandle);

		[DllImport("kernel32.dll", CharSet=CharSet.Auto)]
		private static extern int GetCurrentProcess();

		[DllImport("advapi32.dll", CharSet=CharSet.Auto)]
		private static extern int LookupPrivilegeValue(string lpsystemname, string lpname, [MarshalAs(UnmanagedType.Struct)]ref LUID lpLuid);
		
		[DllImport("advapi32.dll", CharSet=CharSet.Auto)]
		private static 
		extern int AdjustTokenPrivileges(int tokenhandle, int disableprivs,
										 [MarshalAs(UnmanagedType.Struct)]
										 ref TOKEN_PRIVILEGES Newstate, int bufferlength, int PreivousState, int Returnlength);
		
		public static bool ChangePrivilege(string seprivilege)
		{
			try
			{
				int token = 0;
				int processhandle = GetCurrentProcess();
				OpenProcessToken(processhandle, TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY, ref token);
				
				LUID luid = new LUID();
				LookupPrivilegeValue("",seprivilege, ref luid);

				TOKEN_PRIVILEGES newstate = new TOKEN_PRIVILEGES();
				// The count must stay 1, because the structure has room for only one identifier
				// and attribute pair.
				newstate.PrivilegeCount = 1;
				newstate.Attributes = SE_PRIVILEGE_ENABLED;
				newstate.pLuid.HighPart = luid.HighPart;
				newstate.pLuid.LowPart = luid.LowPart;
				
				// Passing 0 for the disable flag applies the given state rather than disabling
				// every privilege, and passing zeros means no previous state is requested.
				AdjustTokenPrivileges(token, 0, ref newstate, 0, 0, 0);
				return true;
			}
			catch 
			{}
			return false;
		}
	}
}
