// Stand-in for the device's connection profiles: the profiles the modem keeps, the default one
// (the profile a connection uses) and the ID (MCC and MNC) of the network the modem is on.
using System;
using System.Collections.Generic;

namespace LibSyncMgrLib
{
	/// <summary>A profile as the device keeps it.</summary>
	public class DeviceProfile
	{
		public string Name;
		public string APN;
		public string UserName;
		public string Password;
		public string DialNumber;
		public int AuthType;
	}

	public partial class DeviceState
	{
		public List<DeviceProfile> Profiles = new List<DeviceProfile>();
		/// <summary>Name of the default profile; empty when there is none.</summary>
		public string DefaultProfile = "";
		/// <summary>MCC and MNC of the network the modem is registered on, e.g. "23415".</summary>
		public string NetworkId = "";
	}

	public unsafe partial class SyncMgr
	{
		static DeviceProfile Find(DeviceState s, string name)
		{
			return s.Profiles.Find(p => p.Name == name);
		}

		/// <summary>The names of the device's profiles, in the order they were first stored.</summary>
		public string[] GetProfileNames()
		{
			return Load().Profiles.ConvertAll(p => p.Name).ToArray();
		}

		/// <summary>Reads the profile of that name; false (and an empty profile) when there is none.</summary>
		public bool GetProfile(string name, out _PROFILE_STRUCT profile)
		{
			_PROFILE_STRUCT p = new _PROFILE_STRUCT();
			DeviceProfile d = Find(Load(), name);
			if (d != null)
			{
				_PROFILE_STRUCT.Set(p.szProfileName, d.Name);
				_PROFILE_STRUCT.Set(p.szAPN, d.APN);
				_PROFILE_STRUCT.Set(p.szUserName, d.UserName);
				_PROFILE_STRUCT.Set(p.szPassword, d.Password);
				_PROFILE_STRUCT.Set(p.szDialNumber, d.DialNumber);
				p.dwAuthType = d.AuthType;
			}
			profile = p;
			return d != null;
		}

		/// <summary>Stores a profile under its name, replacing the profile of that name; the default stays.</summary>
		public void SetProfile(_PROFILE_STRUCT profile)
		{
			DeviceProfile d = new DeviceProfile();
			d.Name = new string(profile.szProfileName);
			d.APN = new string(profile.szAPN);
			d.UserName = new string(profile.szUserName);
			d.Password = new string(profile.szPassword);
			d.DialNumber = new string(profile.szDialNumber);
			d.AuthType = profile.dwAuthType;
			Change(s =>
			{
				int i = s.Profiles.FindIndex(p => p.Name == d.Name);
				if (i < 0)
				{
					s.Profiles.Add(d);
				}
				else
				{
					s.Profiles[i] = d;
				}
				return i;
			});
		}

		/// <summary>Deletes the profile of that name (and the default mark with it); false when there is none.</summary>
		public bool DeleteProfile(string name)
		{
			return Change(s =>
			{
				if (s.DefaultProfile == name)
				{
					s.DefaultProfile = "";
				}
				return s.Profiles.RemoveAll(p => p.Name == name) > 0;
			});
		}

		/// <summary>Name of the default profile; empty when there is none.</summary>
		public string GetDefaultProfileName()
		{
			DeviceState s = Load();
			return Find(s, s.DefaultProfile) == null ? "" : s.DefaultProfile;
		}

		/// <summary>Makes the stored profile of that name the default; false when there is none.</summary>
		public bool SetDefaultProfile(string name)
		{
			return Change(s =>
			{
				if (Find(s, name) == null)
				{
					return false;
				}
				s.DefaultProfile = name;
				return true;
			});
		}

		/// <summary>MCC and MNC of the current network (e.g. "23415"); empty when not registered.</summary>
		public string GetNetworkId()
		{
			return Load().NetworkId ?? "";
		}
	}
}
