/// <summary>The SIM phonebook state the windows read, kept by the device.</summary>
public static partial class Module1
{
	public static bool bSIMPhoneBookReady
	{
		get { return Device.SIMPhonebookReady(); }
	}

	public static int iSIMPhoneBookUsed
	{
		get { return Device.SIMPhonebookUsed(); }
	}
}
