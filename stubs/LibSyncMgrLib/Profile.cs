// Stand-in for the service library's profile record (a structure of the COM type library in the
// original): one connection profile of the modem, in fixed-size NUL-terminated UTF-16 fields.
using System;

namespace LibSyncMgrLib
{
	public unsafe struct _PROFILE_STRUCT
	{
		/// <summary>Characters in each text field, the terminating NUL included.</summary>
		public const int FieldSize = 64;

		public fixed char szProfileName[FieldSize];
		public fixed char szAPN[FieldSize];
		public fixed char szUserName[FieldSize];
		public fixed char szPassword[FieldSize];
		public fixed char szDialNumber[FieldSize];
		/// <summary>0 none, 1 PAP, 2 CHAP.</summary>
		public int dwAuthType;

		/// <summary>Copies value (cut to FieldSize - 1 characters) into a text field of a profile.</summary>
		public static void Set(char* field, string value)
		{
			int n = 0;
			if (value != null)
			{
				for (; n < value.Length && n < FieldSize - 1; n++)
				{
					field[n] = value[n];
				}
			}
			field[n] = '\0';
		}
	}
}
