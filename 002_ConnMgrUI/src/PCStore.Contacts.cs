using System;
using System.IO;
using System.Xml.Serialization;

namespace ConnMgrUI
{
	/// <summary>
	/// The contact side of the PC store: group membership and the display setting. The fixed
	/// groups (GROUP_FAVORITE, GROUP_ALL, GROUP_UNKNOWN) are not stored: favourites are the
	/// contacts marked Favorite, all are every contact, unknown are the SMS numbers no contact has.
	/// </summary>
	public partial class PCStore
	{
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
			Contacts.Remove(FindContact(szGUID));
			if (File.Exists(PhotoPath(szGUID)))
			{
				File.Delete(PhotoPath(szGUID));
			}
		}
	}
}
