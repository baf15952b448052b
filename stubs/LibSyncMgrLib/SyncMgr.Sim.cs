// Stand-in for the modem's SIM lock: the PIN and PUK codes, whether the SIM asks for its PIN, and
// the retries left (3 for the PIN, 10 for the PUK). A wrong PIN with no retries left puts the SIM
// in PUK state; a wrong PUK with none left blocks it for good.
using System;

namespace LibSyncMgrLib
{
	public enum SimLockState
	{
		Ready = 0,
		PinRequired = 1,
		PukRequired = 2,
		Blocked = 3
	}

	public partial class DeviceState
	{
		public string SimPin = "1234";
		public string SimPuk = "12345678";
		public bool SimPinEnabled;
		/// <summary>The PIN was entered since the SIM last asked for it.</summary>
		public bool SimPinVerified;
		public int SimPinRetries = SyncMgr.PinRetriesMax;
		public int SimPukRetries = SyncMgr.PukRetriesMax;
	}

	public partial class SyncMgr
	{
		public const int PinRetriesMax = 3;
		public const int PukRetriesMax = 10;

		static SimLockState LockState(DeviceState s)
		{
			if (s.SimPukRetries <= 0)
			{
				return SimLockState.Blocked;
			}
			if (s.SimPinRetries <= 0)
			{
				return SimLockState.PukRequired;
			}
			return (s.SimPinEnabled && !s.SimPinVerified) ? SimLockState.PinRequired : SimLockState.Ready;
		}

		/// <summary>A SIM code is 4 to 8 digits.</summary>
		static bool IsCode(string code)
		{
			if (code == null || code.Length < 4 || code.Length > 8)
			{
				return false;
			}
			foreach (char c in code)
			{
				if (c < '0' || c > '9')
				{
					return false;
				}
			}
			return true;
		}

		public SimLockState GetSimLockState()
		{
			return LockState(Load());
		}

		public bool IsPinEnabled()
		{
			return Load().SimPinEnabled;
		}

		public int GetPinRetries()
		{
			return Load().SimPinRetries;
		}

		public int GetPukRetries()
		{
			return Load().SimPukRetries;
		}

		/// <summary>Checks the PIN; a wrong one costs a retry. False without a check once PUK is needed.</summary>
		public bool VerifyPin(string pin)
		{
			return Change(s =>
			{
				if (LockState(s) >= SimLockState.PukRequired)
				{
					return false;
				}
				if (pin != s.SimPin)
				{
					s.SimPinRetries--;
					return false;
				}
				s.SimPinRetries = PinRetriesMax;
				s.SimPinVerified = true;
				return true;
			});
		}

		/// <summary>Replaces the PIN when oldPin is right (a wrong one costs a retry) and newPin is 4 to 8 digits.</summary>
		public bool ChangePin(string oldPin, string newPin)
		{
			if (!IsCode(newPin) || !VerifyPin(oldPin))
			{
				return false;
			}
			return Change(s =>
			{
				s.SimPin = newPin;
				return true;
			});
		}

		/// <summary>Unblocks the SIM with its PUK and sets newPin (4 to 8 digits); a wrong PUK costs a PUK retry.</summary>
		public bool UnblockPin(string puk, string newPin)
		{
			return Change(s =>
			{
				if (LockState(s) == SimLockState.Blocked || !IsCode(newPin))
				{
					return false;
				}
				if (puk != s.SimPuk)
				{
					s.SimPukRetries--;
					return false;
				}
				s.SimPin = newPin;
				s.SimPinRetries = PinRetriesMax;
				s.SimPukRetries = PukRetriesMax;
				s.SimPinVerified = true;
				return true;
			});
		}
	}
}
