using System;
using LibSyncMgrLib;

/// <summary>The device's connection profiles, by name.</summary>
public static unsafe partial class Module1
{
	/// <summary>The profile of that name; an empty profile when the device has none.</summary>
	public static _PROFILE_STRUCT GetProfileByName(char* szName)
	{
		_PROFILE_STRUCT profile;
		Device.GetProfile(new string(szName), out profile);
		return profile;
	}

	/// <summary>Deletes the profile of that name.</summary>
	public static bool DeleteProfileByName(char* szName)
	{
		return Device.DeleteProfile(new string(szName));
	}

	/// <summary>
	/// Stores a profile on the device and makes it the default one. ProfileMain's Set default
	/// stores the old default and then the chosen profile, so the last one stored is the default.
	/// ConnMgrUI's Profile_New saves through Device.SetProfile, which leaves the default as it is;
	/// ConnMsg's Profile_New saves through SaveDefaultProfile, as the new default.
	/// </summary>
	public static void SaveDefaultProfile(_PROFILE_STRUCT profile)
	{
		Device.SetProfile(profile);
		Device.SetDefaultProfile(new string(profile.szProfileName));
	}
}
