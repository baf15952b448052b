using System;
using System.Drawing;
using System.Windows.Forms;
using ConnMgrUI;
using LibSyncMgrLib;

/// <summary>
/// What the older SMS and phonebook windows (SMSMain, SMS_Phonebook, PhoneBookMain) share: the
/// SIM phonebook listed and searched, names for numbers, and the hint in their search boxes.
/// </summary>
public static partial class Module1
{
	/// <summary>True when szKey is empty or one of the texts holds it, case aside.</summary>
	public static bool MatchesSearch(string szKey, params string[] texts)
	{
		foreach (string szText in texts)
		{
			if ((szText ?? "").IndexOf(szKey, StringComparison.OrdinalIgnoreCase) >= 0)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>Lists the SIM phonebook's entries that match szKey: name, number, and the SIM index as Tag.</summary>
	public static void ListSIMPhonebook(ListView list, string szKey)
	{
		list.Items.Clear();
		foreach (SIMPhonebookEntry entry in Device.ReadSIMPhonebook())
		{
			if (MatchesSearch(szKey, entry.Name, entry.Number))
			{
				list.Items.Add(new ListViewItem(new string[] { entry.Name, entry.Number })).Tag = entry.Index;
			}
		}
	}

	/// <summary>The SIM phonebook's name for a number, or the number itself.</summary>
	public static string SIMPhonebookNameOf(string szNumber)
	{
		foreach (SIMPhonebookEntry entry in Device.ReadSIMPhonebook())
		{
			if (PCStore.SameNumber(entry.Number, szNumber))
			{
				return entry.Name;
			}
		}
		return szNumber;
	}

	/// <summary>Shows szHint in grey in an empty search box; bHint tells that the box holds the hint.</summary>
	public static void ShowSearchHint(TextBox box, ref bool bHint, string szHint)
	{
		bHint = true;
		box.ForeColor = SystemColors.GrayText;
		box.Text = szHint;
	}

	/// <summary>Takes the hint away when the user comes to type a search.</summary>
	public static void LeaveSearchHint(TextBox box, ref bool bHint)
	{
		if (bHint)
		{
			bHint = false;
			box.ForeColor = SystemColors.WindowText;
			box.Text = "";
		}
	}

	/// <summary>What a search box looks for: its text, or nothing while it shows the hint.</summary>
	public static string GetSearchKey(TextBox box, bool bHint)
	{
		return bHint ? "" : box.Text;
	}
}
