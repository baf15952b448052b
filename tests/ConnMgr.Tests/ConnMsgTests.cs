/*
 * Drives ConnMsg's windows without a user: private controls are set through TestEnv.Field,
 * handlers are called by name through TestEnv.Click or TestEnv.Call, and the result is read back
 * through Module1.Device or another window. Most tests start from TestEnv.Fresh with an XML
 * fragment of device state. A dialog that a handler opens is answered by a callback registered
 * with TestEnv.OnDialog before the click or key press that opens it.
 */
using System;
using System.Windows.Forms;
using ConnMgrUI;
using ConnMsg;
using LibSyncMgrLib;
using Xunit;

/// <summary>ConnMsg's message windows, through their own handlers.</summary>
public class ConnMsgTests
{
	[Fact]
	public void ModeSelection_StoresChoiceWhereConnMgrUILoadsIt()
	{
		ModeSelection form = new ModeSelection();
		TestEnv.Field<RadioButton>(form, "radioButton_Verizon").Checked = true;
		TestEnv.Click(form, "button_OK_Click");
		// Overwrites the in-memory mode with a value that is not the expected one, so the check of
		// 2 below can pass only if LoadModeSelection reads the stored choice.
		Module1.dwModeSelection = 9;
		Module1.LoadModeSelection();
		// The Verizon choice is expected back as mode 2 with CdmaIsp 0.
		Assert.Equal(2u, Module1.dwModeSelection);
		Assert.Equal(0u, Module1.CdmaIsp);
	}

	/// <summary>
	/// Puts the same value in both new-PIN boxes, answers the SIMCodeMsg that the unlock click
	/// opens by recording its iMode and pressing OK, then checks that iMode; shown stays -1 when no
	/// dialog opens, so that case fails.
	/// </summary>
	static void Unlock(SIMUnlock form, string code, string pin, int expectedMsg)
	{
		TestEnv.Field<TextBox>(form, "textBox_Code").Text = code;
		TestEnv.Field<TextBox>(form, "textBox_PIN_1").Text = pin;
		TestEnv.Field<TextBox>(form, "textBox_PIN_2").Text = pin;
		int shown = -1;
		TestEnv.OnDialog<SIMCodeMsg>(d => { shown = TestEnv.Field<int>(d, "iMode"); TestEnv.Click(d, "button_OK_Click"); });
		TestEnv.Click(form, "button_SIMUnlock_Click");
		Assert.Equal(expectedMsg, shown);
	}

	[Fact]
	public void SIMUnlock_WrongPinsTurnToPukThenPukSetsNewPin()
	{
		// Two retries are traced: the first wrong PIN shows message 1 and the count drops to 1;
		// the second shows message 8 and switches to PUK mode with the new-PIN boxes visible; a
		// wrong PUK shows 6 and the accepted one shows 7 and closes the form.
		TestEnv.Fresh("<SimPinEnabled>true</SimPinEnabled><SimPinRetries>2</SimPinRetries>");
		SIMUnlock form = new SIMUnlock();
		form.Show();
		// Calling the timer's tick handler fills label_Desc without waiting for the timer.
		TestEnv.Click(form, "timer_FormReady_Tick");
		Assert.EndsWith("2", TestEnv.Field<Label>(form, "label_Desc").Text);
		Unlock(form, "1111", "", 1);
		Assert.EndsWith("1", TestEnv.Field<Label>(form, "label_Desc").Text);
		Unlock(form, "1111", "", 8);
		Assert.Equal(1, TestEnv.Field<int>(form, "iPIN_PUK_Mode"));
		Assert.True(TestEnv.Field<TextBox>(form, "textBox_PIN_1").Visible);
		Unlock(form, "87654321", "4321", 6);
		Unlock(form, "12345678", "4321", 7);
		Assert.True(form.IsDisposed);
		Assert.Equal(SimLockState.Ready, Module1.Device.GetSimLockState());
		// The new PIN 4321 replaced the one in use before, so "1234" no longer verifies.
		Assert.False(Module1.Device.VerifyPin("1234"));
	}

	[Fact]
	public void SIMUnlock_RightPinUnlocksAndLettersAreRefused()
	{
		TestEnv.Fresh("<SimPinEnabled>true</SimPinEnabled>");
		SIMUnlock form = new SIMUnlock();
		form.Show();
		TestEnv.Click(form, "timer_FormReady_Tick");
		// A letter typed into the code box is expected to be swallowed (Handled) and to show
		// SIMCodeMsg with iMode 2.
		KeyPressEventArgs key = new KeyPressEventArgs('a');
		int shown = -1;
		TestEnv.OnDialog<SIMCodeMsg>(d => { shown = TestEnv.Field<int>(d, "iMode"); TestEnv.Click(d, "button_OK_Click"); });
		TestEnv.Call(form, "textBox_Code_KeyPress", form, key);
		Assert.True(key.Handled);
		Assert.Equal(2, shown);
		// Here "1234" unlocks the SIM with message 0 and closes the form.
		Unlock(form, "1234", "", 0);
		Assert.True(form.IsDisposed);
		Assert.Equal(SimLockState.Ready, Module1.Device.GetSimLockState());
	}

