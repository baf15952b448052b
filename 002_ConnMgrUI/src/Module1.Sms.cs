using System;
using System.Collections.Generic;
using ConnMgrUI;
using LibSyncMgrLib;

/// <summary>
/// SMS: the PC store's messages joined with the SIM's, sending through the device, drafts, the
/// new-message notice and the letter count of the input box.
/// </summary>
public static partial class Module1
{
	/// <summary>Reads from the device whether the SIM's SMS storage is ready, into bSIMSMSReady.</summary>
	public static bool UpdateSIMSMSReady()
	{
		bSIMSMSReady = Device.IsSimSmsReady();
		return bSIMSMSReady;
	}

	/// <summary>Every message: the PC store's, then the SIM's (InSIM, in the inbox).</summary>
	public static List<PCStore.Sms> GetAllSms()
	{
		List<PCStore.Sms> all = PCStore.Load().Messages;
		foreach (SimSms s in Device.GetSimSmsList())
		{
			PCStore.Sms sms = new PCStore.Sms();
			sms.SrcDB = PCStore.SMS_DB_INBOX;
			sms.Number = s.Number;
			sms.TimeStamp = s.TimeStamp;
			sms.Body = s.Body;
			sms.Read = s.Read;
			sms.InSIM = true;
			sms.SimIndex = s.Index;
			all.Add(sms);
		}
		return all;
	}

	/// <summary>The messages to and from a number, drafts aside, oldest first.</summary>
	public static List<PCStore.Sms> GetConversation(string szNumber)
	{
		List<PCStore.Sms> list = new List<PCStore.Sms>();
		foreach (PCStore.Sms m in GetAllSms())
		{
			if (m.SrcDB != PCStore.SMS_DB_DRAFT && PCStore.SameNumber(m.Number, szNumber))
			{
				list.Add(m);
			}
		}
		list.Sort(CompareSmsTime);
		return list;
	}

	/// <summary>Orders messages by their time stamps, oldest first.</summary>
	public static int CompareSmsTime(PCStore.Sms a, PCStore.Sms b)
	{
		return string.CompareOrdinal(a.TimeStamp, b.TimeStamp);
	}

	/// <summary>The conversation, whose incoming messages are then marked read on the PC and the SIM.</summary>
	public static List<PCStore.Sms> ReadConversation(string szNumber)
	{
		List<PCStore.Sms> list = GetConversation(szNumber);
		foreach (PCStore.Sms m in list)
		{
			if (!m.Read)
			{
				MarkSmsRead(m);
			}
		}
		return list;
	}

	/// <summary>Marks an incoming message read, on the SIM or in the PC store.</summary>
	public static void MarkSmsRead(PCStore.Sms sms)
	{
		if (sms.InSIM)
		{
			Device.SetSimSmsRead(sms.SimIndex);
			return;
		}
		PCStore store = PCStore.Load();
		store.FindSms(sms.SrcDB, sms.TimeStamp).Read = true;
		store.Save();
	}

	/// <summary>
	/// Sends through the device. The message is in the outbox as sending while the device works,
	/// then as sent or failed.
	/// </summary>
	public static bool SendSms(string szNumber, string szBody)
	{
		PCStore store = PCStore.Load();
		string szTimeStamp = store.AddSms(PCStore.SMS_DB_OUTBOX, szNumber, szBody, PCStore.SMS_STATUS_SENDING).TimeStamp;
		store.Save();
		bool bSent = Device.SendSms(szNumber, szBody);
		store = PCStore.Load();
		PCStore.Sms sms = store.FindSms(PCStore.SMS_DB_OUTBOX, szTimeStamp);
		if (sms != null)
		{
			sms.Status = bSent ? PCStore.SMS_STATUS_SENT : PCStore.SMS_STATUS_FAIL;
			store.Save();
		}
		return bSent;
	}

	/// <summary>Deletes a message: from the SIM at iIndex when bInSIM, else from the PC store.</summary>
	public static bool DeleteSms(bool bInSIM, int iIndex, int iSrcDB, string szTimeStamp)
	{
		if (bInSIM)
		{
			return Device.DeleteSimSms(iIndex);
		}
		PCStore store = PCStore.Load();
		bool bRemoved = store.Messages.Remove(store.FindSms(iSrcDB, szTimeStamp));
		store.Save();
		return bRemoved;
	}

	public static void SetSmsLocked(int iSrcDB, string szTimeStamp, bool bLocked)
	{
		PCStore store = PCStore.Load();
		PCStore.Sms sms = store.FindSms(iSrcDB, szTimeStamp);
		if (sms != null)
		{
			sms.Locked = bLocked;
			store.Save();
		}
	}

	/// <summary>Keeps szBody as the draft to each number; an empty body drops their drafts.</summary>
	public static void SaveSmsDraft(List<string> numbers, string szBody)
	{
		PCStore store = PCStore.Load();
		foreach (string szNumber in numbers)
		{
			PCStore.Sms draft;
			while ((draft = store.FindSmsDraft(szNumber)) != null)
			{
				store.Messages.Remove(draft);
			}
			if (!string.IsNullOrEmpty(szBody))
			{
				store.AddSms(PCStore.SMS_DB_DRAFT, szNumber, szBody, PCStore.SMS_STATUS_SENT);
			}
		}
		store.Save();
	}

	/// <summary>The draft to a number, or null.</summary>
	public static string GetSmsDraft(string szNumber)
	{
		PCStore.Sms draft = PCStore.Load().FindSmsDraft(szNumber);
		return draft == null ? null : draft.Body;
	}

