using System;
using Microsoft.Win32;

/// <summary>
/// The network mode chosen in ConnMsg's ModeSelection: dwModeSelection (1 GSM, 2 CDMA2000) and
/// CdmaIsp, kept as DWORD values of the same names under HKCU\Software\OEM\3G Connection Manager.
/// </summary>
public static partial class Module1
{
	const string reg_Mode_Key = "Software\\OEM\\3G Connection Manager";

	/// <summary>Reads both values; a missing key or value leaves the field as it is.</summary>
	public static void LoadModeSelection()
	{
		using (RegistryKey key = Registry.CurrentUser.OpenSubKey(reg_Mode_Key))
		{
			if (key != null)
			{
				dwModeSelection = Convert.ToUInt32(key.GetValue("dwModeSelection", dwModeSelection));
				CdmaIsp = Convert.ToUInt32(key.GetValue("CdmaIsp", CdmaIsp));
			}
		}
	}

	public static void SaveModeSelection()
	{
		using (RegistryKey key = Registry.CurrentUser.CreateSubKey(reg_Mode_Key))
		{
			key.SetValue("dwModeSelection", (int)dwModeSelection, RegistryValueKind.DWord);
			key.SetValue("CdmaIsp", (int)CdmaIsp, RegistryValueKind.DWord);
		}
	}
}