	[Fact]
	public void ProfileNew_SavesCurrentNetworksDefaultsAndProfileMainShowsIt()
	{
		// With only a NetworkId set, the window is expected to prefill APN "internet" and to save
		// the profile under "Vodafone".
		TestEnv.Fresh("<NetworkId>23415</NetworkId>");
		ConnMsg.Profile_New form = new ConnMsg.Profile_New();
		form.Show();
		Assert.Equal("internet", TestEnv.Field<TextBox>(form, "textBox_APN").Text);
		TestEnv.Field<TextBox>(form, "textBox_Password").Text = "secret";
		TestEnv.Click(form, "button_Save_Click");
		Assert.Equal(DialogResult.OK, form.DialogResult);
		_PROFILE_STRUCT profile;
		Assert.True(Module1.Device.GetProfile("Vodafone", out profile));
		// szPassword is read as a pointer by new string, which needs an unsafe context.
		unsafe
		{
			Assert.Equal("secret", new string(profile.szPassword));
			Assert.Equal(1, profile.dwAuthType);
		}
		// In ProfileTests.List's string, names are comma-separated and the default carries a
		// leading star, as "A,*B" below also shows.
		Assert.Equal("*Vodafone", ProfileTests.List(new ProfileMain("")));
	}

	[Fact]
	public void ProfileSetDefault_MarksChosenProfileInProfileMain()
	{
		TestEnv.Fresh("<Profiles><DeviceProfile><Name>A</Name><APN>a</APN></DeviceProfile><DeviceProfile><Name>B</Name><APN>b</APN></DeviceProfile></Profiles><DefaultProfile>A</DefaultProfile>");
		Profile_SetDefault form = new Profile_SetDefault();
		form.Show();
		ListBox list = TestEnv.Field<ListBox>(form, "listBox_Profile");
		// The list opens on the current default, A.
		Assert.Equal("A", list.SelectedItem);
		list.SelectedItem = "B";
		TestEnv.Click(form, "button_SetDefault_Click");
		Assert.Equal("A,*B", ProfileTests.List(new ProfileMain("")));
	}

	[Fact]
	public void SMSDisplayWindow_ShowsNewestUnreadAndReadAsksForSmsWindow()
	{
		// Of three messages, 1 and 2 are unread and 3 is read, so the window is expected to show
		// 2, the newest unread, even though 3 is newer.
		TestEnv.Fresh("<SimSmsCapacity>5</SimSmsCapacity><SimSms>"
			+ "<SimSms><Index>1</Index><Number>111</Number><TimeStamp>2024-05-01 10:00:00</TimeStamp><Body>old</Body></SimSms>"
			+ "<SimSms><Index>2</Index><Number>222</Number><TimeStamp>2024-05-02 10:00:00</TimeStamp><Body>new</Body></SimSms>"
			+ "<SimSms><Index>3</Index><Number>333</Number><TimeStamp>2024-05-03 10:00:00</TimeStamp><Body>seen</Body><Read>true</Read></SimSms></SimSms>");
		SMSDisplayWindow form = new SMSDisplayWindow();
		form.Show();
		Assert.Equal("222", TestEnv.Field<Label>(form, "label_Inbox_From").Text);
		Assert.Equal("new", TestEnv.Field<TextBox>(form, "textBox_Content").Text);
		TestEnv.Click(form, "button_Functional_Click");
		Assert.True(form.IsDisposed);
		Assert.True(Module1.TakeOpenSmsWindowRequest());
	}

	[Fact]
	public void UpdateFirmware_AnimatesItsFramesWithOKHiddenUntilTheUpdateEnds()
	{
		// The end time lies five minutes ahead, so the update is still running while the frames
		// are stepped.
		TestEnv.Fresh("<FirmwareUpdateEnd>" + DateTime.Now.AddMinutes(5).ToString("o") + "</FirmwareUpdateEnd>");
		UpdateFirmware form = new UpdateFirmware();
		form.Show();
		Label icon = TestEnv.Field<Label>(form, "label_Icon");
		// Nine ticks check the wrap: frames go 0 to 7, and the ninth tick (i = 8, 8 % 8 = 0) shows
		// Image_Send_0 again.
		for (int i = 0; i < 9; i++)
		{
			TestEnv.Click(form, "timer_Animation_Tick");
			Assert.Same(TestEnv.Field<System.Drawing.Image>(form, "Image_Send_" + (i % 8)), icon.Image);
		}
		Assert.True(TestEnv.Field<Timer>(form, "timer_Animation").Enabled);
		Assert.False(TestEnv.Field<Button>(form, "button_OK").Visible);
		// Without an end time in the state, CheckFirmwareUpdate is expected to stop the animation
		// and show OK.
		TestEnv.Fresh();
		TestEnv.Click(form, "CheckFirmwareUpdate");
		Assert.False(TestEnv.Field<Timer>(form, "timer_Animation").Enabled);
		Assert.True(TestEnv.Field<Button>(form, "button_OK").Visible);
		form.Close();
	}
}
