// Stand-in for the modem's SMS part: the SIM's SMS storage (numbered places up to its capacity,
// holding the messages the network delivered; usable while the SIM is unlocked) and sending over
// the mobile network. A message that arrives is a SimSms element added to the device's state file;
// sent messages are kept on the device's sent list.
using System;
using System.Collections.Generic;
using System.Threading;

namespace LibSyncMgrLib
{
	/// <summary>A message held in the SIM's SMS storage at Index (1 to the capacity).</summary>
	public class SimSms
	{
		public int Index;
		public string Number;
		public string TimeStamp;
		public string Body;
		public bool Read;
	}

	/// <summary>A message the device handed to the network.</summary>
	public class SentSms
	{
		public string Number;
		public string TimeStamp;
		public string Body;
	}

	public partial class DeviceState
	{
		public int SimSmsCapacity;
		/// <summary>How long the network takes to accept one message.</summary>
		public int SmsSendMilliseconds;
		public List<SimSms> SimSms = new List<SimSms>();
		public List<SentSms> SentSms = new List<SentSms>();
	}

	public partial class SyncMgr
	{
		/// <summary>The SIM's SMS storage can be used once the SIM is unlocked.</summary>
		static bool SmsReady(DeviceState state)
		{
			return LockState(state) == SimLockState.Ready;
		}

		public bool IsSimSmsReady()
		{
			return SmsReady(Load());
		}

		/// <summary>The SIM's messages; places beyond its capacity hold none.</summary>
		public List<SimSms> GetSimSmsList()
		{
			DeviceState state = Load();
			if (!SmsReady(state))
			{
				return new List<SimSms>();
			}
			return state.SimSms.FindAll(s => s.Index >= 1 && s.Index <= state.SimSmsCapacity);
		}

		public bool SetSimSmsRead(int index)
		{
			return Change(state =>
			{
				SimSms sms = SmsReady(state) ? state.SimSms.Find(s => s.Index == index) : null;
				if (sms != null)
				{
					sms.Read = true;
				}
				return sms != null;
			});
		}

		public bool DeleteSimSms(int index)
		{
			return Change(state => SmsReady(state) && state.SimSms.RemoveAll(s => s.Index == index) > 0);
		}

		/// <summary>
		/// Sends body to number over the network; false when the SIM is not ready or the number is
		/// not a phone number (digits, with an optional leading +).
		/// </summary>
		public bool SendSms(string number, string body)
		{
			if (!IsSimSmsReady() || !IsPhoneNumber(number))
			{
				return false;
			}
			Thread.Sleep(Load().SmsSendMilliseconds);
			return Change(state =>
			{
				if (!SmsReady(state))
				{
					return false;
				}
				state.SentSms.Add(new SentSms { Number = number, Body = body ?? "", TimeStamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
				return true;
			});
		}

		static bool IsPhoneNumber(string number)
		{
			if (string.IsNullOrEmpty(number))
			{
				return false;
			}
			string digits = number.StartsWith("+") ? number.Substring(1) : number;
			if (digits.Length == 0)
			{
				return false;
			}
			foreach (char c in digits)
			{
				if (c < '0' || c > '9')
				{
					return false;
				}
			}
			return true;
		}
	}
}
