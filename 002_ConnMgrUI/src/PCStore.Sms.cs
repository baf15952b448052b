using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ConnMgrUI
{
	/// <summary>The SMS part of the PC store: messages by box, drafts, and new-message notices.</summary>
	public partial class PCStore
	{
		/// <summary>Outbox states, the codes the SMS list items read (0 sent).</summary>
		public const int SMS_STATUS_SENT = 0;
		public const int SMS_STATUS_SENDING = 2;
		public const int SMS_STATUS_FAIL = 3;

		/// <summary>The format of Sms.TimeStamp; it sorts in time order as text.</summary>
		public const string SMS_TIME_FORMAT = "yyyy-MM-dd HH:mm:ss.fff";

		/// <summary>The group names the contacts window passes for its three fixed groups.</summary>
		public const string GROUP_UNKNOWN = "CA10C984-F88D-41cd-9940-E0B96D3B75CD";
		public const string GROUP_FAVORITE = "8348099D-76AE-4f8a-B0BE-6CD8C219CCD7";
		public const string GROUP_ALL = "78AAEBE8-F635-45e0-9300-AB996A436F0B";

		public partial class Sms
		{
			public int Status;
			/// <summary>Set on the SIM's own messages, which stay on the device and are not saved here.</summary>
			[XmlIgnore]
			public bool InSIM;
			[XmlIgnore]
			public int SimIndex;
		}

		/// <summary>Time stamp of the newest incoming message the main window was told about.</summary>
		public string SmsAnnounced = "";
		/// <summary>Set by the new-message window's button; the main window opens the SMS window.</summary>
		public bool SmsOpenRequested;

		/// <summary>A number as compared: digits only, with a leading + kept.</summary>
		public static string SmsNumberKey(string szNumber)
		{
			string key = (szNumber ?? "").Trim().StartsWith("+") ? "+" : "";
			foreach (char c in szNumber ?? "")
			{
				if (c >= '0' && c <= '9')
				{
					key += c;
				}
			}
			return key;
		}

		public static bool SameNumber(string a, string b)
		{
			string ka = SmsNumberKey(a);
			return ka.Length > 0 && ka == SmsNumberKey(b);
		}

		/// <summary>The contact's name for a number, or the number itself.</summary>
		public string SmsNameOf(string szNumber)
		{
			foreach (Contact c in Contacts)
			{
				if (SameNumber(c.Mobile, szNumber))
				{
					return string.IsNullOrEmpty(c.NickName) ? szNumber : c.NickName;
				}
			}
			return szNumber;
		}

		public Sms FindSms(int iSrcDB, string szTimeStamp)
		{
			foreach (Sms m in Messages)
			{
				if (m.SrcDB == iSrcDB && m.TimeStamp == szTimeStamp)
				{
					return m;
				}
			}
			return null;
		}

		public Sms FindSmsDraft(string szNumber)
		{
			foreach (Sms m in Messages)
			{
				if (m.SrcDB == SMS_DB_DRAFT && SameNumber(m.Number, szNumber))
				{
					return m;
				}
			}
			return null;
		}

		/// <summary>Adds a message stamped now; each stamp is unique, as the list items key on it.</summary>
		public Sms AddSms(int iSrcDB, string szNumber, string szBody, int iStatus)
		{
			DateTime t = DateTime.Now;
			while (SmsStampUsed(t.ToString(SMS_TIME_FORMAT)))
			{
				t = t.AddMilliseconds(1);
			}
			Sms sms = new Sms();
			sms.SrcDB = iSrcDB;
			sms.Number = szNumber;
			sms.Body = szBody;
			sms.Status = iStatus;
			sms.TimeStamp = t.ToString(SMS_TIME_FORMAT);
			sms.Read = iSrcDB != SMS_DB_INBOX;
			Messages.Add(sms);
			return sms;
		}

		bool SmsStampUsed(string szTimeStamp)
		{
			foreach (Sms m in Messages)
			{
				if (m.TimeStamp == szTimeStamp)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>Contacts whose name or number holds szInput, as {name, number} for the quick search.</summary>
		public static ArrayList SmsQuickSearch(List<Contact> contacts, string szInput)
		{
			ArrayList result = new ArrayList();
			foreach (Contact c in contacts)
			{
				if (!string.IsNullOrEmpty(c.Mobile) && Module1.MatchesSearch(szInput, c.NickName, c.Mobile))
				{
					result.Add(new string[] { c.NickName, c.Mobile });
				}
			}
			return result;
		}

		/// <summary>The contacts an SMS to a group goes to, fixed groups included.</summary>
		public List<Contact> SmsGroupMembers(string szGroupName)
		{
			if (szGroupName == GROUP_ALL)
			{
				return new List<Contact>(Contacts);
			}
			List<Contact> members = new List<Contact>();
			if (szGroupName == GROUP_UNKNOWN)
			{
				foreach (string szNumber in Module1.GetUnknownSmsNumbers())
				{
					Contact unknown = new Contact();
					unknown.NickName = szNumber;
					unknown.Mobile = szNumber;
					members.Add(unknown);
				}
				return members;
			}
			foreach (Contact c in Contacts)
			{
				if (szGroupName == GROUP_FAVORITE ? c.Favorite : c.Groups.Contains(szGroupName))
				{
					members.Add(c);
				}
			}
			return members;
		}
	}
}
