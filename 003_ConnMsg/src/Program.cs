/*
 * Starts one message window chosen by the command line and returns an exit code: 0 after the
 * window closes, or 1 after printing usage.
 */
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

			Application.EnableVisualStyles();
			// Any argument count other than one becomes an empty string, which falls to the usage
			// branch like an unknown name.
			switch (args.Length == 1 ? args[0] : "")
			{
				case "ModeSelection": form = new ModeSelection(); break;
				case "SIMUnlock": form = new SIMUnlock(); break;
				case "Profile_New": form = new Profile_New(); break;
				case "Profile_SetDefault": form = new Profile_SetDefault(); break;
				case "SMSDisplayWindow": form = new SMSDisplayWindow(); break;
				case "UpdateFirmware": form = new UpdateFirmware(); break;
				default:
					Console.Error.WriteLine("usage: ConnMsg.exe ModeSelection|SIMUnlock|Profile_New|Profile_SetDefault|SMSDisplayWindow|UpdateFirmware");
					return 1;
			}
			// Blocks until the form closes.
			Application.Run(form);
			return 0;
		}
	}
}
