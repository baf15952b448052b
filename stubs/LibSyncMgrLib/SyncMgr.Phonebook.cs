// Stand-in for the SIM phonebook of the modem's SIM card: numbered entries (index 1..Capacity,
// each a name and a number), a capacity and a limit on the length of a name. The phonebook is
// ready once the SIM's phonebook has been read, that is when the state holds a SIMPhonebook
// element, and while the SIM is unlocked. Settings file form:
//   <SIMPhonebook Capacity="250" NameLength="14"><Entry Index="1" Name="Ann" Number="0123" /></SIMPhonebook>
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LibSyncMgrLib
{
	public class SIMPhonebookEntry
	{
		[XmlAttribute] public int Index;
		[XmlAttribute] public string Name;
		[XmlAttribute] public string Number;
	}

	public class SIMPhonebook
	{
		[XmlAttribute] public int Capacity = 250;
		/// <summary>The longest name the SIM takes, in characters.</summary>
		[XmlAttribute] public int NameLength = 14;
		[XmlElement("Entry")] public List<SIMPhonebookEntry> Entries = new List<SIMPhonebookEntry>();
	}

	public partial class DeviceState
	{
		/// <summary>Null while there is no SIM phonebook; a locked SIM's is not readable either.</summary>
		public SIMPhonebook SIMPhonebook;
	}

	public partial class SyncMgr
	{
		/// <summary>The SIM's phonebook; null while there is none or the SIM is locked.</summary>
		static SIMPhonebook Book(DeviceState state)
		{
			return LockState(state) == SimLockState.Ready ? state.SIMPhonebook : null;
		}

		public bool SIMPhonebookReady()
		{
			return Book(Load()) != null;
		}

		/// <summary>Number of entries the SIM holds at most; 0 when not ready.</summary>
		public int SIMPhonebookCapacity()
		{
			SIMPhonebook book = Book(Load());
			return book == null ? 0 : book.Capacity;
		}

		/// <summary>Number of entries in use; 0 when not ready.</summary>
		public int SIMPhonebookUsed()
		{
			SIMPhonebook book = Book(Load());
			return book == null ? 0 : book.Entries.Count;
		}

		/// <summary>The longest name the SIM takes; 0 when not ready.</summary>
		public int SIMPhonebookNameLength()
		{
			SIMPhonebook book = Book(Load());
			return book == null ? 0 : book.NameLength;
		}

		/// <summary>The entries in index order; empty when not ready.</summary>
		public List<SIMPhonebookEntry> ReadSIMPhonebook()
		{
			SIMPhonebook book = Book(Load());
			List<SIMPhonebookEntry> entries = book == null ? new List<SIMPhonebookEntry>() : book.Entries;
			entries.Sort((a, b) => a.Index.CompareTo(b.Index));
			return entries;
		}

		/// <summary>
		/// Writes an entry at the lowest free index and returns that index; -1 when the phonebook is
		/// not ready, is full, the name is longer than NameLength or the number is empty.
		/// </summary>
		public int AddSIMPhonebookEntry(string name, string number)
		{
			return Change(state =>
			{
				SIMPhonebook book = Book(state);
				if (book == null || book.Entries.Count >= book.Capacity || name.Length > book.NameLength || string.IsNullOrEmpty(number))
				{
					return -1;
				}
				int index = 1;
				while (book.Entries.Exists(e => e.Index == index))
				{
					index++;
				}
				book.Entries.Add(new SIMPhonebookEntry { Index = index, Name = name, Number = number });
				return index;
			});
		}

		/// <summary>Deletes the entry at index; false when there is none.</summary>
		public bool DeleteSIMPhonebookEntry(int index)
		{
			return Change(state => Book(state) != null && Book(state).Entries.RemoveAll(e => e.Index == index) > 0);
		}
	}
}
