// Stand-in for the modem's firmware update (part of the device stand-in, see SyncMgr.cs): an
// update runs until the time the state names.
using System;

namespace LibSyncMgrLib
{
	public partial class DeviceState
	{
		/// <summary>When the firmware update that is running ends; none runs after it.</summary>
		public DateTime FirmwareUpdateEnd;
	}

	public partial class SyncMgr
	{
		public bool IsFirmwareUpdating()
		{
			return Load().FirmwareUpdateEnd > DateTime.Now;
		}
	}
}
