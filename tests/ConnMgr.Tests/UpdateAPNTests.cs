using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

/// <summary>UpdateAPN: the window as Main opens it, against a notice server on 127.0.0.1.</summary>
public class UpdateAPNTests
{
	const string Key = "Software\\OEM\\3G Connection Manager";

	/// <summary>
	/// A fresh folder as the program's folder, APNVersion 2.205 in the registry, and a server giving
	/// the version document and a database of dbSize bytes (version null: nothing listens); then runs
	/// test on a new Form1 and closes it.
	/// </summary>
	static void Run(string version, int dbSize, Action<UpdateAPN.Form1, string> test)
	{
		string dir = TestEnv.Fresh(), cwd = Environment.CurrentDirectory;
		using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Key))
		{
			key.SetValue("APNVersion", "2.205");
			key.SetValue("APNWindowLaunched", 1);
			key.DeleteValue("APNUpdateTime", false);
		}
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
		free.Stop();
		HttpListener server = new HttpListener();
		if (version != null)
		{
			server.Prefixes.Add(url);
			server.Start();
			new Thread(() => Serve(server, version, dbSize)) { IsBackground = true }.Start();
		}
		Environment.SetEnvironmentVariable("APN_NOTICE_SERVER", url);
		Environment.CurrentDirectory = dir;
		Control.CheckForIllegalCrossThreadCalls = true;  // a control touched off the UI thread throws
		UpdateAPN.Form1 form = null;
		try
		{
			form = new UpdateAPN.Form1();
			form.Show();
			test(form, dir);
		}
		finally
		{
			if (form != null)
			{
				form.Dispose();
				TestEnv.Field<Mutex>(form, "hAPNVersion")?.Dispose();  // released as at the program's exit
			}
			Environment.CurrentDirectory = cwd;
			server.Close();
		}
	}

	static void Serve(HttpListener server, string version, int dbSize)
	{
		try
		{
			while (true)
			{
				HttpListenerContext c = server.GetContext();
				string path = c.Request.Url.AbsolutePath;
				byte[] body = path == "/NoticeService/Service.asmx/GetNewistAPN" ? Encoding.UTF8.GetBytes("<?xml version=\"1.0\"?><APN><APNVersion>" + version + "</APNVersion></APN>")
					: path == "/noticemanagement/APN/" ? new byte[dbSize] : null;
				c.Response.StatusCode = body == null ? 404 : 200;
				c.Response.OutputStream.Write(body ?? new byte[0], 0, body == null ? 0 : body.Length);
				c.Response.Close();
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>Runs the message loop until the form shows the message named by field (at most 20 s).</summary>
	static void WaitFor(Form form, string field)
	{
		Label info = TestEnv.Field<Label>(form, "label_Info");
		DateTime end = DateTime.Now.AddSeconds(20);
		while (info.Text != TestEnv.Field<string>(form, field) && DateTime.Now < end)
		{
			Application.DoEvents();
			Thread.Sleep(20);
		}
		Assert.Equal(TestEnv.Field<string>(form, field), info.Text);
	}

	static object Reg(string name)
	{
		using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Key))
		{
			return key.GetValue(name);
		}
	}

	[Theory]
	[InlineData("2.300", "szMsg_VersionCheck_Success", true)]
	[InlineData("2.205", "szMsg_VersionCheck_NoNeed", false)]
	[InlineData(null, "szMsg_VersionCheck_Fail", false)]
	public void CheckSaysWhetherANewerDatabaseIsAvailable(string version, string message, bool canUpdate)
	{
		Run(version, 0, (form, dir) =>
		{
			WaitFor(form, message);
			Assert.Equal(canUpdate, TestEnv.Field<Button>(form, "button_Download").Enabled);
		});
	}

	[Theory]
	[InlineData(60000, "szMsg_UpdateSuccess", "2.300")]
	[InlineData(1000, "szMsg_UpdateFail", "2.205")]  // a database under 50 KB is an incomplete download
	public void UpdateReplacesTheDatabase(int dbSize, string message, string newVersion)
	{
		Run("2.300", dbSize, (form, dir) =>
		{
			WaitFor(form, "szMsg_VersionCheck_Success");
			File.WriteAllText(Path.Combine(dir, "APN.dab"), "old");
			TestEnv.Click(form, "button_Download_Click");
			WaitFor(form, message);
			Assert.Equal(dbSize > 51200 ? dbSize : 3, new FileInfo(Path.Combine(dir, "APN.dab")).Length);
			Assert.Equal(newVersion, Reg("APNVersion"));
			Assert.Equal(dbSize > 51200, Reg("APNUpdateTime") != null);
		});
	}

	[Fact]
	public void CancelClosesAndTellsTheMainWindow()
	{
		Run("2.300", 60000, (form, dir) =>
		{
			WaitFor(form, "szMsg_VersionCheck_Success");
			TestEnv.Click(form, "button_OK_Click");
			Assert.True(form.IsDisposed);
			Assert.Equal(0, Reg("APNWindowLaunched"));
			Assert.False(File.Exists(Path.Combine(dir, "APN.dab")));
			Assert.Equal("2.205", Reg("APNVersion"));
		});
	}
}
