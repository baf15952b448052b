/*
 * Exercises the contact windows against PCStore, the PC-side store of contacts, groups, messages
 * and display settings. Each test types into private fields, calls handlers by name and reloads
 * the store with PCStore.Load to see what the window saved. Contact_CreateContact creates or edits
 * depending on its constructor arguments, and hands a new contact's GUID back through the TextBox
 * it is given. The last test saves on a second thread while loading on the test thread.
 */
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ConnMgrUI;
using Xunit;

public class ContactTests
{
	static void Type(Form f, string field, string text)
	{
		TestEnv.Field<TextBox>(f, field).Text = text;
	}

	/// <summary>
	/// Answers the form's open-file dialog (Mono's own window) with the given file's full path,
	/// typed while the dialog shows a folder without pictures: Mono's dialog makes thumbnails of
	/// the pictures it shows on another thread, which can deadlock with the Open click.
	/// </summary>
	static void PickFile(Form f, string path)
	{
		FileDialog dlg = TestEnv.Field<OpenFileDialog>(f, "openFileDialog_Icon");
		// Two levels up from the file is the test folder above Pictures, so the dialog does not
		// open on the folder holding the picture.
		dlg.InitialDirectory = Path.GetDirectoryName(Path.GetDirectoryName(path));
		TestEnv.OnDialog<Form>(d =>
		{
			// fileNameComboBox and openSaveButton are private fields of Mono's FileDialog, reached
			// by reflection to type the path and press Open.
			BindingFlags bf = BindingFlags.Instance | BindingFlags.NonPublic;
			((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", bf).GetValue(dlg)).Text = path;
			((Button)typeof(FileDialog).GetField("openSaveButton", bf).GetValue(dlg)).PerformClick();
		});
	}

	[Fact]
	public void CreateContactWithPhotoThenEdit()
	{
		string dir = TestEnv.Fresh();
		string pic = Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "Pictures")).FullName, "photo.png");
		using (Bitmap b = new Bitmap(400, 200))
		{
			b.Save(pic);
		}
		PCStore store = new PCStore();
		store.Groups.Add("Family");
		store.Groups.Add("Work");
		store.Save();

		TextBox tbGUID = new TextBox();
		// The first flag true creates a contact; its GUID is written into tbGUID, which the test
		// uses below to find it.
		Contact_CreateContact f = new Contact_CreateContact(true, false, null, null, tbGUID);
		Type(f, "textBox_FirstName", "Ada");
		Type(f, "textBox_NickName", "Ada L");
		Type(f, "textBox_Mobile", "+4915550123");
		// Index 2 is expected to give the group Work and index 1 Family (see the edit below), so
		// the groups start at index 1 of the combo box.
		TestEnv.Field<ComboBox>(f, "comboBox1").SelectedIndex = 2;
		// The dialog answer is registered here, before the picture click opens the dialog.
		PickFile(f, pic);
		TestEnv.Click(f, "pictureBox_Icon_Click");
		TestEnv.Click(f, "button_OK_Click");

		PCStore.Contact c = PCStore.Load().FindContact(tbGUID.Text);
		Assert.Equal("Ada L", c.NickName);
		Assert.Equal("+4915550123", c.Mobile);
		Assert.Equal(new[] { "Work" }, c.Groups);
		using (Image photo = Image.FromFile(PCStore.PhotoPath(c.GUID)))
		{
			// The 400-pixel-wide source is expected to be stored 130 pixels wide.
			Assert.Equal(130, photo.Width);
		}

		Contact_CreateContact e = new Contact_CreateContact(false, false, c.GUID, null, new TextBox());
		Assert.Equal("Ada", TestEnv.Field<TextBox>(e, "textBox_FirstName").Text);
		Assert.Equal(2, TestEnv.Field<ComboBox>(e, "comboBox1").SelectedIndex);
		Type(e, "textBox_NickName", "Countess");
		TestEnv.Field<ComboBox>(e, "comboBox1").SelectedIndex = 1;
		// Removing the picture is expected to delete the photo file, which is checked after OK.
		TestEnv.Click(e, "RemovePicture");
		TestEnv.Click(e, "button_OK_Click");

