// Stand-in for the modem's SoftAP (its Wi-Fi hotspot): network name (SSID), WPA2 key, on/off,
// and the clients joined to it, each with its MAC address and a name the user can give it.
using System;
using System.Collections.Generic;

namespace LibSyncMgrLib
{
	public class SoftAPClient
	{
		public string MAC;
		public string Name;
	}

	public partial class DeviceState
	{
		public bool SoftAPSupported = true;
		public bool SoftAPEnabled;
		public string SoftAPSSID = "";
		public string SoftAPPassword = "";
		public List<SoftAPClient> SoftAPClients = new List<SoftAPClient>();
	}

	public partial class SyncMgr
	{
		public bool IsSoftAPSupported()
		{
			return Load().SoftAPSupported;
		}

		public bool GetSoftAPEnabled()
		{
			return Load().SoftAPEnabled;
		}

		/// <summary>Turns the hotspot on or off; returns its state after the call (off without support).</summary>
		public bool SetSoftAPEnabled(bool on)
		{
			return Change(s => s.SoftAPEnabled = on && s.SoftAPSupported);
		}

		public string GetSoftAPSSID()
		{
			return Load().SoftAPSSID;
		}

		public string GetSoftAPPassword()
		{
			return Load().SoftAPPassword;
		}

		/// <summary>Sets the SSID (1 to 32 characters) and the WPA2-PSK key (8 to 63); false, unchanged, otherwise.</summary>
		public bool SetSoftAPConfig(string ssid, string password)
		{
			if (string.IsNullOrEmpty(ssid) || ssid.Length > 32 || password == null || password.Length < 8 || password.Length > 63)
			{
				return false;
			}
			return Change(s =>
			{
				s.SoftAPSSID = ssid;
				s.SoftAPPassword = password;
				return true;
			});
		}

		/// <summary>The clients joined to the hotspot; none while it is off.</summary>
		public List<SoftAPClient> GetSoftAPClients()
		{
			DeviceState s = Load();
			return s.SoftAPEnabled ? s.SoftAPClients : new List<SoftAPClient>();
		}

		/// <summary>Names the client with this MAC address; false when there is none.</summary>
		public bool SetSoftAPClientName(string mac, string name)
		{
			return Change(s =>
			{
				SoftAPClient c = s.SoftAPClients.Find(x => string.Equals(x.MAC, mac, StringComparison.OrdinalIgnoreCase));
				if (c == null)
				{
					return false;
				}
				c.Name = name;
				return true;
			});
		}
	}
}
