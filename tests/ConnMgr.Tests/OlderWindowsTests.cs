/*
 * Drives SMSMain, SMS_Phonebook, PhoneBookMain and PhoneBookCreate through their handlers,
 * checking the SIM phonebook and SIM messages through Module1.Device and the PC messages and
 * contacts through PCStore. Some handlers finish their work on a thread or a BackgroundWorker, so
 * the tests loop on Application.DoEvents until a flag, the worker or a list shows the work done.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ConnMgrUI;
using Xunit;

/// <summary>The older SMS and phonebook windows, each through its own handlers on the device stand-in and the PC store.</summary>
public class OlderWindowsTests
{
	/// <summary>
	/// Capacity 5 and an 8-character NameLength; entry Ann's number matches the sender in SimSms.
	/// </summary>
	const string Book = "<SIMPhonebook Capacity=\"5\" NameLength=\"8\"><Entry Index=\"1\" Name=\"Ann\" Number=\"+15550123\" /><Entry Index=\"2\" Name=\"Bob\" Number=\"+15550145\" /></SIMPhonebook>";
	const string SimSms = "<SimSmsCapacity>5</SimSmsCapacity><SimSms><SimSms><Index>4</Index><Number>+15550123</Number><TimeStamp>2024-01-01 10:00:00.000</TimeStamp><Body>hi</Body></SimSms></SimSms>";

	static void Select(Form f, string list, int index)
	{
		TestEnv.Field<ListView>(f, list).Items[index].Selected = true;
	}

	[Fact]
	public void SMSMainListsReadsDeletesAndSends()
	{
		TestEnv.Fresh(Book + SimSms);
		SMSMain f = new SMSMain();
		f.Show();
		TestEnv.Click(f, "button_Inbox_Click");
		ListViewItem item = TestEnv.Field<ListView>(f, "listView_Inbox").Items.Cast<ListViewItem>().Single();
		// The sender's number is expected to be shown as the SIM phonebook name Ann.
		Assert.Equal(new[] { "Ann", "hi" }, new[] { item.SubItems[1].Text, item.SubItems[2].Text });
		Select(f, "listView_Inbox", 0);
		Assert.Equal("hi", TestEnv.Field<TextBox>(f, "textBox_Inbox_Content").Text);
		// Selecting the message is expected to mark it read on the device.
		Assert.True(Module1.Device.GetSimSmsList().Single().Read);
		TestEnv.Click(f, "button_Inbox_Delete_Click");
		Assert.Empty(Module1.Device.GetSimSmsList());

		TestEnv.Click(f, "button_NewMessage_Click");
		// Two recipients: "Name <number>" and a bare number; the outbox is expected to hold one
		// message for each, with the name dropped.
		TestEnv.Field<TextBox>(f, "textBox_NewMsg_To").Text = "Bob <+15550145>,0922";
		TestEnv.Field<TextBox>(f, "textBox_NewMsg_Content").Text = "Hello";
		TestEnv.OnDialog<SMS_Sending>(d =>
		{
			// Waits until the send worker ends before Cancel closes the dialog.
			while (TestEnv.Field<BackgroundWorker>(d, "worker").IsBusy)
				Application.DoEvents();
			TestEnv.Click(d, "button_Cancel_Click");
		});
		TestEnv.Click(f, "button_NewMsg_Send_Click");
		// After sending to two recipients the list is expected to show two rows.
		Assert.Equal(2, TestEnv.Field<ListView>(f, "listView_Inbox").Items.Count);
		Assert.Equal(new[] { "+15550145", "0922" }, PCStore.Load().Messages.Where(m => m.SrcDB == PCStore.SMS_DB_OUTBOX && m.Body == "Hello").Select(m => m.Number));
		f.Close();
	}

	[Fact]
	public void SMSMainEditsADraftInPlace()
	{
		TestEnv.Fresh();
		PCStore store = new PCStore();
		store.AddSms(PCStore.SMS_DB_DRAFT, "0911", "old", PCStore.SMS_STATUS_SENT);
		store.Save();
		SMSMain f = new SMSMain();
		f.Show();
		TestEnv.Click(f, "button_Draft_Click");
		Select(f, "listView_Inbox", 0);
		// Reply on a draft opens it for editing; saving is expected to replace that draft, so the
		// store ends with the single "0922 new".
		TestEnv.Click(f, "button_Inbox_Reply_Click");
		Assert.Equal("old", TestEnv.Field<TextBox>(f, "textBox_NewMsg_Content").Text);
		TestEnv.Field<TextBox>(f, "textBox_NewMsg_To").Text = "0922";
		TestEnv.Field<TextBox>(f, "textBox_NewMsg_Content").Text = "new";
		TestEnv.Click(f, "button_NewMsg_SaveDraft_Click");
		Assert.Equal("0922 new", string.Join(";", PCStore.Load().Messages.Select(m => m.Number + " " + m.Body)));
		f.Close();
	}

	[Fact]
	public void SMSPhonebookPutsTheChosenSimEntryInTheRecipientBox()
	{
		TestEnv.Fresh(Book);
		TextBox to = new TextBox { Text = "0911" };
		SMS_Phonebook f = new SMS_Phonebook(to);
		f.Show();
		TestEnv.Click(f, "timer_InitPhone_Tick");
		Select(f, "listView_Phonebook", 1);
		TestEnv.Click(f, "button_OK_Click");
		// The chosen entry is appended after a comma as "Name <number>"; ParseSmsRecipients gives
		// back only the numbers.
		Assert.Equal("0911,Bob <+15550145>", to.Text);
		Assert.False(f.Visible);
		Assert.Equal(new[] { "0911", "+15550145" }, Module1.ParseSmsRecipients(to.Text));
	}

	[Fact]
	public void PhoneBookMainCopiesBothWaysAndDeletes()
	{
		TestEnv.Fresh(Book);
		PCStore store = new PCStore();
		store.Contacts.Add(new PCStore.Contact { GUID = "g1", NickName = "Carol Longname", Mobile = "+15550177" });
		store.Save();
		PhoneBookMain f = new PhoneBookMain();
		f.Show();
		Select(f, "listView_SIM_Phonebook", 1);
		// Clearing the selection is expected to disable the SIM-to-PC button.
		TestEnv.Field<ListView>(f, "listView_SIM_Phonebook").SelectedItems.Clear();
		Assert.False(TestEnv.Field<Button>(f, "button_SIM2PC").Enabled);
		Select(f, "listView_SIM_Phonebook", 1);
		TestEnv.Click(f, "button_SIM2PC_Click");
		// Waits until bSIM2PC_Thread is false and button_SIM_New is enabled again.
		while (TestEnv.Field<bool>(f, "bSIM2PC_Thread") || !TestEnv.Field<Button>(f, "button_SIM_New").Enabled)
			Application.DoEvents();
		Assert.Equal("Bob", PCStore.Load().FindByMobile("+15550145").NickName);

		Select(f, "listView_Local_Phonebook", 0);
		TestEnv.Click(f, "button_PC2SIM_Click");
		while (TestEnv.Field<ListView>(f, "listView_SIM_Phonebook").Items.Count < 3)
			Application.DoEvents();
		// "Carol Longname" cut to the 8-character NameLength is "Carol Lo".
		Assert.Equal("Carol Lo", Module1.Device.ReadSIMPhonebook().Last().Name);

		Select(f, "listView_SIM_Phonebook", 0);
		TestEnv.Click(f, "button_SIM_Delete_Click");
		// Deleting row 0 removes Ann and leaves Bob and Carol Lo in order.
		Assert.Equal(new[] { "Bob", "Carol Lo" }, Module1.Device.ReadSIMPhonebook().Select(e => e.Name));
		f.Close();
	}

	[Fact]
	public void PhoneBookCreateAddsAndEditsSimEntries()
	{
		TestEnv.Fresh(Book);
		// Argument 0 creates an entry; argument 1 below loads Ann's entry, whose Index is 1.
		PhoneBookCreate f = new PhoneBookCreate(0);
		TestEnv.Field<TextBox>(f, "textBox_FirstName").Text = "Dave";
		// OK stays disabled until a phone number is given.
		Assert.False(TestEnv.Field<Button>(f, "button_OK").Enabled);
		TestEnv.Field<TextBox>(f, "textBox_Phone").Text = "+15550200";
		TestEnv.Click(f, "button_OK_Click");
		// The new entry is expected to take Index 3, the first after 1 and 2.
		Assert.Equal("3 Dave +15550200", string.Join(";", Module1.Device.ReadSIMPhonebook().Where(e => e.Index == 3).Select(e => e.Index + " " + e.Name + " " + e.Number)));

		PhoneBookCreate edit = new PhoneBookCreate(1);
		Assert.Equal("+15550123", TestEnv.Field<TextBox>(edit, "textBox_Phone").Text);
		TestEnv.Field<TextBox>(edit, "textBox_FirstName").Text = "Annie";
		TestEnv.Click(edit, "button_OK_Click");
		// The edit renames Ann in place, keeping the order.
		Assert.Equal("Annie Bob Dave", string.Join(" ", Module1.Device.ReadSIMPhonebook().Select(e => e.Name)));
	}
}
