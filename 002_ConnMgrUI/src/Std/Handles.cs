using System;

namespace Std
{
	/// <summary>
	/// A string in unmanaged memory: chars is a NUL-terminated UTF-16 copy owned by the buffer
	/// (allocated by Module1.AssignNativeString, freed by the next assignment).
	/// </summary>
	public struct NativeStringBuffer
	{
		public IntPtr chars;
		public int length;
	}

	/// <summary>A list of SMS records (PCStore.Sms) carried through a GCHandle.</summary>
	public struct SmsHandle
	{
		public IntPtr list;
	}

	/// <summary>A list of contacts (PCStore.Contact) carried through a GCHandle.</summary>
	public struct ContactListHandle
	{
		public IntPtr list;
	}

	/// <summary>A list of group names, each kept as a NativeStringBuffer for GetGroupAt.</summary>
	public struct GroupListHandle
	{
		public IntPtr list;
	}
}

/// <summary>Only a pointer-field type in Form1.</summary>
public struct CMNCParser
{
}

/// <summary>Only a pointer-field type in SIMEnterCode.</summary>
public struct HWND__
{
}
