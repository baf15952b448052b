using System;
using System.IO;
using LibSyncMgrLib;

/// <summary>
/// The main window's device work: the first read, connecting with the default profile, the
/// 3G Wi-Fi switch, and the connection figures as the window shows them.
/// </summary>
public static unsafe partial class Module1
{
	/// <summary>The help file shipped beside the program.</summary>
	public static string HelpFile
	{
		get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help.htm"); }
	}

	/// <summary>
	/// The first read: the mode chosen in ConnMsg and whether the modem has a SoftAP. Returns the
	/// SIMEnterCode mode the SIM asks for: 0 its PIN, 2 its PUK; -1 when it asks for none.
	/// </summary>
	public static int ReadDevice()
	{
		LoadModeSelection();
		bSoftAPSupported = Device.IsSoftAPSupported();
		SimLockState state = Device.GetSimLockState();
		if (SimLockState.PinRequired == state)
		{
			return 0;
		}
		return (SimLockState.PukRequired == state) ? 2 : -1;
	}

	/// <summary>Dials the default profile (GetProfileByName); false when there is none or the device refuses.</summary>
	public static bool ConnectDefaultProfile()
	{
		string szName = Device.GetDefaultProfileName();
		fixed (char* p = szName)
		{
			return Device.Connect(GetProfileByName(p));
		}
	}

	/// <summary>Turns the modem's SoftAP on or off; returns whether it is on.</summary>
	public static bool Set3GWiFi(bool bOn)
	{
		bSoftAPSupported = Device.IsSoftAPSupported();
		return Device.SetSoftAPEnabled(bOn);
	}

	/// <summary>Bytes as "512 B", "1.50 KB", "2.25 MB" or "1.00 GB".</summary>
	public static string FormatBytes(uint dwBytes)
	{
		if (dwBytes < 1024)
		{
			return dwBytes + " B";
		}
		if (dwBytes < 1024 * 1024)
		{
			return (dwBytes / 1024.0).ToString("0.00") + " KB";
		}
		if (dwBytes < 1024 * 1024 * 1024)
		{
			return (dwBytes / (1024.0 * 1024)).ToString("0.00") + " MB";
		}
		return (dwBytes / (1024.0 * 1024 * 1024)).ToString("0.00") + " GB";
	}

	public static string FormatSpeed(uint dwBytesPerSecond)
	{
		return FormatBytes(dwBytesPerSecond) + "/s";
	}

	/// <summary>Seconds as "hh:mm:ss"; the hours go past 24.</summary>
	public static string FormatDuration(uint dwSeconds)
	{
		return string.Format("{0:00}:{1:00}:{2:00}", dwSeconds / 3600, dwSeconds / 60 % 60, dwSeconds % 60);
	}
}
