using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace ConnMgrUI
{
	/// <summary>
	/// The contact side of the PC store: the special groups that IxroTro's GroupLB_GroupItem knows
	/// by their fixed names (they are not stored: favourites are the contacts marked Favorite, all
	/// are every contact, unknown numbers are the SMS numbers no contact has), group membership,
	/// the display setting and the unread/draft marks read from the messages.
	/// </summary>
	public partial class PCStore
	{
		public const string FavoriteGroup = "8348099D-76AE-4f8a-B0BE-6CD8C219CCD7";
		public const string UnknownGroup = "CA10C984-F88D-41cd-9940-E0B96D3B75CD";
		public const string AllGroup = "78AAEBE8-F635-45e0-9300-AB996A436F0B";

		/// <summary>Display setting bit 1 hides the photos, bit 2 shows the phone numbers.</summary>
		[XmlIgnore]
		public bool ShowIcon
		{
			get { return (DisplaySetting & 1) == 0; }
			set { DisplaySetting = (DisplaySetting & ~1) | (value ? 0 : 1); }
		}

		[XmlIgnore]
		public bool ShowTel
		{
			get { return (DisplaySetting & 2) != 0; }
			set { DisplaySetting = (DisplaySetting & ~2) | (value ? 2 : 0); }
		}

		/// <summary>The contacts of a group, a special group included.</summary>
		public List<Contact> ContactsInGroup(string szGroupName)
		{
			if (szGroupName == AllGroup)
			{
				return new List<Contact>(Contacts);
			}
			if (szGroupName == FavoriteGroup)
			{
				return Contacts.FindAll(c => c.Favorite);
			}
			return Contacts.FindAll(c => c.Groups.Contains(szGroupName));
		}

		/// <summary>The numbers of the messages that no contact has, in the order first met.</summary>
		public List<string> UnknownNumbers()
		{
			List<string> numbers = new List<string>();
			foreach (Sms m in Messages)
			{
				if (!string.IsNullOrEmpty(m.Number) && !numbers.Contains(m.Number) && FindByMobile(m.Number) == null)
				{
					numbers.Add(m.Number);
				}
			}
			return numbers;
		}

		public int UnreadCount(string szNumber)
		{
			return Messages.FindAll(m => m.SrcDB == SMS_DB_INBOX && !m.Read && m.Number == szNumber).Count;
		}

		public bool HasDraft(string szNumber)
		{
			return Messages.Exists(m => m.SrcDB == SMS_DB_DRAFT && m.Number == szNumber);
		}

		public void RenameGroup(string szOldName, string szNewName)
		{
			Groups[Groups.IndexOf(szOldName)] = szNewName;
			foreach (Contact c in Contacts)
			{
				int i = c.Groups.IndexOf(szOldName);
				if (i >= 0)
				{
					c.Groups[i] = szNewName;
				}
			}
		}

		/// <summary>Deletes the group; its contacts stay.</summary>
		public void DeleteGroup(string szName)
		{
			Groups.Remove(szName);
			foreach (Contact c in Contacts)
			{
				c.Groups.Remove(szName);
			}
		}

		/// <summary>Deletes the contact and its photo.</summary>
		public void DeleteContact(string szGUID)
		{
			Contacts.RemoveAll(c => c.GUID == szGUID);
			if (File.Exists(PhotoPath(szGUID)))
			{
				File.Delete(PhotoPath(szGUID));
			}
		}
	}
}
