/*
 * Tests for SIMEnterCode, covering a PIN check (argument 0), a PIN change (1) and a PUK unblock
 * (2), on a device whose SIM PIN is enabled. Show registers the user's actions to run once the
 * dialog is modal and then opens it. Enter fills the three code boxes, clicks OK and answers the
 * SIMCodeMsg that follows. It returns that message's iMode, so each step can be checked by its
 * mode number.
 */
using System.Windows.Forms;
using ConnMgrUI;
using LibSyncMgrLib;
using Xunit;

/// <summary>SIM PIN through SIMEnterCode, answered by SIMCodeMsg and GeneralMsg.</summary>
public class SimTests
{
	/// <summary>
	/// PIN 1234 and PUK 12345678, with the PIN lock on.
	/// </summary>
	const string LockedByPin = "<SimPin>1234</SimPin><SimPuk>12345678</SimPuk><SimPinEnabled>true</SimPinEnabled>";

	/// <summary>Types the codes into the boxes that are shown, clicks OK and answers the SIMCodeMsg; returns its mode.</summary>
	static int Enter(SIMEnterCode f, string code, string pin1, string pin2, DialogResult answer)
	{
		// The value stays -1 when no SIMCodeMsg appears, so a missing message fails the caller's
		// assertion.
		int mode = -1;
		TestEnv.OnDialog<SIMCodeMsg>(m =>
		{
			mode = TestEnv.Field<int>(m, "iMode");
			// Retry clicks the Retry handler, and every other answer clicks OK.
			TestEnv.Click(m, answer == DialogResult.Retry ? "button_Retry_Click" : "button_OK_Click");
		});
		TestEnv.Field<TextBox>(f, "textBox_Code").Text = code;
		TestEnv.Field<TextBox>(f, "textBox_PIN1").Text = pin1;
		TestEnv.Field<TextBox>(f, "textBox_PIN2").Text = pin2;
		// A reflected call would run even on a disabled button, so this checks that the user could
		// really press OK.
		Assert.True(TestEnv.Field<Button>(f, "button_OK").Enabled);
		TestEnv.Click(f, "button_OK_Click");
		return mode;
	}

	static DialogResult Show(SIMEnterCode f, System.Action<SIMEnterCode> user)
	{
		// T is taken to be SIMEnterCode, so user runs on this dialog once it is shown modally.
		TestEnv.OnDialog(user);
		return f.ShowDialog();
	}

	[Fact]
	public void WrongPinCostsARetryLetterIsRefusedRightPinUnlocks()
	{
		TestEnv.Fresh(LockedByPin);
		bool refused = false;
		Assert.Equal(DialogResult.OK, Show(new SIMEnterCode(0), f =>
		{
			// A wrong PIN gives mode 1, and the label then reports two tries left.
			Assert.Equal(1, Enter(f, "", "9999", "", DialogResult.Retry));
			Assert.Contains("left: 2", TestEnv.Field<Label>(f, "label_Desc").Text);
			TestEnv.OnDialog<GeneralMsg>(g => { refused = TestEnv.Field<Label>(g, "label_Desc").Text.Contains("digits"); TestEnv.Click(g, "button_OK_Click"); });
			KeyPressEventArgs key = new KeyPressEventArgs('a');
			// The handler is called directly with the letter 'a'. Handled set to true means the
			// letter never reaches the box.
			TestEnv.Call(f, "textBox_PIN1_KeyPress", f, key);
			Assert.True(key.Handled);
			// The right PIN gives mode 0, and answering OK ends the dialog with OK.
			Assert.Equal(0, Enter(f, "", "1234", "", DialogResult.OK));
		}));
		Assert.True(refused);
		Assert.Equal(SimLockState.Ready, Module1.Device.GetSimLockState());
	}

	[Fact]
	public void ChangePinNeedsMatchingNewPinsAndTheNewPinIsAskedNext()
	{
		TestEnv.Fresh(LockedByPin);
		Assert.Equal(DialogResult.OK, Show(new SIMEnterCode(1), f =>
		{
			// Two new PINs that differ give mode 4, and matching ones give mode 5. The device then
			// accepts the new PIN.
			Assert.Equal(4, Enter(f, "1234", "4321", "4322", DialogResult.Retry));
			Assert.Equal(5, Enter(f, "1234", "4321", "4321", DialogResult.OK));
		}));
		Assert.True(Module1.Device.VerifyPin("4321"));
	}

	[Fact]
	public void ChangePinOkWaitsForBothNewPins()
	{
		TestEnv.Fresh(LockedByPin);
		SIMEnterCode f = new SIMEnterCode(1);
		// The old-PIN box is empty and the second new PIN has only two digits.
		TestEnv.Field<TextBox>(f, "textBox_PIN2").Text = "12";
		TestEnv.Field<TextBox>(f, "textBox_PIN1").Text = "5678";
		Assert.False(TestEnv.Field<Button>(f, "button_OK").Enabled);
	}

	[Fact]
	public void ThreeWrongPinsAskForThePukWhichUnblocksWithANewPin()
	{
		TestEnv.Fresh(LockedByPin);
		Assert.Equal(DialogResult.OK, Show(new SIMEnterCode(0), f =>
		{
			// The first two wrong PINs give mode 1, and the third gives mode 8, after which the
			// dialog switches itself to PUK mode 2.
			Assert.Equal(1, Enter(f, "", "0000", "", DialogResult.Retry));
			Assert.Equal(1, Enter(f, "", "0000", "", DialogResult.Retry));
			Assert.Equal(8, Enter(f, "", "0000", "", DialogResult.OK));
			Assert.Equal(2, f.iMode);
			// A wrong PUK gives mode 6. The right PUK with matching new PINs gives mode 7, and
			// 5555 becomes the PIN.
			Assert.Equal(6, Enter(f, "11111111", "5555", "5555", DialogResult.Retry));
			Assert.Equal(7, Enter(f, "12345678", "5555", "5555", DialogResult.OK));
		}));
		Assert.Equal(SimLockState.Ready, Module1.Device.GetSimLockState());
		Assert.True(Module1.Device.VerifyPin("5555"));
	}

	[Fact]
	public void PukDialogOpenedAtStartKeepsWhatIsTyped()
	{
		// With no PIN tries left, the device starts out asking for the PUK.
		TestEnv.Fresh(LockedByPin + "<SimPinRetries>0</SimPinRetries>");
		string typed = null;
		Assert.Equal(DialogResult.OK, Show(new SIMEnterCode(2), f =>
		{
			TestEnv.Field<TextBox>(f, "textBox_Code").Text = "12345678";
			// The PUK-check timer tick is fired by hand, and it must not clear a code that was
			// already typed.
			TestEnv.Click(f, "timer_CheckPUK_Tick");
			typed = TestEnv.Field<TextBox>(f, "textBox_Code").Text;
			Enter(f, "12345678", "5555", "5555", DialogResult.OK);
		}));
		Assert.Equal("12345678", typed);
	}
}
