using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace ConnMgrUI
{
	/// <summary>
	/// The PC store: contacts, groups and SMS, kept in one XML file (PCStore.xml) under
	/// LocalApplicationData\OEM\3G Connection Manager, beside the contact photos (Image\GUID.png).
	/// Every window loads it afresh and saves it after a change, so ConnMgrUI and ConnMsg share it.
	/// </summary>
	public partial class PCStore
	{
		public const int SMS_DB_DRAFT = 0;
		public const int SMS_DB_INBOX = 1;
		public const int SMS_DB_OUTBOX = 2;

		public class Contact
		{
			public string GUID;
			public string NickName;
			public string FirstName;
			public string LastName;
			public string Mobile;
			public bool Favorite;
			public string Note;
			public List<string> Groups = new List<string>();
		}

		/// <summary>A new contact with a new GUID, a nickname and a mobile number, as copied from the SIM.</summary>
		public static Contact NewContact(string szNickName, string szMobile)
		{
			Contact contact = new Contact();
			contact.GUID = Guid.NewGuid().ToString();
			contact.NickName = szNickName;
			contact.FirstName = "";
			contact.LastName = "";
			contact.Note = "";
			contact.Mobile = szMobile;
			return contact;
		}

		public partial class Sms
		{
			public int SrcDB;
			public string TimeStamp;
			public string Number;
			public string Body;
			public bool Locked;
			public bool Read;
		}

		public List<Contact> Contacts = new List<Contact>();
		public List<string> Groups = new List<string>();
		public List<Sms> Messages = new List<Sms>();
		/// <summary>Contact display setting: 0 name and photo, as Contact_Setting chooses.</summary>
		public int DisplaySetting;

		/// <summary>The program's data folder, the one SHGetFolderPath(CSIDL_LOCAL_APPDATA) gives.</summary>
		public static string Folder
		{
			get
			{
				string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "OEM", "3G Connection Manager");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}

		public static string FilePath
		{
			get { return Path.Combine(Folder, "PCStore.xml"); }
		}

		public static string PhotoPath(string szGUID)
		{
			return Path.Combine(Folder, "Image", szGUID + ".png");
		}

		public static PCStore Load()
		{
			if (!File.Exists(FilePath))
			{
				return new PCStore();
			}
			using (FileStream fs = File.OpenRead(FilePath))
			{
				return (PCStore)new XmlSerializer(typeof(PCStore)).Deserialize(fs);
			}
		}

		public void Save()
		{
			string tmp = FilePath + ".tmp";
			using (FileStream fs = File.Create(tmp))
			{
				new XmlSerializer(typeof(PCStore)).Serialize(fs, this);
			}
			// Moved over the store in one step, so that a Load reads the old store or the new one.
			if (File.Exists(FilePath))
			{
				File.Replace(tmp, FilePath, null);
			}
			else
			{
				File.Move(tmp, FilePath);
			}
		}

		public Contact FindContact(string szGUID)
		{
			foreach (Contact c in Contacts)
			{
				if (c.GUID == szGUID)
				{
					return c;
				}
			}
			return null;
		}

		public Contact FindByMobile(string szMobile)
		{
			foreach (Contact c in Contacts)
			{
				if (c.Mobile == szMobile)
				{
					return c;
				}
			}
			return null;
		}
	}
}