	/// <summary>Unread incoming messages from a number, or from anyone when szNumber is null.</summary>
	public static int GetUnreadSmsCount(string szNumber)
	{
		int iCount = 0;
		foreach (PCStore.Sms m in GetAllSms())
		{
			if (m.SrcDB == PCStore.SMS_DB_INBOX && !m.Read && (szNumber == null || PCStore.SameNumber(m.Number, szNumber)))
			{
				iCount++;
			}
		}
		return iCount;
	}

	/// <summary>The newest unread incoming message, or null.</summary>
	public static PCStore.Sms GetNewestUnreadSms()
	{
		PCStore.Sms newest = null;
		foreach (PCStore.Sms m in GetAllSms())
		{
			if (m.SrcDB == PCStore.SMS_DB_INBOX && !m.Read && (newest == null || CompareSmsTime(m, newest) > 0))
			{
				newest = m;
			}
		}
		return newest;
	}

	/// <summary>
	/// True when the newest unread message is newer than the last one announced, which it then
	/// becomes: the main window then launches the new-message window.
	/// </summary>
	public static bool CheckNewSms()
	{
		PCStore.Sms newest = GetNewestUnreadSms();
		PCStore store = PCStore.Load();
		if (newest == null || string.CompareOrdinal(newest.TimeStamp, store.SmsAnnounced) <= 0)
		{
			return false;
		}
		store.SmsAnnounced = newest.TimeStamp;
		store.Save();
		return true;
	}

	/// <summary>Asks the main window (another process) to open the SMS window.</summary>
	public static void RequestOpenSmsWindow()
	{
		PCStore store = PCStore.Load();
		store.SmsOpenRequested = true;
		store.Save();
	}

	/// <summary>True once after RequestOpenSmsWindow.</summary>
	public static bool TakeOpenSmsWindowRequest()
	{
		PCStore store = PCStore.Load();
		if (!store.SmsOpenRequested)
		{
			return false;
		}
		store.SmsOpenRequested = false;
		store.Save();
		return true;
	}

	/// <summary>Numbers in the messages that belong to no contact, each once.</summary>
	public static List<string> GetUnknownSmsNumbers()
	{
		PCStore store = PCStore.Load();
		List<string> numbers = new List<string>();
		foreach (PCStore.Sms m in GetAllSms())
		{
			bool bKnown = false;
			foreach (PCStore.Contact c in store.Contacts)
			{
				bKnown |= PCStore.SameNumber(c.Mobile, m.Number);
			}
			foreach (string szNumber in numbers)
			{
				bKnown |= PCStore.SameNumber(szNumber, m.Number);
			}
			if (!bKnown)
			{
				numbers.Add(m.Number);
			}
		}
		return numbers;
	}

	/// <summary>
	/// The numbers of a recipient field: entries split by commas, each "Name &lt;number&gt;" or a
	/// typed number of digits, +, # and *. Null when an entry is neither.
	/// </summary>
	public static List<string> ParseSmsRecipients(string szContacts)
	{
		List<string> numbers = new List<string>();
		foreach (string szEntry in (szContacts ?? "").Split(','))
		{
			string szNumber = szEntry.Trim();
			if (szNumber.Length == 0)
			{
				continue;
			}
			int iOpen = szNumber.LastIndexOf('<');
			if (iOpen >= 0 && szNumber.EndsWith(">"))
			{
				szNumber = szNumber.Substring(iOpen + 1, szNumber.Length - iOpen - 2).Trim();
			}
			if (szNumber.Length == 0 || szNumber.Trim("0123456789+#*".ToCharArray()).Length > 0)
			{
				return null;
			}
			if (!numbers.Contains(szNumber))
			{
				numbers.Add(szNumber);
			}
		}
		return numbers;
	}

	const string GsmChars = "@£$¥èéùìòÇ\nØø\rÅåΔ_ΦΓΛΩΠΨΣΘΞÆæßÉ !\"#¤%&'()*+,-./0123456789:;<=>?¡ABCDEFGHIJKLMNOPQRSTUVWXYZÄÖÑÜ§¿abcdefghijklmnopqrstuvwxyzäöñüà";
	const string GsmExtChars = "^{}\\[~]|€\f";

	/// <summary>
	/// GSM letter count: 160 letters in one message, 153 a part in a long one (extension letters
	/// count twice); with any letter outside the GSM alphabet 70 and 67. Returns what is left in
	/// the last part; segments is the number of parts, maxLength the input limit (eight parts).
	/// </summary>
	public static int CountSmsLetters(string szText, out int segments, out int maxLength)
	{
		int iUnits = 0;
		bool bGsm = true;
		foreach (char c in szText)
		{
			if (GsmChars.IndexOf(c) >= 0)
			{
				iUnits += 1;
			}
			else if (GsmExtChars.IndexOf(c) >= 0)
			{
				iUnits += 2;
			}
			else
			{
				bGsm = false;
			}
		}
		if (!bGsm)
		{
			iUnits = szText.Length;
		}
		int iSingle = bGsm ? 160 : 70;
		int iPart = bGsm ? 153 : 67;
		maxLength = iPart * 8;
		if (iUnits <= iSingle)
		{
			segments = 1;
			return iSingle - iUnits;
		}
		segments = (iUnits + iPart - 1) / iPart;
		return segments * iPart - iUnits;
	}
}