		c = PCStore.Load().FindContact(c.GUID);
		Assert.Equal("Countess", c.NickName);
		Assert.Equal(new[] { "Family" }, c.Groups);
		Assert.False(File.Exists(PCStore.PhotoPath(c.GUID)));
	}

	[Fact]
	public void CreateContactRefusesEmptyNickOrMobile()
	{
		TestEnv.Fresh();
		Contact_CreateContact f = new Contact_CreateContact(true, false, null, null, new TextBox());
		Type(f, "textBox_NickName", "Bob");
		// OK stays disabled with a nickname but no mobile, and with a mobile but no nickname.
		Assert.False(TestEnv.Field<Button>(f, "button_OK").Enabled);
		Type(f, "textBox_NickName", "");
		Type(f, "textBox_Mobile", "123");
		Assert.False(TestEnv.Field<Button>(f, "button_OK").Enabled);
	}

	[Fact]
	public void AddUnknownNumberToContacts()
	{
		TestEnv.Fresh();
		PCStore store = new PCStore();
		store.Messages.Add(new PCStore.Sms { SrcDB = PCStore.SMS_DB_INBOX, Number = "+4915550001", Body = "hi" });
		store.Save();
		// An inbox message from a number that no contact has counts as unknown; once Carol is
		// saved with that number the list is empty.
		Assert.Equal(new[] { "+4915550001" }, Module1.GetUnknownSmsNumbers());

		// The second flag true with a number prefills the mobile box with it.
		Contact_CreateContact f = new Contact_CreateContact(true, true, null, "+4915550001", new TextBox());
		Assert.Equal("+4915550001", TestEnv.Field<TextBox>(f, "textBox_Mobile").Text);
		Type(f, "textBox_NickName", "Carol");
		TestEnv.Click(f, "button_OK_Click");

		store = PCStore.Load();
		Assert.Equal("Carol", store.FindByMobile("+4915550001").NickName);
		Assert.Empty(Module1.GetUnknownSmsNumbers());
	}

	[Fact]
	public void SettingStoresDisplayChoice()
	{
		TestEnv.Fresh();
		Contact_Setting f = new Contact_Setting();
		Assert.True(TestEnv.Field<CheckBox>(f, "checkBox_Show_Icon").Checked);
		TestEnv.Field<CheckBox>(f, "checkBox_Show_Icon").Checked = false;
		TestEnv.Field<CheckBox>(f, "checkBox_Show_Tel").Checked = true;
		TestEnv.Click(f, "button_OK_Click");

		PCStore store = PCStore.Load();
		Assert.False(store.ShowIcon);
		Assert.True(store.ShowTel);
		// A new settings window reads the saved false back.
		Assert.False(TestEnv.Field<CheckBox>(new Contact_Setting(), "checkBox_Show_Icon").Checked);
	}

	/// <summary>The main window's polling loads the store while the other windows save it.</summary>
	[Fact]
	public void LoadDuringSaveReadsAWholeStore()
	{
		TestEnv.Fresh();
		PCStore store = new PCStore();
		for (int i = 0; i < 300; i++)
			store.Contacts.Add(new PCStore.Contact { GUID = i.ToString(), NickName = "n" + i });
		store.Save();
		System.Threading.Thread saving = new System.Threading.Thread(() =>
		{
			for (int i = 0; i < 100; i++)
				store.Save();
		});
		saving.Start();
		// Every Load during the 100 saves must find all 300 contacts; the loop may run zero times
		// if the saving thread ends first.
		while (saving.IsAlive)
			Assert.Equal(300, PCStore.Load().Contacts.Count);
	}
}
