/*
 * Calls Module1's start, connect and Wi-Fi functions directly, each from a fresh device state.
 */
using Xunit;

/// <summary>
/// The main window's start, connection and Wi-Fi switch through the code its handlers call.
/// Form1 hosts WPF and does not load under Mono.
/// </summary>
public class MainWindowTests
{
	const string Network = "<NetworkId>23415</NetworkId><SignalLevel>3</SignalLevel>";
	const string Profile = "<Profiles><DeviceProfile><Name>Web</Name><APN>web</APN><DialNumber>*99#</DialNumber></DeviceProfile></Profiles><DefaultProfile>Web</DefaultProfile>";

	[Fact]
	public void Start_AsksForPinOrPukAndReadsSoftAP()
	{
		TestEnv.Fresh("<SimPinEnabled>true</SimPinEnabled><SoftAPSupported>false</SoftAPSupported>");
		// ReadDevice is expected to give 0 when a PIN is enabled, 2 when no PIN retries remain and
		// -1 when neither is set.
		Assert.Equal(0, Module1.ReadDevice());
		Assert.False(Module1.bSoftAPSupported);
		TestEnv.Fresh("<SimPinRetries>0</SimPinRetries>");
		Assert.Equal(2, Module1.ReadDevice());
		Assert.True(Module1.bSoftAPSupported);
		TestEnv.Fresh();
		Assert.Equal(-1, Module1.ReadDevice());
	}

	[Fact]
	public void Connect_DefaultProfile_FormatsTheFigures()
	{
		TestEnv.Fresh(Network);
		Assert.False(Module1.ConnectDefaultProfile());
		TestEnv.Fresh(Network + Profile);
		Assert.True(Module1.ConnectDefaultProfile());
		Assert.Equal("Web", Module1.Device.GetConnectedProfileName());
		// 50000 / 1024 = 48.828 gives "48.83 KB"; 3665 seconds is 1 h 1 min 5 s.
		Assert.Equal("48.83 KB", Module1.FormatBytes(50000));
		Assert.Equal("01:01:05", Module1.FormatDuration(3665));
	}

	[Fact]
	public void WiFiSwitch_TurnsSoftAPOnAndOff()
	{
		TestEnv.Fresh();
		// Matches SyncMgr.SetSoftAPEnabled, which returns the hotspot's state after the call and
		// leaves it off when SoftAPSupported is false.
		Assert.True(Module1.Set3GWiFi(true));
		Assert.False(Module1.Set3GWiFi(false));
		TestEnv.Fresh("<SoftAPSupported>false</SoftAPSupported>");
		Assert.False(Module1.Set3GWiFi(true));
		Assert.False(Module1.bSoftAPSupported);
	}
}
