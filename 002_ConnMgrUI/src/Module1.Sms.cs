using System;
using System.Collections.Generic;
using ConnMgrUI;
using LibSyncMgrLib;

/// <summary>
/// SMS: the PC store's messages joined with the SIM's, sending through the device, drafts, the
/// new-message notice and the letter count of the input box.
/// </summary>
public static unsafe partial class Module1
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
			all.Add(new PCStore.Sms { SrcDB = PCStore.SMS_DB_INBOX, Number = s.Number, TimeStamp = s.TimeStamp, Body = s.Body, Read = s.Read, InSIM = true, SimIndex = s.Index });
		}
		return all;
	}

	/// <summary>The messages to and from a number, drafts aside, oldest first.</summary>
	public static List<PCStore.Sms> GetConversation(string szNumber)
	{
		List<PCStore.Sms> list = GetAllSms().FindAll(m => m.SrcDB != PCStore.SMS_DB_DRAFT && PCStore.SameNumber(m.Number, szNumber));
		list.Sort((a, b) => string.CompareOrdinal(a.TimeStamp, b.TimeStamp));
		return list;
	}

	/// <summary>The conversation, whose incoming messages are then marked read on the PC and the SIM.</summary>
	public static List<PCStore.Sms> ReadConversation(string szNumber)
	{
		List<PCStore.Sms> list = GetConversation(szNumber);
		PCStore store = PCStore.Load();
		foreach (PCStore.Sms m in list)
		{
			if (m.Read)
			{
				continue;
			}
			if (m.InSIM)
			{
				Device.SetSimSmsRead(m.SimIndex);
			}
			else
			{
				store.FindSms(m.SrcDB, m.TimeStamp).Read = true;
			}
		}
		store.Save();
		return list;
	}

	/// <summary>
	/// Sends through the device. The message is in the outbox as sending while the device works,
	/// then as sent or failed.
	/// </summary>
	public static bool SendSms(string szNumber, string szBody)
	{
		PCStore store = PCStore.Load();
		string ts = store.AddSms(PCStore.SMS_DB_OUTBOX, szNumber, szBody, PCStore.SMS_STATUS_SENDING).TimeStamp;
		store.Save();
		bool sent = Device.SendSms(szNumber, szBody);
		store = PCStore.Load();
		PCStore.Sms sms = store.FindSms(PCStore.SMS_DB_OUTBOX, ts);
		if (sms != null)
		{
			sms.Status = sent ? PCStore.SMS_STATUS_SENT : PCStore.SMS_STATUS_FAIL;
			store.Save();
		}
		return sent;
	}

	/// <summary>Deletes a message: from the SIM at iIndex when bInSIM, else from the PC store.</summary>
	public static bool DeleteSms(bool bInSIM, int iIndex, int iSrcDB, string szTimeStamp)
	{
		if (bInSIM)
		{
			return Device.DeleteSimSms(iIndex);
		}
		PCStore store = PCStore.Load();
		bool removed = store.Messages.RemoveAll(m => m.SrcDB == iSrcDB && m.TimeStamp == szTimeStamp) > 0;
		store.Save();
		return removed;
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
		foreach (string number in numbers)
		{
			store.Messages.RemoveAll(m => m.SrcDB == PCStore.SMS_DB_DRAFT && PCStore.SameNumber(m.Number, number));
			if (!string.IsNullOrEmpty(szBody))
			{
				store.AddSms(PCStore.SMS_DB_DRAFT, number, szBody, PCStore.SMS_STATUS_SENT);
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
		return GetAllSms().FindAll(m => m.SrcDB == PCStore.SMS_DB_INBOX && !m.Read && (szNumber == null || PCStore.SameNumber(m.Number, szNumber))).Count;
	}

	/// <summary>The newest unread incoming message, or null.</summary>
	public static PCStore.Sms GetNewestUnreadSms()
	{
		PCStore.Sms newest = null;
		foreach (PCStore.Sms m in GetAllSms())
		{
			if (m.SrcDB == PCStore.SMS_DB_INBOX && !m.Read && (newest == null || string.CompareOrdinal(m.TimeStamp, newest.TimeStamp) > 0))
			{
				newest = m;
			}
		}
		return newest;
	}

	/// <summary>
	/// True once for each unread message newer than the last one announced: the main window then
	/// launches the new-message window.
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
			if (!store.Contacts.Exists(c => PCStore.SameNumber(c.Mobile, m.Number)) && !numbers.Exists(n => PCStore.SameNumber(n, m.Number)))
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
		foreach (string entry in (szContacts ?? "").Split(','))
		{
			string number = entry.Trim();
			int open = number.LastIndexOf('<');
			if (open >= 0 && number.EndsWith(">"))
			{
				number = number.Substring(open + 1, number.Length - open - 2).Trim();
			}
			if (number.Length == 0 && entry.Trim().Length == 0)
			{
				continue;
			}
			if (number.Length == 0 || number.Trim("0123456789+#*".ToCharArray()).Length > 0)
			{
				return null;
			}
			if (!numbers.Contains(number))
			{
				numbers.Add(number);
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
		int units = 0;
		bool gsm = true;
		foreach (char c in szText)
		{
			if (GsmChars.IndexOf(c) >= 0)
			{
				units += 1;
			}
			else if (GsmExtChars.IndexOf(c) >= 0)
			{
				units += 2;
			}
			else
			{
				gsm = false;
			}
		}
		if (!gsm)
		{
			units = szText.Length;
		}
		int single = gsm ? 160 : 70;
		int part = gsm ? 153 : 67;
		maxLength = part * 8;
		if (units <= single)
		{
			segments = 1;
			return single - units;
		}
		segments = (units + part - 1) / part;
		return segments * part - units;
	}
}
