using System;
using System.Windows.Forms;

namespace ConnMsg
{
	static class Program
	{
		/// <summary>
		/// Shows the message window named by the one argument: ModeSelection, SIMUnlock,
		/// Profile_New, Profile_SetDefault, SMSDisplayWindow or UpdateFirmware.
		/// </summary>
		[STAThread]
		static int Main(string[] args)
		{
			Form form;

			Module1.LoadModeSelection();
			Application.EnableVisualStyles();
			switch (args.Length == 1 ? args[0] : "")
			{
				case "ModeSelection": form = new ModeSelection(); break;
				case "UpdateFirmware": form = new UpdateFirmware(); break;
				default:
					Console.Error.WriteLine("usage: ConnMsg.exe ModeSelection|SIMUnlock|Profile_New|Profile_SetDefault|SMSDisplayWindow|UpdateFirmware");
					return 1;
			}
			Application.Run(form);
			return 0;
		}
	}
}
