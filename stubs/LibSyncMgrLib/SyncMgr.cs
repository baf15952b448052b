// Stand-in for the modem's service library (a COM type library in the original) and for the
// device behind it: the USB modem, its SIM and the mobile network. It keeps the device's state in
// one XML file so that every program of the connection manager sees the same device. The state
// starts from a settings file in the same format: DeviceSettings.xml beside this library, or the
// file named by the environment variable LIBSYNCMGR_SETTINGS.
using System;
using System.IO;
using System.Xml.Serialization;

namespace LibSyncMgrLib
{
	/// <summary>The device's state; each part of the device adds its fields in SyncMgr.*.cs.</summary>
	public partial class DeviceState
	{
	}

	public partial class SyncMgr
	{
		static readonly object sync = new object();

		/// <summary>LocalApplicationData\LibSyncMgrLib\DeviceState.xml.</summary>
		public static string StatePath
		{
			get
			{
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LibSyncMgrLib", "DeviceState.xml");
			}
		}

		public static string SettingsPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("LIBSYNCMGR_SETTINGS");
				if (string.IsNullOrEmpty(path))
				{
					path = Path.Combine(Path.GetDirectoryName(typeof(SyncMgr).Assembly.Location), "DeviceSettings.xml");
				}
				return path;
			}
		}

		static DeviceState ReadFile(string path)
		{
			using (FileStream fs = File.OpenRead(path))
			{
				return (DeviceState)new XmlSerializer(typeof(DeviceState)).Deserialize(fs);
			}
		}

		/// <summary>Reads the device's state, from the settings file when the device is new.</summary>
		protected DeviceState Load()
		{
			lock (sync)
			{
				if (File.Exists(StatePath))
				{
					return ReadFile(StatePath);
				}
				return File.Exists(SettingsPath) ? ReadFile(SettingsPath) : new DeviceState();
			}
		}

		protected void Save(DeviceState state)
		{
			lock (sync)
			{
				Directory.CreateDirectory(Path.GetDirectoryName(StatePath));
				string tmp = StatePath + ".tmp";
				using (FileStream fs = File.Create(tmp))
				{
					new XmlSerializer(typeof(DeviceState)).Serialize(fs, state);
				}
				// Moved over the state in one step, so that another program reads the old state or the new one.
				if (File.Exists(StatePath))
				{
					File.Replace(tmp, StatePath, null);
				}
				else
				{
					File.Move(tmp, StatePath);
				}
			}
		}

		/// <summary>Runs change on the current state and keeps the result.</summary>
		protected T Change<T>(Func<DeviceState, T> change)
		{
			lock (sync)
			{
				DeviceState state = Load();
				T result = change(state);
				Save(state);
				return result;
			}
		}
	}
}
