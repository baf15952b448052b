// Stand-in for the modem's network side: the operator it is registered with (NetworkId), signal
// bars, radio access type and roaming (registered on another network than the SIM's home one),
// and the data connection dialled with a profile. Connecting takes ConnectMilliseconds; while
// connected the byte counters grow at UploadRate/DownloadRate, from the time the connection came
// up. The counters keep what earlier connections moved, as a modem's counters do.
using System;

namespace LibSyncMgrLib
{
	public partial class DeviceState
	{
		public string OperatorName = "";
		/// <summary>Signal bars, 0 to 5.</summary>
		public int SignalLevel;
		/// <summary>Radio access type, e.g. "HSDPA".</summary>
		public string NetworkType = "";
		/// <summary>MCC and MNC of the SIM's own network.</summary>
		public string HomeNetworkId = "";
		public int ConnectMilliseconds;
		/// <summary>Bytes a second while connected.</summary>
		public uint UploadRate;
		public uint DownloadRate;
		/// <summary>The profile dialled; empty while disconnected.</summary>
		public string ConnectedProfile = "";
		/// <summary>When the connection was asked for (UTC ticks).</summary>
		public long ConnectTicks;
		/// <summary>Bytes moved by the connections that ended.</summary>
		public uint UploadBytes;
		public uint DownloadBytes;
	}

	public unsafe partial class SyncMgr
	{
		public const int CONN_DISCONNECTED = 0;
		public const int CONN_CONNECTED = 1;
		public const int CONN_CONNECTING = 2;

		static bool Registered(DeviceState s)
		{
			return !string.IsNullOrEmpty(s.NetworkId) && LockState(s) == SimLockState.Ready;
		}

		/// <summary>Milliseconds the connection has been up; negative while connecting.</summary>
		static double UpMilliseconds(DeviceState s)
		{
			return (DateTime.UtcNow - new DateTime(s.ConnectTicks, DateTimeKind.Utc)).TotalMilliseconds - s.ConnectMilliseconds;
		}

		static uint Moved(DeviceState s, uint rate)
		{
			if (s.ConnectedProfile.Length == 0 || UpMilliseconds(s) < 0)
			{
				return 0;
			}
			return (uint)(ulong)(rate * UpMilliseconds(s) / 1000);
		}

		/// <summary>The operator's name; empty when not registered.</summary>
		public string GetOperatorName()
		{
			DeviceState s = Load();
			return Registered(s) ? s.OperatorName : "";
		}

		/// <summary>Signal bars, 0 (none or not registered) to 5.</summary>
		public int GetSignalLevel()
		{
			DeviceState s = Load();
			return Registered(s) ? Math.Max(0, Math.Min(5, s.SignalLevel)) : 0;
		}

		public string GetNetworkType()
		{
			DeviceState s = Load();
			return Registered(s) ? s.NetworkType : "";
		}

		/// <summary>Registered on another network than the SIM's home network.</summary>
		public bool IsRoaming()
		{
			DeviceState s = Load();
			return Registered(s) && s.HomeNetworkId.Length > 0 && s.NetworkId != s.HomeNetworkId;
		}

		/// <summary>
		/// Dials the profile's number; false, and nothing changes, while a connection is up or
		/// being made, without network or signal, or when the profile has no number.
		/// </summary>
		public bool Connect(_PROFILE_STRUCT profile)
		{
			string name = new string(profile.szProfileName);
			string number = new string(profile.szDialNumber);
			return Change(s =>
			{
				if (s.ConnectedProfile.Length > 0 || !Registered(s) || s.SignalLevel <= 0 || number.Length == 0)
				{
					return false;
				}
				s.ConnectedProfile = name;
				s.ConnectTicks = DateTime.UtcNow.Ticks;
				return true;
			});
		}

		/// <summary>Ends the connection, keeping the bytes it moved; false when there was none.</summary>
		public bool Disconnect()
		{
			return Change(s =>
			{
				if (s.ConnectedProfile.Length == 0)
				{
					return false;
				}
				s.UploadBytes += Moved(s, s.UploadRate);
				s.DownloadBytes += Moved(s, s.DownloadRate);
				s.ConnectedProfile = "";
				return true;
			});
		}

		/// <summary>CONN_DISCONNECTED, CONN_CONNECTING or CONN_CONNECTED.</summary>
		public int GetConnectionStatus()
		{
			DeviceState s = Load();
			if (s.ConnectedProfile.Length == 0)
			{
				return CONN_DISCONNECTED;
			}
			return UpMilliseconds(s) < 0 ? CONN_CONNECTING : CONN_CONNECTED;
		}

		/// <summary>The profile of the connection; empty while disconnected.</summary>
		public string GetConnectedProfileName()
		{
			return Load().ConnectedProfile;
		}

		/// <summary>Whole seconds the connection has been up; 0 while not connected.</summary>
		public uint GetConnectionDuration()
		{
			DeviceState s = Load();
			return s.ConnectedProfile.Length == 0 ? 0 : (uint)Math.Max(0, UpMilliseconds(s) / 1000);
		}

		public uint GetUploadBytes()
		{
			DeviceState s = Load();
			return s.UploadBytes + Moved(s, s.UploadRate);
		}

		public uint GetDownloadBytes()
		{
			DeviceState s = Load();
			return s.DownloadBytes + Moved(s, s.DownloadRate);
		}
	}
}
