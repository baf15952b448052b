/*
 * Copies contacts between the SIM phonebook in the device state and PCStore through
 * Contact_ImportExport and the Contact_ImportList it opens, and lists and deletes SIM entries
 * through Contact_ViewList. Rows are ticked by setting the first sub-item's Checked directly, and
 * the list's timer handler is called by hand to fill the list.
 */
using System.Windows.Forms;
using ConnMgrUI;
using LunarCBLComponents.Controls;
using Xunit;

/// <summary>Contacts imported from and exported to the SIM card; SIM contacts viewed and deleted.</summary>
public class ImportExportTests
{
	/// <summary>
	/// Three SIM entries, with Capacity and NameLength attributes that the export and view tests
	/// check against.
	/// </summary>
	const string SIM = "<SIMPhonebook Capacity=\"250\" NameLength=\"14\"><Entry Index=\"1\" Name=\"Ann\" Number=\"+15550101\" />"
		+ "<Entry Index=\"2\" Name=\"Bob\" Number=\"+15550102\" /><Entry Index=\"3\" Name=\"Cy\" Number=\"+15550103\" /></SIMPhonebook>";

	/// <summary>Opens Import/Export with the given choice; the list that opens lists, ticks the given rows and copies them.</summary>
	static void CopyTicked(bool import, params int[] rows)
	{
		Contact_ImportExport choice = new Contact_ImportExport();
		TestEnv.Field<RadioButton>(choice, import ? "radioButton_Import" : "radioButton_Export").Checked = true;
		// Registered before the choice's OK click, which opens the list.
		TestEnv.OnDialog<Contact_ImportList>(list =>
		{
			TestEnv.Click(list, "timer_CheckSIM_Tick");
			foreach (int row in rows)
			{
				TestEnv.Field<LunarCBList>(list, "lunarCBList_Contacts").Items[row].SubItems[0].Checked = true;
			}
			TestEnv.Click(list, "button_OK_Click");
		});
		TestEnv.Click(choice, "button_OK_Click");
	}

	[Fact]
	public void ImportAddsTickedSIMEntriesOnce()
	{
		TestEnv.Fresh(SIM);
		CopyTicked(true, 0, 2);
		// A second identical import adds nothing: rows 0 and 2 give Ann and Cy once each, in that
		// order.
		CopyTicked(true, 0, 2);
		System.Collections.Generic.List<PCStore.Contact> contacts = PCStore.Load().Contacts;
		Assert.Equal(new[] { "Ann", "Cy" }, contacts.ConvertAll(c => c.NickName));
		Assert.Equal("+15550103", contacts[1].Mobile);
	}

	[Fact]
	public void ExportAddsPCContactWithNameCutToSIMLimit()
	{
		TestEnv.Fresh(SIM);
		PCStore store = new PCStore();
		store.Contacts.Add(new PCStore.Contact { GUID = "g1", NickName = "Christopher Columbus", Mobile = "+15550199" });
		store.Save();
		CopyTicked(false, 0);
		System.Collections.Generic.List<LibSyncMgrLib.SIMPhonebookEntry> entries = Module1.Device.ReadSIMPhonebook();
		Assert.Equal(4, entries.Count);
		// "Christopher Columbus" cut to the 14-character NameLength is "Christopher Co", appended
		// as the fourth entry.
		Assert.Equal("Christopher Co", entries[3].Name);
		Assert.Equal("+15550199", entries[3].Number);
	}

	[Fact]
	public void ViewListsSIMWithSizeAndDeletesTicked()
	{
		TestEnv.Fresh(SIM);
		Contact_ViewList view = new Contact_ViewList(0);
		view.Show();
		TestEnv.Click(view, "timer_CheckSIM_Tick");
		LunarCBList list = TestEnv.Field<LunarCBList>(view, "lunarCBList_Contacts");
		Assert.Equal(3, list.Items.Count);
		Assert.Contains("3/250", TestEnv.Field<Label>(view, "label_SIMSize").Text);
		list.Items[1].SubItems[0].Checked = true;
		// Setting Checked through the property raises no event, so the list's Click handler is
		// called by hand.
		TestEnv.Click(view, "lunarCBList_Contacts_Click");
		TestEnv.Click(view, "button_DeleteSIM_Click");
		// The deletion runs on tThread_DelSIM; after the join, DoEvents lets queued window
		// messages run before the list is checked.
		TestEnv.Field<System.Threading.Thread>(view, "tThread_DelSIM").Join();
		Application.DoEvents();
		// Ticking row 1 removes Bob (Index 2); the others keep Index 1 and 3, with no renumbering.
		Assert.Equal(new[] { 1, 3 }, Module1.Device.ReadSIMPhonebook().ConvertAll(e => e.Index));
		Assert.Equal(2, list.Items.Count);
		view.Close();
	}
}
