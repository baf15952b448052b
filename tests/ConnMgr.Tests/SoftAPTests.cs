/*
 * Tests for the SoftAP window and quick setup, on a device with the hotspot on and two named
 * clients. The SSID test shows that Apply writes to the device, because a second window reads the
 * new value back. The rename test runs inside the shown dialog: it picks a client with a
 * right-click at that item's bounds, and the rename dialog is answered before the menu item opens
 * it.
 */
using System.Windows.Forms;
using ConnMgrUI;
using Xunit;

/// <summary>The SoftAP window, client renaming and quick setup.</summary>
public class SoftAPTests
{
	/// <summary>
	/// Hotspot on with SSID Net1 and an eight-character key, plus two clients known by MAC.
	/// </summary>
	const string Hotspot = "<SoftAPEnabled>true</SoftAPEnabled><SoftAPSSID>Net1</SoftAPSSID><SoftAPPassword>key12345</SoftAPPassword>"
		+ "<SoftAPClients><SoftAPClient><MAC>00:11:22:33:44:01</MAC><Name>Laptop</Name></SoftAPClient>"
		+ "<SoftAPClient><MAC>00:11:22:33:44:02</MAC><Name>Phone</Name></SoftAPClient></SoftAPClients>";

	[Fact]
	public void ShowsTheSsidAndApplyKeepsTheNewOne()
	{
		TestEnv.Fresh(Hotspot);
		using (SoftAP f = new SoftAP())
		{
			TextBox ssid = TestEnv.Field<TextBox>(f, "textBox_SSID");
			Assert.Equal("Net1", ssid.Text);
			ssid.Text = "Net2";
			// Apply is clicked before the window is disposed, so the SSID is saved.
			TestEnv.Click(f, "button_Apply_Click");
		}
		using (SoftAP f = new SoftAP())
		{
			Assert.Equal("Net2", TestEnv.Field<TextBox>(f, "textBox_SSID").Text);
		}
	}

	[Fact]
	public void ListsTwoClientsAndRenamesOneFromItsMenu()
	{
		TestEnv.Fresh(Hotspot);
		string[] shown = null;
		SoftAP f = new SoftAP();
		TestEnv.OnDialog<SoftAP>(ap =>
		{
			ListView list = TestEnv.Field<ListView>(ap, "listView_Device");
			Assert.Equal(2, list.Items.Count);
			// Items are keyed by MAC, and their bounds are only valid once the list is shown, so
			// this runs inside the dialog.
			System.Drawing.Rectangle r = list.Items["00:11:22:33:44:02"].Bounds;
			// The handler is called directly with a right-click inside the second item, which
			// selects that item for the context menu.
			TestEnv.Call(ap, "listView_Device_MouseDown", list, new MouseEventArgs(MouseButtons.Right, 1, r.X + 5, r.Y + 5, 0));
			TestEnv.OnDialog<SoftAP_EditName>(d =>
			{
				TestEnv.Field<TextBox>(d, "textBox_Name").Text = "Tablet";
				TestEnv.Click(d, "button_OK_Click");
			});
			// PerformClick opens the rename dialog that the handler above answers.
			TestEnv.Field<ToolStripMenuItem>(ap, "toolStripMenuItem_Edit").PerformClick();
			shown = new string[] { list.Items[0].Text, list.Items[1].Text };
			// Closing the window ends the ShowDialog call below.
			ap.Close();
		});
		f.ShowDialog();
		// Each item reads as the name, two spaces, then the MAC in brackets.
		Assert.Equal(new[] { "Laptop  (00:11:22:33:44:01)", "Tablet  (00:11:22:33:44:02)" }, shown);
	}

	[Fact]
	public void QuickSetupRefusesASevenCharacterKey()
	{
		TestEnv.Fresh(Hotspot);
		SoftAP_QuickConnect f = new SoftAP_QuickConnect();
		TextBox key = TestEnv.Field<TextBox>(f, "textBox_Password");
		Button ok = TestEnv.Field<Button>(f, "button_OK");
		// The Enter handler is run first, as focusing the box would run it.
		TestEnv.Click(f, "textBox_Password_Enter");
		key.Text = "abcdefg";
		// Seven characters keep OK off, and eight turn it on.
		Assert.False(ok.Enabled);
		key.Text = "abcdefgh";
		Assert.True(ok.Enabled);
		TestEnv.Click(f, "button_OK_Click");
		// OK writes the key to the device.
		Assert.Equal("abcdefgh", Module1.Device.GetSoftAPPassword());
	}
}
