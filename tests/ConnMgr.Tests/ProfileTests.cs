/*
 * Tests for the profiles window and its dialogs, run against a device that starts with two
 * profiles. Open gives each test fresh device state and a ProfileMain whose list is ready for
 * selection. List turns the window's state into one comparable string. The tests also read the
 * device directly, so a change must show in both. A dialog is answered by registering a
 * TestEnv.OnDialog handler before the click that opens it, because ShowDialog blocks until the
 * handler closes it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ConnMgrUI;
using LibSyncMgrLib;
using Xunit;

/// <summary>The profiles window and its dialogs, on a device holding two profiles.</summary>
public class ProfileTests
{
	/// <summary>
	/// The device settings: two profiles, of which only the first has a user name, with Internet as
	/// the default.
	/// </summary>
	const string Two = "<Profiles><DeviceProfile><Name>Internet</Name><APN>internet</APN><UserName>web</UserName></DeviceProfile>"
		+ "<DeviceProfile><Name>Office</Name><APN>office.example</APN></DeviceProfile></Profiles><DefaultProfile>Internet</DefaultProfile>";

	/// <summary>
	/// Each call writes a new settings folder, so no test sees another test's profiles.
	/// </summary>
	static ProfileMain Open()
	{
		TestEnv.Fresh(Two);
		ProfileMain f = new ProfileMain("");
		// Selecting an item needs the list's window.
		_ = TestEnv.Field<ListView>(f, "listView_Profile").Handle;
		return f;
	}

	/// <summary>The listed names, the default one marked with *.</summary>
	internal static string List(ProfileMain f)
	{
		List<string> names = new List<string>();
		foreach (ListViewItem item in TestEnv.Field<ListView>(f, "listView_Profile").Items)
		{
			// An item with ImageIndex 1 is read as the default and the name comes from
			// SubItems[1]. For the settings above this gives "*Internet,Office".
			names.Add((item.ImageIndex == 1 ? "*" : "") + item.SubItems[1].Text);
		}
		return string.Join(",", names);
	}

	static void Select(ProfileMain f, string name)
	{
		foreach (ListViewItem item in TestEnv.Field<ListView>(f, "listView_Profile").Items)
		{
			// Sets Selected on every item, so only the named item stays selected, and a name that
			// is not listed clears the selection.
			item.Selected = item.SubItems[1].Text == name;
		}
	}

	static bool Enabled(ProfileMain f, string button)
	{
		return TestEnv.Field<Button>(f, button).Enabled;
	}

	[Fact]
	public void ListMarksTheDefaultWhichCannotBeDeleted()
	{
		ProfileMain f = Open();
		Assert.Equal("*Internet,Office", List(f));
		Select(f, "Internet");
		// With the default selected, Delete and Set Default are both expected to be off.
		Assert.False(Enabled(f, "button_Delete") || Enabled(f, "button_SetDefault"));
		Select(f, "Office");
		Assert.True(Enabled(f, "button_Delete") && Enabled(f, "button_SetDefault"));
	}

	[Fact]
	public unsafe void NewFromTheOperatorListSavesAThirdProfile()
	{
		ProfileMain f = Open();
		// Runs when the New dialog appears after the click at the end of this test.
		TestEnv.OnDialog<Profile_New>(n =>
		{
			// Registered inside the New handler, because the operator-list dialog is opened from
			// New's button.
			TestEnv.OnDialog<Profile_LoadDefault>(d =>
			{
				TestEnv.Field<ComboBox>(d, "comboBox_Country").SelectedItem = "United Kingdom";
				TestEnv.Field<ComboBox>(d, "comboBox_Operator").SelectedItem = "O2";
				TestEnv.Click(d, "button_OK_Click");
			});
			TestEnv.Click(n, "button_LoadDefault_Click");
			TestEnv.Click(n, "button_Save_Click");
		});
		TestEnv.Click(f, "button_New_Click");
		// The new profile takes its APN as its name and is listed after the existing profiles.
		Assert.Equal("*Internet,Office,mobile.o2.co.uk", List(f));
		_PROFILE_STRUCT p;
		Module1.Device.GetProfile("mobile.o2.co.uk", out p);
		// The text fields of the struct are read through pointers, which is why the method is
		// unsafe. The expected string is user name, password, dial number and auth type, joined by
		// slashes.
		Assert.Equal("o2web/password/*99#/1", new string(p.szUserName) + "/" + new string(p.szPassword) + "/" + new string(p.szDialNumber) + "/" + p.dwAuthType);
	}

	[Fact]
	public void NewWithoutApnIsRefused()
	{
		ProfileMain f = Open();
		TestEnv.OnDialog<Profile_New>(n =>
		{
			// Save with an empty APN must leave the dialog open, so Cancel is still needed to end
			// its modal loop.
			TestEnv.Click(n, "button_Save_Click");
			TestEnv.Click(n, "button_Cancel_Click");
		});
		TestEnv.Click(f, "button_New_Click");
		Assert.Equal("*Internet,Office", List(f));
	}

	[Fact]
	public unsafe void EditChangesTheProfileAndKeepsTheRest()
	{
		ProfileMain f = Open();
		Select(f, "Internet");
		TestEnv.OnDialog<Profile_New>(n =>
		{
			TestEnv.Field<TextBox>(n, "textBox_APN").Text = "internet2";
			TestEnv.Click(n, "button_Save_Click");
		});
		TestEnv.Click(f, "button_Edit_Click");
		_PROFILE_STRUCT p;
		// Only the APN was edited, so the stored user name "web" must survive the save.
		Module1.Device.GetProfile("Internet", out p);
		Assert.Equal("internet2/web", new string(p.szAPN) + "/" + new string(p.szUserName));
		Assert.Equal("*Internet,Office", List(f));
	}

	[Fact]
	public void DeleteAsksFirst()
	{
		ProfileMain f = Open();
		Select(f, "Office");
		// Cancel in the confirmation dialog must leave both profiles in place.
		TestEnv.OnDialog<Profile_Delete>(d => TestEnv.Click(d, "button_Cancel_Click"));
		TestEnv.Click(f, "button_Delete_Click");
		Assert.Equal("*Internet,Office", List(f));
		Select(f, "Office");
		TestEnv.OnDialog<Profile_Delete>(d => TestEnv.Click(d, "button_OK_Click"));
		TestEnv.Click(f, "button_Delete_Click");
		Assert.Equal("*Internet", List(f));
		// Only the default is left, and Set Default is expected to stay off.
		Assert.False(Enabled(f, "button_SetDefault"));
	}

	[Fact]
	public void SetDefaultMovesTheMarkAndIsKept()
	{
		ProfileMain f = Open();
		Select(f, "Office");
		TestEnv.Click(f, "button_SetDefault_Click");
		Assert.Equal("Internet,*Office", List(f));
		// A second window reads the profiles from the device, which shows that the new default was
		// stored and not only drawn in the list.
		Assert.Equal("Internet,*Office", List(new ProfileMain("")));
	}
}
