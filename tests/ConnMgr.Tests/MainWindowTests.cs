using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text.RegularExpressions;
using System.Threading;
using LibSyncMgrLib;
using Xunit;

/// <summary>
/// The main window's jobs (10-15) through the code its handlers call. Form1 hosts WPF and does
/// not load under Mono; its resources are read without it.
/// </summary>
public class MainWindowTests
{
	static readonly ResourceManager Form1Resources = new ResourceManager("ConnMgrUI.Form1", typeof(Module1).Assembly);
	const string Network = "<NetworkId>23415</NetworkId><HomeNetworkId>23415</HomeNetworkId><OperatorName>Op</OperatorName><SignalLevel>3</SignalLevel><NetworkType>HSDPA</NetworkType>";
	const string Rates = "<UploadRate>1000</UploadRate><DownloadRate>50000</DownloadRate>";
	const string Profile = "<Profiles><DeviceProfile><Name>Web</Name><APN>web</APN><DialNumber>*99#</DialNumber></DeviceProfile></Profiles><DefaultProfile>Web</DefaultProfile>";

	static SyncMgr Device
	{
		get { return Module1.Device; }
	}

	[Fact]
	public void Start_AsksForPinOrPukAndReadsSoftAP()
	{
		TestEnv.Fresh("<SimPinEnabled>true</SimPinEnabled><SoftAPSupported>false</SoftAPSupported>");
		Assert.Equal(0, Module1.ReadDevice());
		Assert.False(Module1.bSoftAPSupported);
		TestEnv.Fresh("<SimPinRetries>0</SimPinRetries>");
		Assert.Equal(2, Module1.ReadDevice());
		Assert.True(Module1.bSoftAPSupported);
		TestEnv.Fresh();
		Assert.Equal(-1, Module1.ReadDevice());
		// The profile button's disabled state is its D image, compared by reference.
		Assert.IsAssignableFrom<Image>(Form1Resources.GetObject("Image_Profile_D"));
		Assert.IsAssignableFrom<Image>(Form1Resources.GetObject("Image_Profile_N"));
	}

	[Fact]
	public void Connect_DefaultProfile_CountsBytesAndTimeUntilDisconnect()
	{
		TestEnv.Fresh(Network + Rates);
		Assert.False(Module1.ConnectDefaultProfile());
		TestEnv.Fresh(Network + Rates + Profile + "<ConnectMilliseconds>300</ConnectMilliseconds>");
		Assert.True(Module1.ConnectDefaultProfile());
		Assert.Equal(SyncMgr.CONN_CONNECTING, Device.GetConnectionStatus());
		Assert.False(Module1.ConnectDefaultProfile());
		Thread.Sleep(1400);
		Assert.Equal(SyncMgr.CONN_CONNECTED, Device.GetConnectionStatus());
		Assert.Equal("Web", Device.GetConnectedProfileName());
		Assert.Equal("00:00:01", Module1.FormatDuration(Device.GetConnectionDuration()));
		Assert.InRange(Device.GetDownloadBytes(), 50000u, 100000u);
		Assert.True(Device.Disconnect());
		uint dwDown = Device.GetDownloadBytes();
		Thread.Sleep(200);
		Assert.Equal(dwDown, Device.GetDownloadBytes());
		Assert.Equal(SyncMgr.CONN_DISCONNECTED, Device.GetConnectionStatus());
		Assert.Equal("48.83 KB", Module1.FormatBytes(50000));
		Assert.Equal("01:01:05", Module1.FormatDuration(3665));
	}

	[Fact]
	public void Network_OperatorSignalTypeAndRoaming()
	{
		TestEnv.Fresh(Network.Replace("<NetworkId>23415", "<NetworkId>20801"));
		Assert.Equal("Op", Device.GetOperatorName());
		Assert.Equal(3, Device.GetSignalLevel());
		Assert.Equal("HSDPA", Device.GetNetworkType());
		Assert.True(Device.IsRoaming());
		TestEnv.Fresh(Network + "<SimPinEnabled>true</SimPinEnabled>");
		Assert.Equal("", Device.GetOperatorName());
		Assert.Equal(0, Device.GetSignalLevel());
		Assert.False(Device.IsRoaming());
	}

	/// <summary>Every picture Form1 reads (signal, connection and its animation, buttons, fold arrow) is in its resources.</summary>
	[Fact]
	public void Pictures_EveryNameForm1ReadsIsThere()
	{
		string source = File.ReadAllText(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "../../../../../002_ConnMgrUI/src/Form1.cs"));
		MatchCollection names = Regex.Matches(source, "GetObject\\(\"(Image_\\w+)\"\\)");
		Assert.Equal(55, names.Count);
		Assert.All(names.Cast<Match>(), m => Assert.IsAssignableFrom<Image>(Form1Resources.GetObject(m.Groups[1].Value)));
	}

	[Fact]
	public void WiFiSwitch_TurnsSoftAPOnAndOff()
	{
		TestEnv.Fresh("<SoftAPClients><SoftAPClient><MAC>00:11:22:33:44:55</MAC><Name>A</Name></SoftAPClient></SoftAPClients>");
		Assert.True(Module1.Set3GWiFi(true));
		Assert.Single(Device.GetSoftAPClients());
		Assert.False(Module1.Set3GWiFi(false));
		Assert.Empty(Device.GetSoftAPClients());
		TestEnv.Fresh("<SoftAPSupported>false</SoftAPSupported>");
		Assert.False(Module1.Set3GWiFi(true));
		Assert.False(Module1.bSoftAPSupported);
	}

	[Fact]
	public void HelpButton_HelpFileShippedWithProgram()
	{
		Assert.Contains("<html>", File.ReadAllText(Module1.HelpFile));
	}
}
